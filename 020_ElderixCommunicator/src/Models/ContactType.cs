namespace Elderix.Communicator.Models
{
    /// <summary>
    /// Unspecified is the default value zero and is used in lookups to match any type. Members take
    /// implicit values, so inserting one in the middle renumbers every member after it.
    /// </summary>
    public enum ContactType
    {
        /// <summary>
        /// Contact type is unspecified.  Used in lookups.
        /// </summary>
        Unspecified,

        /// <summary>
        /// Represents a contact from the PIM server.
        /// </summary>
        PIM,

        /// <summary>
        /// Represents a contact from the Personal directory
        /// </summary>
        Personal,

        /// <summary>
        /// Represents a contact from the Corporate directory
        /// </summary>
        Corporate,

        /// <summary>
        /// Represents a placeholder contact.
        /// </summary>
        Placeholder,

        // Names the other parts use.
        Pim = PIM,
        Unknown = Unspecified,
        Contact = 5,
        Device = 6,
        Enterprise = 7,
        ExchangePersonalContact = 8,
        Existing = 9,
        External = 10,
        FAVORITE_GROUP = 11,
        HandsfreeAnchor = 12,
        HandsfreeAnchorMasked = 13,
        Home = 14,
        INSTPhonebook = 15,
        MessengerContact = 16,
        PERMANENT = 17,
        Partial = 18,
        Person = 19,
        SystemDirectory = 20,
        TEMPORARY = 21,
        UCAGroup = 22,
        UCAddress = 23,
        Local = 24,
    }
}
