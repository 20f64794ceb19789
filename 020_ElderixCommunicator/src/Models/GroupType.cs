namespace Elderix.Communicator.Models
{
    /// <summary>
    /// Unspecified is the default value zero and is used in lookups. The escapable notes on the
    /// members describe their grouping; the enum itself enforces none of them.
    /// </summary>
    public enum GroupType
    {
        /// <summary>
        /// Group type is unspecified. Used in lookups.
        /// </summary>
        Unspecified,

        /// <summary>
        /// Stores UC Broker information
        /// <para>Type: Corporate Group</para>
        /// <para>Escapable: No</para>
        /// </summary>
        Personal,

        /// <summary>
        /// Stores non-user part contacts, such as help desk or info.
        /// <para>Type: Corporate Group</para>
        /// <para>Escapable: Yes</para>
        /// </summary>
        Corporate,

        /// <summary>
        /// Stores deleted contacts.
        /// <para>Type: Personal Group</para>
        /// <para>Escapable: Yes</para>
        /// </summary>
        Recycling,

        /// <summary>
        /// Stores notification on login contacts.
        /// </summary>
        LoginNotify,

        // Names the other parts use.
        LoginNotifyGroup = LoginNotify,
        PersonalRecyclingBin = Recycling,
        PublicRecyclingBin = LoginNotify + 1,
        Calling = LoginNotify + 2,
    }
}
