using System;

namespace SyriFen.BrataLio
{
    /// <summary>
    /// A struct that represents both a wave module, and the name of a device that the wave module has.
    /// </summary>
    public struct WaveModDevice
    {
        /// <summary>
        /// The wave module that will be used for this device.
        /// </summary>
        public HxWaveMod wave;

        /// <summary>
        /// The name of the device.
        /// </summary>
        public string name;

        /// <summary>
        /// Construct a new WaveModDevice object.
        /// </summary>
        /// <param name="wave">The wave module that will be used for all the devices.</param>
        /// <param name="name">The name of the device.</param>
        public WaveModDevice(HxWaveMod wave, string name)
        {
            this.wave = wave;
            this.name = name;
        }

        /// <summary>
        /// Format the wave module and name of the device.
        /// </summary>
        /// <returns>The string representation of the device.</returns>
        public override string ToString()
        {
            return FormatDeviceString(this.wave.name, this.name);
        }

        /// <summary>
        /// Format the wavemod device string into two parts.
        /// </summary>
        /// <param name="moduleName">The name of the wave module.</param>
        /// <param name="deviceName">The name of the device, associated with the module.</param>
        /// <returns>A formatted string.</returns>
        public static string FormatDeviceString(string moduleName, string deviceName)
        {
            // A null or blank module name yields the device name alone, without the separator.
            if (String.IsNullOrWhiteSpace(moduleName))
            {
                return deviceName;
            }
            // ("Mod", "Speakers") gives "Mod * Speakers".
            return String.Format("{0} * {1}", moduleName, deviceName);
        }

        /// <summary>
        /// This reverses the FormatDeviceString call, by pulling apart the module and name into separate string objects.
        /// </summary>
        /// <param name="deviceString">The device string to pull apart.</param>
        /// <param name="moduleName">The name of the wave module.</param>
        /// <param name="deviceName">The name of the device associated with the module.</param>
        public static void UnFormatDeviceString(string deviceString, out string moduleName, out string deviceName)
        {
            // The separator includes its spaces. A name that itself contains " * " does not come
            // back unchanged.
            var parts = deviceString.Split(new[] { " * " }, StringSplitOptions.None);
            // A string without the separator is taken as a device with an empty module name. This
            // mirrors the blank-module case in FormatDeviceString.
            if (parts.Length == 1)
            {
                moduleName = String.Empty;
                deviceName = parts[0];
            }
            else
            {
                // Only the first two pieces are used, and any further pieces are ignored.
                moduleName = parts[0];
                deviceName = parts[1];
            }
        }
    }
}
