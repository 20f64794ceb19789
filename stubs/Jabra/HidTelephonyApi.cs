// Stands in for the Jabra SDK's HID telephony API (JabraHidTelephonyApi): the services and the
// headset device that the Jabra plug-in (018) uses. Attached headsets are kept in memory:
// DeviceService.Attach/Detach play the USB plug and unplug, HidTelephonyDevice keeps the state the
// client sets (lock, ringer, hook, mute, caller id) and PressButton plays a headset button.
using System;
using System.Collections.Generic;

namespace JabraHidTelephonyApi
{
    public enum ClientStateId
    {
        Inactive,
        Active
    }

    public enum ButtonId
    {
        HookSwitch,
        MicrophoneMute
    }

    public class ButtonInputEventArgs : EventArgs
    {
        public ButtonInputEventArgs(ButtonId button, bool? value)
        {
            Button = button;
            Value = value;
        }

        public ButtonId Button { get; private set; }
        public bool? Value { get; private set; }
    }

    public class DeviceAddedEventArgs : EventArgs
    {
        public DeviceAddedEventArgs(IHidTelephonyDevice device) { Device = device; }
        public IHidTelephonyDevice Device { get; private set; }
    }

    public class DeviceRemovedEventArgs : EventArgs
    {
        public DeviceRemovedEventArgs(IHidTelephonyDevice device) { Device = device; }
        public IHidTelephonyDevice Device { get; private set; }
    }

    public interface IHidTelephonyDevice
    {
        event EventHandler<ButtonInputEventArgs> ButtonInput;
        string Name { get; }
        string UsbDevicePath { get; }
        bool IsLocked { get; }
        bool IsCallerIdSupported { get; }
        bool Lock();
        void Unlock();
        void SetMicrophoneMuted(bool muted);
        void SetRinger(bool ringing);
        void SetHookState(bool offHook);
        void SetCallerId(string callerId);
    }

    public interface IDeviceService : IDisposable
    {
        event EventHandler<DeviceAddedEventArgs> DeviceAdded;
        event EventHandler<DeviceRemovedEventArgs> DeviceRemoved;
        IEnumerable<IHidTelephonyDevice> AvailableDevices { get; }
    }

    public interface IIntegrationService
    {
        event EventHandler FocusChanged;
        string CallControlDeviceName { get; set; }
        string AudioInputDeviceName { get; set; }
        string AudioOutputDeviceName { get; set; }
        ClientStateId ClientState { get; set; }
        bool ConnectClient(Guid clientId, string clientName, Version clientVersion);
        void DisconnectClient(Guid clientId);
    }

    public static class ServiceFactory
    {
        public static IIntegrationService CreateIntegrationService()
        {
            return new IntegrationService();
        }

        public static IDeviceService CreateDeviceService()
        {
            return new DeviceService();
        }
    }

    /// <summary>
    /// A headset. The Set calls need the device locked, as the SDK's do.
    /// </summary>
    public class HidTelephonyDevice : IHidTelephonyDevice
    {
        public HidTelephonyDevice(string name, string usbDevicePath, bool isCallerIdSupported)
        {
            Name = name;
            UsbDevicePath = usbDevicePath;
            IsCallerIdSupported = isCallerIdSupported;
        }

        public event EventHandler<ButtonInputEventArgs> ButtonInput;
        public string Name { get; private set; }
        public string UsbDevicePath { get; private set; }
        public bool IsCallerIdSupported { get; private set; }
        public bool IsLocked { get; private set; }
        public bool Ringer { get; private set; }
        public bool OffHook { get; private set; }
        public bool MicrophoneMuted { get; private set; }
        public string CallerId { get; private set; }

        public bool Lock()
        {
            IsLocked = true;
            return true;
        }

        public void Unlock()
        {
            IsLocked = false;
        }

        public void SetMicrophoneMuted(bool muted) { CheckLocked(); MicrophoneMuted = muted; }
        public void SetRinger(bool ringing) { CheckLocked(); Ringer = ringing; }
        public void SetHookState(bool offHook) { CheckLocked(); OffHook = offHook; }
        public void SetCallerId(string callerId) { CheckLocked(); CallerId = callerId; }

        /// <summary>
        /// The user presses a headset button.
        /// </summary>
        public void PressButton(ButtonId button, bool? value)
        {
            EventHandler<ButtonInputEventArgs> handler = ButtonInput;
            if (handler != null) handler(this, new ButtonInputEventArgs(button, value));
        }

        private void CheckLocked()
        {
            if (!IsLocked) throw new InvalidOperationException("The device is not locked.");
        }
    }

    /// <summary>
    /// Lists the attached headsets and reports plugging and unplugging to every open service.
    /// </summary>
    public class DeviceService : IDeviceService
    {
        private static readonly List<IHidTelephonyDevice> attached = new List<IHidTelephonyDevice>();
        private static readonly List<DeviceService> services = new List<DeviceService>();

        public DeviceService()
        {
            lock (attached) services.Add(this);
        }

        public event EventHandler<DeviceAddedEventArgs> DeviceAdded;
        public event EventHandler<DeviceRemovedEventArgs> DeviceRemoved;

        public IEnumerable<IHidTelephonyDevice> AvailableDevices
        {
            get { lock (attached) return attached.ToArray(); }
        }

        public static void Attach(IHidTelephonyDevice device)
        {
            DeviceService[] targets;
            lock (attached)
            {
                attached.Add(device);
                targets = services.ToArray();
            }
            foreach (DeviceService service in targets)
            {
                EventHandler<DeviceAddedEventArgs> handler = service.DeviceAdded;
                if (handler != null) handler(service, new DeviceAddedEventArgs(device));
            }
        }

        public static void Detach(IHidTelephonyDevice device)
        {
            DeviceService[] targets;
            lock (attached)
            {
                if (!attached.Remove(device)) return;
                targets = services.ToArray();
            }
            foreach (DeviceService service in targets)
            {
                EventHandler<DeviceRemovedEventArgs> handler = service.DeviceRemoved;
                if (handler != null) handler(service, new DeviceRemovedEventArgs(device));
            }
        }

        public void Dispose()
        {
            lock (attached) services.Remove(this);
        }
    }

    /// <summary>
    /// Keeps the connected clients and the device names the client chose.
    /// </summary>
    public class IntegrationService : IIntegrationService
    {
        private readonly HashSet<Guid> clients = new HashSet<Guid>();

        public event EventHandler FocusChanged;
        public string CallControlDeviceName { get; set; }
        public string AudioInputDeviceName { get; set; }
        public string AudioOutputDeviceName { get; set; }
        public ClientStateId ClientState { get; set; }

        public bool ConnectClient(Guid clientId, string clientName, Version clientVersion)
        {
            return clients.Add(clientId);
        }

        public void DisconnectClient(Guid clientId)
        {
            clients.Remove(clientId);
        }
    }
}
