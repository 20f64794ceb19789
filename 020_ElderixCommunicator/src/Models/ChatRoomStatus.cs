namespace Elderix.Communicator.Models
{
    /// <summary>
    /// Represents chat room status.
    /// </summary>
    public enum ChatRoomStatus
    {
        /// <summary>
        /// Connected chat room status.
        /// </summary>
        Connected,

        /// <summary>
        /// Disconnected chat room status.
        /// </summary>
        Disconnected,

        /// <summary>
        /// Unknown chat room status.
        /// </summary>
        Unknown,

        // Names the other parts use.
        Active = Connected,
    }
}
