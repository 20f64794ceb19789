namespace Elderix.Communicator.Models
{
    /// <summary>
    /// Incoming, Outgoing and Missed describe a logged call; Unspecified and Invalid cover entries
    /// whose type is unknown or unusable. Values are implicit, so reordering changes their numbers.
    /// </summary>
    public enum CallType
    {
        /// <summary>
        /// Incoming call type.
        /// </summary>
        Incoming,

        /// <summary>
        /// Outgoing call type.
        /// </summary>
        Outgoing,

        /// <summary>
        /// Missed call type.
        /// </summary>
        Missed,

        /// <summary>
        /// The unspecified
        /// </summary>
        Unspecified,

        /// <summary>
        /// The invalid
        /// </summary>
        Invalid,

        /// <summary>
        /// A completed call that was not answered; the call history hides it under every filter.
        /// </summary>
        Completed_NotAnswered,

        // Names the other parts use.
        Completed = Incoming,
        Dialed = Outgoing,
        Unknown = Unspecified,
    }
}
