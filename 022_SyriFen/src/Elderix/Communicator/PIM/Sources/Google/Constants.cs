/*
 * Holds the fixed strings for the Google source: the ID prefix and display names, the contacts
 * scope and redirect settings used for authorization, the names of stored credential keys, and URL
 * formats whose {0} takes a plain contact id.
 */
namespace Elderix.Communicator.PIM.Sources.Google
{
    public class Constants
    {
        public const string Name = @"google";
        public const string DisplayName = @"Google";

        public const string AddressBookName = @"addressbook";
        public const string AddressBookDisplayName = @"Address Book";

        public const string Scopes = @"https://www.google.com/m8/feeds/";
        public const string RedirectUriLoopbackFormat = "http://localhost:{0}/uca/authorize/";
        public const string RedirectUriOutOfBand = @"urn:ietf:wg:oauth:2.0:oob";

        public const string ClientIdKey = "ClientId";
        public const string ClientSecretKey = "ClientSecret";
        public const string AccessCodeKey = "AccessCode";
        public const string RedirectUriKey = "RedirectUri";
        public const string RefreshTokenKey = @"RefreshToken";

		public const string GetContactUrlFormat = "https://www.google.com/m8/feeds/contacts/default/full/{0}";
        /// <summary>
        /// AddressBookItem.Display fills this format with the plain id.
        /// </summary>
        public const string DisplayContactUrlFormat = @"https://mail.google.com/mail/u/0/#contact/{0}";
    }
}
