namespace Elderix.Communicator.Models
{
    /// <summary>
    /// Represents a device call status.
    /// </summary>
    public enum DeviceCallStatus
    {
        /// <summary>
        /// Calling status.
        /// </summary>
        Calling,

        /// <summary>
        /// Calling-consulting status.
        /// </summary>
        CallingConsulting,

        /// <summary>
        /// Cleared status.
        /// </summary>
        Cleared,

        /// <summary>
        /// Conferenced status.
        /// </summary>
        Conferenced,

        /// <summary>
        /// Connected status.
        /// </summary>
        Connected,

        /// <summary>
        /// Connected-consulting status.
        /// </summary>
        ConnectedConsulting,

        /// <summary>
        /// Dialing status.
        /// </summary>
        Dialing,

        /// <summary>
        /// Held status.
        /// </summary>
        Held,

        /// <summary>
        /// Hold status.
        /// </summary>
        Hold,

        /// <summary>
        /// Ringing status.
        /// </summary>
        Ringing,

        /// <summary>
        /// Queued status.
        /// </summary>
        Queued,
        
        /// <summary>
        /// Unknown status.
        /// </summary>
        Unknown,

        /// <summary>
        /// The failed status.
        /// </summary>
        Failed,

        /// <summary>
        /// The failed-consulting status.
        /// </summary>
        FailedConsulting,

        // Names the other parts use.
        Disconnected = Cleared,
        Error = Failed,
        OnHold = Hold,
        Outgoing = Calling,
        InternalRinging = FailedConsulting + 1,
        Message = FailedConsulting + 2,
        Network = FailedConsulting + 3,
        RingReturn = FailedConsulting + 4,
    }
}
