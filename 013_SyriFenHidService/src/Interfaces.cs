using System;

namespace SyriFen.HidService
{
    /// <summary>
    /// Hid Service: scans the connected HID devices and opens them.
    /// </summary>
    public interface IHidService
    {
        event ConnectedHidDevicesChangedHandler ConnectedHidDevicesChanged;
        HidDevicePathsDictionary ConnectedHidDevicesTable { get; }
        IHidDevice GetDevice(string path);
        void Initialize();
        void Shutdown();
    }

    /// <summary>
    /// An opened HID device that turns button presses into actions.
    /// </summary>
    public interface IHidDevice : IDisposable
    {
        event ActionEventHandler ActionRequested;
        event EventHandler Disconnected;
        IHidDeviceInformation DeviceInformation { get; }
        HidButtonsDictionary ButtonsMapping { get; set; }
        string DevicePath { get; }
        bool Connected { get; }
        bool Configurable { get; }
    }

    /// <summary>
    /// A device that is told about calls and reports call and audio actions itself (e.g. a
    /// headset with its own call control).
    /// </summary>
    public interface ISmartHidDevice : IHidDevice
    {
        event EventHandler<CallActionEventArgs> CallAction;
        event EventHandler<IOActionEventArgs> IOAction;
        void OutgoingCall(string callId);
        void IncomingCall(string callId, string callerId);
        void AnswerCall(string callId);
        void EndCall(string callId);
        void Mute(IOType type);
        void Unmute(IOType type);
    }

    /// <summary>
    /// Reads the raw button presses of one device.
    /// </summary>
    public interface IHidController
    {
        event HidButtonPressHandler ButtonPressed;
        event EventHandler Disconnected;
        bool Opened { get; }
        IHidDeviceInformation HidDeviceInformation { get; }
        string HidDevicePath { get; }
        int InputButtonCount { get; }
        void Open(bool bEnableReading);
        void Close();
    }

    public interface IHidDeviceInformation
    {
        long DeviceId { get; }
        ushort VendorId { get; }
        string VendorName { get; }
        ushort ProductId { get; }
        string ProductName { get; }
        ushort VersionNumber { get; }
        bool Configurable { get; }
    }

    public interface IHidButtonControl
    {
        string Name { get; set; }
        ushort HidUsagePage { get; }
        ushort HidUsageId { get; }
    }

    /// <summary>
    /// Device specific code for the devices it lists in SupportedDevices (product 0: any product
    /// of the vendor).
    /// </summary>
    public interface IUsbPlugin
    {
        void Initialize();
        void Shutdown();
        string Name { get; }
        HidDeviceInformation[] SupportedDevices { get; }
        IHidController GetController(string path, IHidDeviceInformation devInfo);
        IHidDevice GetDevice(string path, IHidDeviceInformation devInfo);
    }

    public interface IUsbPluginManager
    {
        void Initialize();
        void Shutdown();
        bool HasOneOrMorePlugin { get; }
        IUsbPlugin GetPlugin(IHidDeviceInformation devInfo);
    }

    public delegate void HidButtonPressHandler(object sender, HidButtonPressEventArgs args);
    public delegate void ActionEventHandler(object sender, HidButtonActionEventArgs args);
    public delegate void ConnectedHidDevicesChangedHandler(object sender, ConnectedHidDevicesChangedEventArgs args);
}
