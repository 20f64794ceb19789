namespace Elderix.Communicator.Models
{
    /// <summary>
    /// Holds the max limits of fields in the database
    /// </summary>
    public class Limits
    {
        /// <summary>
        /// The address.
        /// </summary>
        public const int Address = 255;

        /// <summary>
        /// The company.
        /// </summary>
        public const int CompanyName = 255;

        /// <summary>
        /// The display name.
        /// </summary>
        public const int DisplayName = 255;

        /// <summary>
        /// The contact name.
        /// </summary>
        public const int ContactName = 127;

        /// <summary>
        /// The group name.
        /// </summary>
        public const int GroupName = 128;

        /// <summary>
        /// The email.
        /// </summary>
        public const int Email = 255;

        /// <summary>
        /// The label.
        /// </summary>
        public const int Label = 127;

        /// <summary>
        /// The login name.
        /// </summary>
        public const int LoginName = 127;

        /// <summary>
        /// The phone number.
        /// </summary>
        public const int PhoneNumber = 60;

        /// <summary>
        /// The account code min.
        /// </summary>
        public const int AccountCodeMin = 2;

        /// <summary>
        /// The account code max.
        /// </summary>
        public const int AccountCodeMax = 12;

        /// <summary>
        /// The account code.
        /// </summary>
        public const int AccountCode = 13;

        /// <summary>
        /// The fk.
        /// </summary>
        public const int ForeignKey = 255;

        /// <summary>
        /// The url.
        /// </summary>
        public const int PictureURL = 255;

        /// <summary>
        /// The contact uuid.
        /// </summary>
        public const int ContactUUID = 54;

        /// <summary>
        /// The voice mail box.
        /// </summary>
        public const int VoiceMailBox = 60;

        /// <summary>
        /// The voice mail number.
        /// </summary>
        public const int VoiceMailNumber = 60;
    }
}
