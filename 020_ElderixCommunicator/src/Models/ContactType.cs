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
        Placeholder
    }
}
