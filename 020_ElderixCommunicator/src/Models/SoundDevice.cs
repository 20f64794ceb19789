/*
 * Roles take 0 to 5, and each alias shares a value; for example, Microphone and SoundWaveIn both
 * equal Input (0).
 */
namespace Elderix.Communicator.Models
{
    public enum SoundDevice
    {
        Input,
        Output,
        Phone,
        Alert,
        Camera,
        None,

        // Names the other parts use.
        Microphone = Input,
        Speaker = Output,
        Ring = Phone,
        SoundWaveIn = Input,
        SoundWaveOut = Output,
        SoundWaveRing = Phone,
    }
}
