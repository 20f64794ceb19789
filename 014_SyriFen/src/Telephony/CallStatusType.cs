namespace SyriFen.Telephony
{
    /// <summary>
    /// Enum to represent the various line statuses that can be returned from the softphone
    /// via a line status change event.
    /// </summary>
    public enum LineStatus
    {
        /// <summary>
        /// Shares names but not numbers with CallStateValue. For example, Failed is 5 here and 3
        /// there, so convert by name, never by cast.
        /// </summary>
        Connected = 0,
        Conferenced = 1,
        Dialtone = 2,
        Disconnected = 3,
        ExtensionInUse = 4,
        Failed = 5,
        HeldBy = 6,
        Hold = 7,
        Offering = 8,
        OutOfService = 9,
        Ringback = 10,
        TransConfConnected = 11,
        TransConfDialtone = 12,
        TransConfRingback = 13,
        TransConfFailed = 14
    }

    /// <summary>
    /// Enum to represent the states a call can be in.
    /// </summary>
    public enum CallStateValue
    {
        Connected = 0,
        Conferenced = 1,
        Dialtone = 2,
        Failed = 3,
        HeldBy = 4,
        Hold = 5,
        Offering = 6,
        Ringback = 7,
        /// <summary>
        /// Only this enum has Terminated. Disconnected, ExtensionInUse and OutOfService exist only
        /// in LineStatus.
        /// </summary>
        Terminated = 8,
        TransConfConnected = 9,
        TransConfDialtone = 10,
        TransConfRingback = 11,
        TransConfFailed = 12
    }
}
