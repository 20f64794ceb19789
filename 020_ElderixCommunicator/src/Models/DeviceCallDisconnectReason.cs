namespace Elderix.Communicator.Models
{
    /// <summary>
    /// Represents a device call disconnect reasons.
    /// </summary>
    public enum DeviceCallDisconnectReason
    {
        /// <summary>
        /// Normal disconnect do nothing.
        /// </summary>
        Unknown = 0,

        Normal = 200,

        /// <summary>
        /// Call answered force disconnect.
        /// </summary>
        Answered = 202,

        /// <summary>
        /// Call xferred - force disconnect.
        /// </summary>
        Transfer = 736,

        /// <summary>
        /// Destination busy - force disconnect.
        /// </summary>
        DestinationBusy = 8888,

        /// <summary>
        /// Force disconnect - VMTransferAnnounce.
        /// </summary>
        VMTransferAnnounce = 9999
    }
}
