/*
 * Contract for a service that tracks devices and their button configurations. It keeps available
 * and connected devices keyed by path, separate user and admin configuration sets, and a preferred
 * device. It also looks up a device or its current or default button map.
 * AvailableUSBDevicesChanged signals that the available set has changed.
 */
using System;
using SyriFen.HidService;

namespace SyriFen.YA3.Services
{
    public interface IHidActionService
    {
        event EventHandler AvailableUSBDevicesChanged;

        HidDevicePathsDictionary AvailableUSBDevices { get; }
        HidDevicePathsDictionary ConnectedDevices { get; }

        HidDeviceConfigurationsDictionary UserDeviceConfigurations { get; }
        HidDeviceConfigurationsDictionary AdminDeviceConfigurations { get; }

        bool UserCanConfigure { get; }
        bool Enabled { get; set; }

        IHidDeviceInformation PreferredUSBDevice { get; }
        string PreferredUSBDevicePath { get; }

        IHidDevice GetDevice(string path);
        HidButtonsDictionary GetConfiguration(IHidDeviceInformation device);
        HidButtonsDictionary GetDefaultConfiguration(IHidDeviceInformation device);
        void UpdateAdminConfiguration();
    }
}
