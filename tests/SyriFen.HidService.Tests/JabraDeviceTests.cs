/*
 * Drives a full call round trip between a JabraDevice, obtained from JabraPlugin, and a simulated
 * HidTelephonyDevice attached to DeviceService under the same path string later passed to
 * GetDevice. Application-side calls (IncomingCall, Mute, AnswerCall, EndCall) are checked against
 * headset state such as Ringer and OffHook. Headset button presses are checked to raise CallAction
 * or IOAction events. The headset is detached only after the plugin shuts down.
 */
using System.Collections.Generic;
using Elderix.Hid;
using JabraHidTelephonyApi;
using SyriFen.HidService;
using Xunit;

namespace SyriFen.HidService.Tests
{
    public class JabraDeviceTests
    {
        [Fact]
        public void CallControlReachesHeadsetAndButtonsRaiseActions()
        {
            var headset = new HidTelephonyDevice("Headset", "usb#jabra#1", true);
            DeviceService.Attach(headset);
            var plugin = new JabraPlugin();
            plugin.Initialize();
            var device = (JabraDevice)plugin.GetDevice("usb#jabra#1", new HidDeviceInformation(0x0B0E, 0x0420, 1, true));
            var calls = new List<CallActionEventArgs>();
            var io = new List<IOActionEventArgs>();
            // Events are collected in the order they are raised, so calls[0] is the pickup and
            // calls[1] the hangup.
            device.CallAction += (s, e) => calls.Add(e);
            device.IOAction += (s, e) => io.Add(e);

            Assert.True(device.Connected);
            device.IncomingCall("c1", "5551234");
            Assert.True(headset.Ringer);
            Assert.Equal("5551234", headset.CallerId);

            // Lifting the hook while ringing should raise Pickup tagged with the ringing call's id
            // "c1", stop the ringer and leave the headset off hook.
            headset.PressButton(ButtonId.HookSwitch, true);
            Assert.Equal(CallActionType.Pickup, calls[0].Type);
            Assert.Equal("c1", calls[0].CallId);
            Assert.False(headset.Ringer);
            Assert.True(headset.OffHook);

            device.Mute(IOType.Send);
            Assert.True(headset.MicrophoneMuted);
            device.Unmute(IOType.Send);
            Assert.False(headset.MicrophoneMuted);
            // The headset's own mute button should raise exactly one IOAction and leave the
            // microphone muted.
            headset.PressButton(ButtonId.MicrophoneMute, true);
            Assert.Single(io);
            Assert.True(headset.MicrophoneMuted);

            headset.PressButton(ButtonId.HookSwitch, false);
            Assert.Equal(CallActionType.Hangup, calls[1].Type);
            Assert.False(headset.OffHook);

            // This call is answered from the application side, so only headset state is checked,
            // not events.
            device.IncomingCall("c2", "5550000");
            device.AnswerCall("c2");
            Assert.False(headset.Ringer);
            Assert.True(headset.OffHook);
            device.EndCall("c2");
            Assert.False(headset.OffHook);

            plugin.Shutdown();
            DeviceService.Detach(headset);
        }
    }
}
