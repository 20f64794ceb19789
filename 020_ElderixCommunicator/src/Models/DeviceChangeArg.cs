/*
 * An immutable record of one sound device change: the device type, the kind of change and a name,
 * all fixed at construction.
 */
namespace Elderix.Communicator.Models
{
    public class DeviceChangeArg
    {
        public readonly SoundDevice SoundDeviceType;
        public readonly string Name;
        public readonly ChangeType ChangeType;

        public DeviceChangeArg(SoundDevice soundDeviceType, ChangeType changeType, string name)
        {
            SoundDeviceType = soundDeviceType;
            Name = name;
            ChangeType = changeType;
        }
    }
}
