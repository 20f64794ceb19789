namespace Elderix.Communicator.Models
{
    /// <summary>
    /// Represents the mute status of microphone and speaker.
    /// </summary>
    public enum DeviceIOStatus
    {
        /// <summary>
        /// Mute is zero, so an uninitialised status reads as muted.
        /// </summary>
        mute = 0,
        unmute = 1,
    }
}
