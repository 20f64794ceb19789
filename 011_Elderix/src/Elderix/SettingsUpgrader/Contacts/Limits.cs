namespace Elderix.SettingsUpgrader.Contacts {
	/// <summary>
	/// Defines a set of public constants that can be used when validating
	/// various contact-related properties.
	/// </summary>
	public class Limits {
		/// <summary>Maximum characters for Contact.Address.</summary>
		public const int Address = 255;

		/// <summary>Maximum characters for Contact.CompanyName.</summary>
		public const int CompanyName = 255;

		/// <summary>Maximum characters for Contact.DisplayName.</summary>
		public const int DisplayName = 255;

		/// <summary>Maximum characters for a Contact's First Name, Last Name or Middle Name.</summary>
		public const int ContactName = 127;

		/// <summary>Maximum characters for a Group's name.</summary>
		public const int GroupName = 127;

		/// <summary>Maximum characters for email addresses.</summary>
		public const int Email = 255;

		/// <summary>Maximum characters for labels of emails, phones etc.</summary>
		public const int Label = 127;

		/// <summary>Maximum characters for the login name.</summary>
		public const int LoginName = 127;

		/// <summary>Maximum characters for phone numbers.</summary>
		public const int PhoneNumber = 60;

		/// <summary>Minimum characters for the account code.</summary>
		public const int AccountCodeMin = 2;

		/// <summary>Maximum characters for the account code.</summary>
		public const int AccountCodeMax = 12;

		/// <summary>Maximum characters for the account code.</summary>
		public const int AccountCode = AccountCodeMax + 1;

		/// <summary>Maximum characters for the ForeignKey field.</summary>
		public const int ForeignKey = 255;

		/// <summary>Maximum characters for the PictureURL field.</summary>
		public const int PictureURL = 255;

        /// <summary>Maximum characters for the ContactUUID field.</summary>
        public const int ContactUUID = 54;


        /// <summary>Maximum characters for the VoiceMailBox field.</summary>
        public const int VoiceMailBox = 60;

        /// <summary>
        /// Maximum characters for the VoiceMailNumber field.
        /// </summary>
        public const int VoiceMailNumber = 60;

	}
}
