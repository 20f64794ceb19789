/*
 * Checks that the USB device programmer's view model lists every device of a product, even when
 * several share a product name and differ only in version. A fake HID action service supplies
 * fixed dictionaries and members that do nothing. The view model is built over it, and the test
 * compares the ids in ConfiguredDevices and the versions in AvailableDevices.
 */
using System;
using System.Linq;
using Elderix.Communicator.Views.ViewModels;
using SyriFen.HidService;
using SyriFen.YA3.Services;
using Xunit;

namespace ClientCore.Tests
{
    public class USBDeviceProgrammerConfigTests
    {
        /// <summary>
        /// Every member returns fixed data or does nothing, and the event accessors are empty, so
        /// no change notification ever reaches the view model.
        /// </summary>
        private class FakeHidActionService : IHidActionService
        {
            public event EventHandler AvailableUSBDevicesChanged { add { } remove { } }
            public HidDevicePathsDictionary AvailableUSBDevices { get; } = new HidDevicePathsDictionary();
            public HidDevicePathsDictionary ConnectedDevices { get; } = new HidDevicePathsDictionary();
            public HidDeviceConfigurationsDictionary UserDeviceConfigurations { get; } = new HidDeviceConfigurationsDictionary();
            public HidDeviceConfigurationsDictionary AdminDeviceConfigurations { get; } = new HidDeviceConfigurationsDictionary();
            public bool UserCanConfigure { get { return true; } }
            public bool Enabled { get; set; }
            public IHidDeviceInformation PreferredUSBDevice { get { return null; } }
            public string PreferredUSBDevicePath { get { return null; } }
            public IHidDevice GetDevice(string path) { return null; }
            public HidButtonsDictionary GetConfiguration(IHidDeviceInformation device) { return new HidButtonsDictionary(); }
            public HidButtonsDictionary GetDefaultConfiguration(IHidDeviceInformation device) { return new HidButtonsDictionary(); }
            public void UpdateAdminConfiguration() { }
        }

        [Fact]
        public void DevicesOfOneProductNameInTwoVersionsAreAllListed()
        {
            // SaveSettings deletes from the server every admin device missing from ConfiguredDevices.
            // Connected devices carry no server id.
            var service = new FakeHidActionService();
            // Two admin entries that are identical except for ids 5 and 6 and versions 1 and 2;
            // any merging by product name would drop one, and saving would then delete it.
            service.AdminDeviceConfigurations.Add(new HidDeviceInformation(5, 0x0b0e, "GN", 0x0412, "Jabra Link", 1, true), new HidButtonsDictionary());
            service.AdminDeviceConfigurations.Add(new HidDeviceInformation(6, 0x0b0e, "GN", 0x0412, "Jabra Link", 2, true), new HidButtonsDictionary());

            // Held under the paths path3 and path4, these two entries differ only in versions 3
            // and 4, which the check below relies on to tell them apart.
            service.AvailableUSBDevices.Add(new HidDeviceInformation(0x0b0e, "GN", 0x0412, "Jabra Link", 3, true), "path3");
            service.AvailableUSBDevices.Add(new HidDeviceInformation(0x0b0e, "GN", 0x0412, "Jabra Link", 4, true), "path4");

            var viewModel = new USBDeviceProgrammerConfigViewModel(service, null, null, null);

            // Both lists are sorted before comparing, because the view model's listing order is
            // not part of what is checked.
            Assert.Equal(new long[] { 5, 6 }, viewModel.ConfiguredDevices.Select(d => d.DeviceId).OrderBy(id => id));
            Assert.Equal(new ushort[] { 3, 4 }, viewModel.AvailableDevices.Select(d => d.VersionNumber).OrderBy(v => v));
        }
    }
}
