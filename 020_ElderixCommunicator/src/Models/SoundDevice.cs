namespace Elderix.Communicator.Models
{
    public enum SoundDevice
    {
        Input,
        Output,
        Phone,
        Alert,
        Camera,
        /// <summary>
        /// None is last, so it is not the default value; the default, 0, is Input.
        /// </summary>
        None
    }
}
