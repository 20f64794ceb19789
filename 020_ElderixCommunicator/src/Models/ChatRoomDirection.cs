namespace Elderix.Communicator.Models
{
    /// <summary>
    /// Represents chat room direction.
    /// </summary>
    public enum ChatRoomDirection
    {
        /// <summary>
        /// Incoming chat direction.
        /// </summary>
        Incoming,

        /// <summary>
        /// Outgoing chat direction.
        /// </summary>
        Outgoing,

        /// <summary>
        /// Unknown chat direction.
        /// </summary>
        Unknown
    }
}
