using System;
using System.IO;
using System.Linq;
using System.Runtime.Serialization;
using Common.Logging;
using GalaSoft.MvvmLight.Messaging;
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
    /// the server), else the device's defaults.
    /// </summary>
    public class HidActionService : IHidActionService
    {
        private readonly ILog logger = LogManager.GetLogger<HidActionService>();
        private readonly IHidService hidService;
        private readonly IWebServicesService webServicesService;
        private readonly IApplicationSettings applicationSettings;
        private IHidDevice preferredDevice;

        public HidActionService(IHidService hidService, IWebServicesService webServicesService, IApplicationSettings applicationSettings)
        {
            this.hidService = hidService;
            this.webServicesService = webServicesService;
            this.applicationSettings = applicationSettings;
            this.ConnectedDevices = new HidDevicePathsDictionary();
            this.UserDeviceConfigurations = new HidDeviceConfigurationsDictionary();
            this.AdminDeviceConfigurations = new HidDeviceConfigurationsDictionary();
            this.Enabled = true;
            this.hidService.ConnectedHidDevicesChanged += (sender, args) => this.ConnectPreferredDevice();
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
                Tuple<string, string> preferred = this.applicationSettings.HeadsetPreferred;
                var devices = this.AvailableUSBDevices.Keys;
                return devices.FirstOrDefault(d => preferred != null && d.VendorName == preferred.Item1 && d.ProductName == preferred.Item2)
                    ?? devices.FirstOrDefault();
            }
        }

        public string PreferredUSBDevicePath
        {
            get
            {
                IHidDeviceInformation device = this.PreferredUSBDevice;
                string path;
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
            return connected != null && Equals(connected.DeviceInformation, device) && connected.ButtonsMapping != null
                ? (HidButtonsDictionary)connected.ButtonsMapping.Clone()
                : new HidButtonsDictionary();
        }

        /// <summary>
        /// Reads the administrator's device mappings from the server again.
        /// </summary>
        public void UpdateAdminConfiguration()
        {
            var configurations = new HidDeviceConfigurationsDictionary();
            try
            {
                var serializer = new DataContractSerializer(typeof(HidButtonsDictionary), new[] { typeof(HidButtonControl) });
                foreach (UsbDevice device in this.webServicesService.GetUSBDevices() ?? new UsbDevices())
                {
                    if (device.configuration == null || device.configuration.Length == 0)
                    {
                        continue;
                    }

                    var info = new HidDeviceInformation(device.id, (ushort)device.vendorId, device.vendorName, (ushort)device.productId, device.productName, (ushort)device.version, true);
                    using (var stream = new MemoryStream(device.configuration))
                    {
                        configurations[info] = (HidButtonsDictionary)serializer.ReadObject(stream);
                    }
                }
            }
            catch (Exception ex)
            {
                this.logger.Error("Reading the USB device configurations failed", ex);
            }

            this.AdminDeviceConfigurations = configurations;
            this.ConnectPreferredDevice();
        }

        private void ConnectPreferredDevice()
        {
            string path = this.PreferredUSBDevicePath;
            IHidDevice current = this.preferredDevice;
            if (current != null && (current.DevicePath != path || !current.Connected))
            {
                current.ActionRequested -= this.HandleActionRequested;
                current.Dispose();
                current = null;
            }

            var connected = new HidDevicePathsDictionary();
            if (current == null && path != null)
            {
                current = this.hidService.GetDevice(path);
                current.ActionRequested += this.HandleActionRequested;
            }

            this.preferredDevice = current;
            if (current != null)
            {
                current.ButtonsMapping = this.GetConfiguration(this.PreferredUSBDevice);
                connected[this.PreferredUSBDevice] = path;
            }

            this.ConnectedDevices = connected;
            EventHandler handler = this.AvailableUSBDevicesChanged;
            if (handler != null)
            {
                handler(this, EventArgs.Empty);
            }
        }

        private void HandleActionRequested(object sender, HidButtonActionEventArgs args)
        {
            if (this.Enabled && args.action != HidButtonAction.Undefined)
            {
                Messenger.Default.ThreadSafeSend(new HeadsetActionMessage(args.action, args.button));
            }
        }
    }
}
