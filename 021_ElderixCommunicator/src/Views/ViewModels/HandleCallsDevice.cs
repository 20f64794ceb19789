/*
 * Wraps a formatted audio device string for display in a device list: WaveModDevice splits it into
 * a module name and a device name, the module picks a color, Radius and Margin are fixed, and
 * ToString formats the pair back. Equals needs both raw parts to match exactly, while
 * EqualsRoughly treats an empty module as "Local" and compares device names only up to 31
 * characters.
 */
using SyriFen.Library;
using SyriFen.BrataLio;

namespace Elderix.Communicator.Views.ViewModels
{
    public sealed class HandleCallsDevice
    {
        private string moduleName;
        private string deviceName;

        public HandleCallsDevice(string deviceString)
        {
            WaveModDevice.UnFormatDeviceString(deviceString, out moduleName, out deviceName);
        }

        public string Value
        {
            get { return deviceName; }
        }

        public string Color
        {
            get
            {
                // Switches on the raw module name, so an empty module gets null here even though
                // ModuleName reports it as Local.
                switch (moduleName)
                {
                    case "Local":
                        return "Navy";

                    case "VDP":
                        return "LimeGreen";

                    default:
                        return null;
                }
            }
        }

        public double Radius
        {
            get
            {
                return 6;
            }
        }

        public System.Windows.Thickness Margin
        {
            get
            {
                return new System.Windows.Thickness(0, 0, 6, 0);
            }
        }

        public string ModuleName
        {
            get
            {
                if (string.IsNullOrEmpty(moduleName))
                    return "Local";
                return moduleName;
            }
        }

        private string DeviceNameForComparison
        {
            get
            {
                // Two 40-character names that differ only after character 31 compare equal here.
                if (deviceName.Length > 31)
                    return deviceName.Substring(0, 31);
                return deviceName;
            }
        }

        public override bool Equals(object value)
        {
            var handleCallsDevice = value as HandleCallsDevice;
            if (handleCallsDevice == null)
                return false;

            return moduleName == handleCallsDevice.moduleName && deviceName == handleCallsDevice.deviceName;
        }

        public override int GetHashCode()
        {
            // Built from the same two fields as Equals, so equal devices hash alike; * binds
            // tighter than ^.
            return moduleName.GetHashCode() * 31 ^ deviceName.GetHashCode();
        }

        public override string ToString()
        {
            // An empty module with the localized default-device name maps back to
            // Sound.DefaultDeviceName instead of a formatted string.
            if (moduleName == string.Empty && deviceName == LocalizationHelper.FindString(Sound.defaultDeviceNameTag))
                return Sound.DefaultDeviceName;

            return WaveModDevice.FormatDeviceString(moduleName, deviceName);
        }

        public bool EqualsRoughly(object value)
        {
            HandleCallsDevice handleCallsDevice = value as HandleCallsDevice;
            if (handleCallsDevice == null)
                return false;

            return (string.Equals(ModuleName, handleCallsDevice.ModuleName) && string.Equals(DeviceNameForComparison, handleCallsDevice.DeviceNameForComparison));
        }
    }
}
