/*
 * Drives HidDevice through a controller that the test presses directly. The device turns each
 * ButtonPressed into an ActionRequested event by looking up the usage page and ID in its
 * ButtonsMapping. A press with no matching entry, or with no mapping at all, still raises the
 * event, with HidButtonAction.Undefined. The remaining tests cover cloning and equality of button
 * maps, finding a connected device's path from a server-side description, and plugin selection by
 * UsbPluginManager.
 */
using System;
using System.Collections.Generic;
using SyriFen.HidService;
using Xunit;

namespace SyriFen.HidService.Tests
{
    public class HidDeviceTests
    {
        private class FakeController : IHidController
        {
            public event HidButtonPressHandler ButtonPressed;
            public event EventHandler Disconnected;
            public bool Opened { get; private set; }
            public IHidDeviceInformation HidDeviceInformation { get { return null; } }
            public string HidDevicePath { get { return "path"; } }
            public int InputButtonCount { get { return 3; } }
            public void Open(bool bEnableReading) { Opened = true; }
            public void Close() { Opened = false; }
            /// <summary>
            /// Raises the event synchronously, so every handler has run when Press returns. It
            /// needs a subscriber, which the device provides once it is initialized.
            /// </summary>
            public void Press(ushort page, ushort id) { ButtonPressed(this, new HidButtonPressEventArgs(page, id)); }
        }

        private class Device : HidDevice
        {
            /// <summary>
            /// Attaches the device to the controller; from then on the test reaches the device only
            /// through the controller's events.
            /// </summary>
            public Device(IHidController controller) { Initialize(controller); }
        }

        private static List<HidButtonActionEventArgs> Listen(HidDevice device)
        {
            var raised = new List<HidButtonActionEventArgs>();
            device.ActionRequested += (s, e) => raised.Add(e);
            return raised;
        }

        [Fact]
        public void MappedPressRaisesItsAction()
        {
            var controller = new FakeController();
            var device = new Device(controller);
            var raised = Listen(device);
            device.ButtonsMapping = new HidButtonsDictionary
            {
                { HidButtonAction.Answer_Hangup, new HidButtonControl("Hook", 0x0B, 0x20) },
                { HidButtonAction.Mute_Unmute, new HidButtonControl("Mute", 0x0B, 0x2F) },
            };

            // Page 0x0B with ID 0x2F matches the Mute entry, so raised[0] carries Mute_Unmute and
            // that control. Page 0x0B with ID 0x21 matches neither entry and gives Undefined.
            controller.Press(0x0B, 0x2F);
            controller.Press(0x0B, 0x21);

            // Connected is already true after Initialize, even though the test itself never calls
            // Open.
            Assert.True(device.Connected);
            Assert.Equal(HidButtonAction.Mute_Unmute, raised[0].action);
            Assert.Equal("Mute", raised[0].button.Name);
            Assert.Equal(HidButtonAction.Undefined, raised[1].action);
        }

        [Fact]
        public void PressWithoutMapReportsRawCodes()
        {
            var controller = new FakeController();
            var device = new Device(controller);
            var raised = Listen(device);
            device.ButtonsMapping = null;

            controller.Press(0x0C, 0xE9);

            Assert.Equal(HidButtonAction.Undefined, raised[0].action);
            // Without a map, the button is built from the raw press: an empty name, with the page
            // and ID exactly as pressed.
            Assert.Equal(string.Empty, raised[0].button.Name);
            Assert.Equal(0x0C, raised[0].button.HidUsagePage);
            Assert.Equal(0xE9, raised[0].button.HidUsageId);
        }

        [Fact]
        public void CloneIsIndependentAndEqualUntilChanged()
        {
            var map = new HidButtonsDictionary { { HidButtonAction.Answer, new HidButtonControl("Answer", 1, 2) } };
            var copy = (HidButtonsDictionary)map.Clone();

            // Equality compares contents, so a fresh clone equals the original.
            Assert.Equal(map, copy);
            // Renaming the copy's control leaves the original's control unchanged, so Clone copies
            // the controls and not just the dictionary. The two maps then differ.
            copy[HidButtonAction.Answer].Name = "Renamed";
            Assert.Equal("Answer", map[HidButtonAction.Answer].Name);
            Assert.NotEqual(map, copy);
        }

        [Fact]
        public void ServerConfigurationFindsConnectedDevice()
        {
            // The key is built with one constructor form. The lookup uses another form that adds a
            // leading 17 and ends in false.
            var connected = new HidDevicePathsDictionary { { new HidDeviceInformation(0x0B0E, "Maker", 0x0420, "Headset", 3, true), "path" } };
            var fromServer = new HidDeviceInformation(17, 0x0B0E, "Maker", 0x0420, "Headset", 3, false);

            // The lookup succeeds, so key matching ignores the leading 17 and the final flag.
            // Changing 0x0420 to 0x0421 in the next line does break the match.
            Assert.Equal("path", connected[fromServer]);
            Assert.False(connected.ContainsKey(new HidDeviceInformation(0x0B0E, 0x0421, 3, true)));
        }

        [Fact]
        public void PluginIsFoundByVendorAndAnyProduct()
        {
            var manager = new UsbPluginManager();
            manager.Initialize();

            // With 0x0B0E first, any second value finds the plugin; with the two values swapped,
            // no plugin is found.
            Assert.IsType<Elderix.Hid.JabraPlugin>(manager.GetPlugin(new HidDeviceInformation(0x0B0E, 0x1234, 1, true)));
            Assert.Null(manager.GetPlugin(new HidDeviceInformation(0x1234, 0x0B0E, 1, true)));
            manager.Shutdown();
        }
    }
}
