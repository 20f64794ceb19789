namespace Elderix.Communicator.Models
{
    /// <summary>
    /// IM state provided by LCS and IMM
    /// </summary>
    public enum PresenceState
    {
        /// <summary>
        /// Declared in alphabetical order apart from AppearOffline, so the numeric values carry no
        /// meaning of rank.
        /// </summary>
        Away,
        Busy,
        Idle,
        NoStatus,
        Offline,
        Online,
        AppearOffline,

        // Names the other parts use.
        Unknown = NoStatus,
    }
}
