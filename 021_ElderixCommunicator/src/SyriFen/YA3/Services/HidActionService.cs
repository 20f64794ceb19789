/*
 * Picks one headset from the connected USB HID devices, using the stored preference: first by
 * device path, then by product name, then the first device available. It keeps that device
 * subscribed while it stays connected and turns its button and smart-headset events into
 * HeadsetActionMessages. Button mappings come from two dictionaries: the user's, read from XML
 * settings, and the administrator's, read from the web service. If neither has one, the device's
 * own mapping is used. Account call changes are passed on to a smart headset so it can ring,
 * answer and end calls. Device-list changes and UpdateAdminConfiguration both go through
 * ConnectPreferredDevice. That method rebuilds ConnectedDevices and raises
 * AvailableUSBDevicesChanged.
 */
using System;
using System.Collections.Specialized;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using Common.Logging;
using GalaSoft.MvvmLight.Messaging;
using Elderix.Communicator.DataProviders;
using Elderix.Communicator.ExtensionMethods;
using Elderix.Communicator.Messaging;
using Elderix.Communicator.Models;
using Elderix.Communicator.Settings;
using Elderix.Communicator.WebServices;
using Elderix.Communicator.WebServices.UCSWebService;
using SyriFen.HidService;

namespace SyriFen.YA3.Services
{
    /// <summary>
    /// Connects the preferred USB headset (the one named in HeadsetPreferred, else the first one
    /// plugged in) and sends its button presses as HeadsetActionMessages while Enabled. A device's
    /// button mapping is the user's own, else the administrator's (the USB devices configured on
    /// the server), else the device's defaults. A smart headset is told about the account's calls,
    /// and its hook switch and mute button are sent as HeadsetActionMessages too.
    /// </summary>
    public class HidActionService : IHidActionService
    {
        private readonly ILog logger = LogManager.GetLogger<HidActionService>();
        private readonly IHidService hidService;
        private readonly IWebServicesService webServicesService;
        private readonly IApplicationSettings applicationSettings;
        /// <summary>
        /// The only device this service opens and subscribes to. It is replaced or cleared only in
        /// ConnectPreferredDevice.
        /// </summary>
        private IHidDevice preferredDevice;

        public HidActionService(IHidService hidService, IWebServicesService webServicesService, IApplicationSettings applicationSettings, IAccountProvider accountProvider)
        {
            this.hidService = hidService;
            this.webServicesService = webServicesService;
            this.applicationSettings = applicationSettings;
            // The configuration dictionaries start empty, so until UpdateAdminConfiguration runs,
            // UserCanConfigure is true and every device uses its default mapping.
            this.ConnectedDevices = new HidDevicePathsDictionary();
            this.UserDeviceConfigurations = new HidDeviceConfigurationsDictionary();
            this.AdminDeviceConfigurations = new HidDeviceConfigurationsDictionary();
            this.Enabled = true;
            this.hidService.ConnectedHidDevicesChanged += (sender, args) => this.ConnectPreferredDevice();
            accountProvider.Calls.CollectionChanged += this.HandleCallsChanged;
            this.ConnectPreferredDevice();
        }

        public event EventHandler AvailableUSBDevicesChanged;

        public HidDevicePathsDictionary AvailableUSBDevices
        {
            get { return this.hidService.ConnectedHidDevicesTable; }
        }

        public HidDevicePathsDictionary ConnectedDevices { get; private set; }

        public HidDeviceConfigurationsDictionary UserDeviceConfigurations { get; private set; }

        public HidDeviceConfigurationsDictionary AdminDeviceConfigurations { get; private set; }

        /// <summary>
        /// Users map the buttons themselves only when the administrator has configured no device.
        /// </summary>
        public bool UserCanConfigure
        {
            get { return this.AdminDeviceConfigurations.Count == 0; }
        }

        public bool Enabled { get; set; }

        public IHidDeviceInformation PreferredUSBDevice
        {
            get
            {
                // Stored as (product name, device path): the device at that path, else one of
                // that name.
                Tuple<string, string> preferred = this.applicationSettings.HeadsetPreferred;
                var devices = this.AvailableUSBDevices;
                // Example: the preference is ("Headset X", path B), and the available devices are
                // "Headset X" at path A and "Other" at path C. No device is at B, so the "Headset
                // X" at A is chosen. With no stored preference, or no name match, the first key of
                // the table is returned. If the table is empty, the result is null.
                return devices.Keys.FirstOrDefault(d => preferred != null && devices[d] == preferred.Item2)
                    ?? devices.Keys.FirstOrDefault(d => preferred != null && d.ProductName == preferred.Item1)
                    ?? devices.Keys.FirstOrDefault();
            }
        }

        public string PreferredUSBDevicePath
        {
            get
            {
                IHidDeviceInformation device = this.PreferredUSBDevice;
                string path;
                // Null when no device is available. ConnectPreferredDevice then disconnects and
                // opens nothing.
                return device != null && this.AvailableUSBDevices.TryGetValue(device, out path) ? path : null;
            }
        }

        public IHidDevice GetDevice(string path)
        {
            return this.hidService.GetDevice(path);
        }

        public HidButtonsDictionary GetConfiguration(IHidDeviceInformation device)
        {
            HidButtonsDictionary configuration;
            // The user's mapping wins over the administrator's. Only when neither dictionary holds
            // the device does the default below apply.
            if (this.UserDeviceConfigurations.TryGetValue(device, out configuration) || this.AdminDeviceConfigurations.TryGetValue(device, out configuration))
            {
                return configuration;
            }

            return this.GetDefaultConfiguration(device);
        }

        /// <summary>
        /// The mapping the connected device came with; empty for a device that is not connected.
        /// </summary>
        public HidButtonsDictionary GetDefaultConfiguration(IHidDeviceInformation device)
        {
            IHidDevice connected = this.preferredDevice;
            // Only the currently opened device has a known mapping. Any other device, or a device
            // whose ButtonsMapping is null, gets an empty dictionary.
            return connected != null && Equals(connected.DeviceInformation, device) && connected.ButtonsMapping != null
                ? (HidButtonsDictionary)connected.ButtonsMapping.Clone()
                : new HidButtonsDictionary();
        }

        /// <summary>
        /// Reads the administrator's device mappings from the server again, and the user's own
        /// from the settings (HeadsetButtonMappings: the devices as XML, as the settings upgrader
        /// writes them).
        /// </summary>
        public void UpdateAdminConfiguration()
        {
            string userMappings = this.applicationSettings.HeadsetButtonMappings;
            // Empty settings yield null, which ReadConfigurations treats as no devices. The user's
            // dictionary is replaced, not merged.
            this.UserDeviceConfigurations = this.ReadConfigurations(() => string.IsNullOrEmpty(userMappings) ? null : (UsbDevices)new XmlSerializer(typeof(UsbDevices)).Deserialize(new StringReader(userMappings)));
            // A failing server call is logged inside ReadConfigurations and leaves the
            // administrator dictionary empty. That makes UserCanConfigure true.
            this.AdminDeviceConfigurations = this.ReadConfigurations(this.webServicesService.GetUSBDevices);
            // Reconnecting reapplies GetConfiguration to the open device, so the new mappings take
            // effect immediately.
            this.ConnectPreferredDevice();
        }

        private HidDeviceConfigurationsDictionary ReadConfigurations(Func<UsbDevices> readDevices)
        {
            var configurations = new HidDeviceConfigurationsDictionary();
            try
            {
                var serializer = new DataContractSerializer(typeof(HidButtonsDictionary), new[] { typeof(HidButtonControl) });
                // Each device's configuration bytes are a DataContract-serialized
                // HidButtonsDictionary. HidButtonControl is declared as a known type so its
                // entries can be read.
                foreach (UsbDevice device in readDevices() ?? new UsbDevices())
                {
                    // Devices sent without a configuration are left out, so they fall back to a
                    // later mapping source.
                    if (device.configuration == null || device.configuration.Length == 0)
                    {
                        continue;
                    }

                    var info = new HidDeviceInformation(device.id, (ushort)device.vendorId, device.vendorName, (ushort)device.productId, device.productName, (ushort)device.version, true);
                    using (var stream = new MemoryStream(device.configuration))
                    {
                        // A later device with an equal HidDeviceInformation overwrites the earlier
                        // entry.
                        configurations[info] = (HidButtonsDictionary)serializer.ReadObject(stream);
                    }
                }
            }
            catch (Exception ex)
            {
                // An error stops the loop. Devices read before it stay in the returned dictionary.
                this.logger.Error("Reading the USB device configurations failed", ex);
            }

            return configurations;
        }

        private void ConnectPreferredDevice()
        {
            string path = this.PreferredUSBDevicePath;
            IHidDevice current = this.preferredDevice;
            // The open device is released when the preferred path has changed or when it reports
            // itself disconnected. Its handlers are removed before Dispose so no late events reach
            // this service.
            if (current != null && (current.DevicePath != path || !current.Connected))
            {
                current.ActionRequested -= this.HandleActionRequested;
                this.Subscribe(current as ISmartHidDevice, false);
                current.Dispose();
                current = null;
            }

            var connected = new HidDevicePathsDictionary();
            if (current == null && path != null)
            {
                // A device is only opened when none is kept, so an unchanged, connected device
                // keeps its subscriptions and is not subscribed twice.
                current = this.hidService.GetDevice(path);
                current.ActionRequested += this.HandleActionRequested;
                this.Subscribe(current as ISmartHidDevice, true);
            }

            // Assigned before GetConfiguration runs, so GetDefaultConfiguration already sees this
            // device and can clone its own ButtonsMapping.
            this.preferredDevice = current;
            if (current != null)
            {
                // Reapplied on every call, even for an unchanged device, so new user or
                // administrator mappings reach it.
                current.ButtonsMapping = this.GetConfiguration(this.PreferredUSBDevice);
                connected[this.PreferredUSBDevice] = path;
            }

            // ConnectedDevices always holds zero or one entry, and it is replaced as a whole
            // rather than edited.
            this.ConnectedDevices = connected;
            EventHandler handler = this.AvailableUSBDevicesChanged;
            if (handler != null)
            {
                handler(this, EventArgs.Empty);
            }
        }

        private void HandleActionRequested(object sender, HidButtonActionEventArgs args)
        {
            // While Enabled is false, presses are dropped and not queued. Undefined actions are
            // never sent.
            if (this.Enabled && args.action != HidButtonAction.Undefined)
            {
                Messenger.Default.ThreadSafeSend(new HeadsetActionMessage(args.action, args.button));
            }
        }

        private void Subscribe(ISmartHidDevice headset, bool subscribe)
        {
            // A device that is not an ISmartHidDevice arrives as null and is ignored in both
            // directions.
            if (headset != null && subscribe)
            {
                headset.CallAction += this.HandleCallAction;
                headset.IOAction += this.HandleIOAction;
            }
            else if (headset != null)
            {
                headset.CallAction -= this.HandleCallAction;
                headset.IOAction -= this.HandleIOAction;
            }
        }

        /// <summary>
        /// A smart headset's hook switch answers or hangs up; its mute button toggles the mute.
        /// </summary>
        private void HandleCallAction(object sender, CallActionEventArgs args)
        {
            // Any call action type other than Pickup is treated as hang-up. The null button marks
            // that no physical button mapping is involved.
            this.HandleActionRequested(sender, new HidButtonActionEventArgs(args.Type == CallActionType.Pickup ? HidButtonAction.Answer : HidButtonAction.Hangup, null));
        }

        private void HandleIOAction(object sender, IOActionEventArgs args)
        {
            this.HandleActionRequested(sender, new HidButtonActionEventArgs(HidButtonAction.Mute_Unmute, null));
        }

        private void HandleCallsChanged(object sender, NotifyCollectionChangedEventArgs args)
        {
            // A Reset change carries neither list, so no handler is added or removed for it.
            foreach (IDeviceCall call in args.NewItems ?? new IDeviceCall[0])
            {
                call.PropertyChanged += this.HandleCallPropertyChanged;
                this.TellHeadset(call, call.Status);
            }

            foreach (IDeviceCall call in args.OldItems ?? new IDeviceCall[0])
            {
                call.PropertyChanged -= this.HandleCallPropertyChanged;
                // A removed call is always reported as cleared, whatever its last status, so the
                // headset ends it.
                this.TellHeadset(call, DeviceCallStatus.Cleared);
            }
        }

        private void HandleCallPropertyChanged(object sender, PropertyChangedEventArgs args)
        {
            var call = (IDeviceCall)sender;
            // Only Status changes reach the headset. Other property changes are ignored.
            if (args.PropertyName == "Status")
            {
                this.TellHeadset(call, call.Status);
            }
        }

        /// <summary>
        /// Rings, answers or ends the call on the connected smart headset as the call's state goes.
        /// </summary>
        private void TellHeadset(IDeviceCall call, DeviceCallStatus status)
        {
            // Calls are only passed on when the open device is a smart headset. Otherwise nothing
            // happens.
            var headset = this.preferredDevice as ISmartHidDevice;
            if (headset == null)
            {
                return;
            }

            string callId = call.FullyQualifiedGlobalCallID;
            switch (status)
            {
                case DeviceCallStatus.Ringing:
                    // The caller number is that of the first party, or null when the call has no
                    // party.
                    headset.IncomingCall(callId, call.Parties.FindFirst(p => true)?.Number);
                    break;
                case DeviceCallStatus.Calling:
                case DeviceCallStatus.Dialing:
                    headset.OutgoingCall(callId);
                    break;
                case DeviceCallStatus.Connected:
                    headset.AnswerCall(callId);
                    break;
                // Statuses not listed here are not passed to the headset.
                case DeviceCallStatus.Cleared:
                case DeviceCallStatus.Failed:
                    headset.EndCall(callId);
                    break;
            }
        }
    }
}
