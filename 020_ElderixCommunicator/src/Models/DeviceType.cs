namespace Elderix.Communicator.Models
{
    /// <summary>
    /// Speaker is zero and is the default value of this enum.
    /// </summary>
    public enum DeviceType
    {
        /// <summary>
        /// The speaker device.
        /// </summary>
        speaker,

        /// <summary>
        /// The microphone device.
        /// </summary>
        microphone
    }
}
