namespace SyriFen.PIM.DragAndDrop
{
    /// <summary>
    /// Contains data sizes for contents dropped from PIM source
    /// </summary>
    public sealed class Limits
    {
        /// <summary>
        /// All members are static; no instances are created.
        /// </summary>
        private Limits()
        {
        }

        /// <summary>
        /// Gets or sets the contact name length.
        /// </summary>
        /// <value>The contact name length.</value>
        public static int ContactName
        {
            get
            {
                return contactName;
            }
            // The setters take any value without range checks, and a change applies process-wide.
            set
            {
                contactName = value;
            }
        }

        /// <summary>
        /// Gets or sets the phone number length.
        /// </summary>
        /// <value>The phone number length.</value>
        public static int PhoneNumber
        {
            get
            {
                return phoneNumber;
            }
            set
            {
                phoneNumber = value;
            }
        }

        /// <summary>
        /// Gets or sets the label length.
        /// </summary>
        /// <value>The label length.</value>
        public static int Label
        {
            get
            {
                return label;
            }
            set
            {
                label = value;
            }
        }

        /// <summary>
        /// Default lengths: 127 for contact names and labels, 60 for phone numbers.
        /// </summary>
        private static int contactName = 127;
        private static int label = 127;
        private static int phoneNumber = 60;
    }
}
