/*
 * Checks that WaveModDevice.UnFormatDeviceString splits a combined name at its " * " separator
 * into a module part and a device part, and that a name without the separator gives an empty
 * module.
 */
using SyriFen.BrataLio;
using Xunit;

namespace SyriFen.Tests
{
    public class WaveModDeviceTests
    {
        [Fact]
        public void UnFormatDeviceString_SplitsModuleAndDevice()
        {
            string module, device;
            WaveModDevice.UnFormatDeviceString("VDP * Speakers (USB Audio)", out module, out device);
            Assert.Equal("VDP", module);
            // The device part keeps its inner spaces and parentheses intact.
            Assert.Equal("Speakers (USB Audio)", device);

            // A name without the separator is a device of no module.
            WaveModDevice.UnFormatDeviceString("Speakers", out module, out device);
            Assert.Equal(string.Empty, module);
            Assert.Equal("Speakers", device);
        }
    }
}
