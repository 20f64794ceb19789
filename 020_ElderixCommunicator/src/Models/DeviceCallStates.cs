namespace Elderix.Communicator.Models
{
    /// <summary>
    /// Represents a device call state.
    /// </summary>
    public enum DeviceCallStates
    {
        /// <summary>
        /// Unknown state.
        /// </summary>
        Unknown = 0,

        /// <summary>
        /// Delivered state.
        /// </summary>
        Delivered = 1,

        /// <summary>
        /// Established state.
        /// </summary>
        Established = 2,

        /// <summary>
        /// Failed state.
        /// </summary>
        Failed = 4,

        /// <summary>
        /// Held state.
        /// </summary>
        Held = 5,

        /// <summary>
        /// Idle state.
        /// </summary>
        Idle = 6,

        /// <summary>
        /// Originated state.
        /// </summary>
        Originated = 7,

        /// <summary>
        /// Out of service state.
        /// </summary>
        OutOfService = 8,

        /// <summary>
        /// Queued state.
        /// </summary>
        Queued = 9,

        /// <summary>
        /// Received state.
        /// </summary>
        Received = 10,

        /// <summary>
        /// Unavailable state.
        /// </summary>
        Unavailable = 11,

        /// <summary>
        /// Feature disabled state.
        /// </summary>
        FeatureDisabled = 12,

        /// <summary>
        /// Feature enabled state.
        /// </summary>
        FeatureEnabled = 13,

        /// <summary>
        /// Extension in use state.
        /// </summary>
        ExtensionInUse = 14
    }
}
