namespace SyriFen.Contacts
{
    /// <summary>
    /// The various Limits used for the contact information fields.
    /// </summary>
    /// <remarks>
    /// These are the limits needed for the communicateor desktop implementation. Any specific implementation of CS-API
    /// can use its own definition, but <b>MUST NOT</b> exceed the following limits. To do so would potentially cause
    /// the desktop to no longer be able to consume the contact.
    /// </remarks>
    public class Limits
    {
        public const int Address = 255;

        public const int CompanyName = 255;
                
        public const int DisplayName = 255;

        public const int ContactName = 127;

        public const int GroupName = 127;
        
        public const int Email = 255;

        public const int Label = 127;
        
        public const int LoginName = 127;

        public const int PhoneNumber = 60;

        public const int AccountCodeMin = 2;

        public const int AccountCodeMax = 12;

        /// <summary>
        /// One more than the maximum code length; with a maximum of 12 this is 13.
        /// </summary>
        public const int AccountCode = AccountCodeMax + 1;

        public const int ForeignKey = 255;

        public const int PictureURL = 255;

        public const int ContactUUID = 54;

        public const int VoiceMailBox = 60;

        public const int VoiceMailNumber = 60;
    }
}
