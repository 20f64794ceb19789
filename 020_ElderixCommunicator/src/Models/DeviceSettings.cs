/*
 * Observable list of DeviceSetting items that the data contract serializer writes as
 * "DeviceSettings" with "deviceSetting" items.
 */
namespace Elderix.Communicator.Models
{
    using System;
    using System.Collections.ObjectModel;
    using System.Runtime.Serialization;

    [Serializable]
    [CollectionDataContract(Name = "DeviceSettings", Namespace = "http://www.vendor.example/ucs/ws/model", ItemName = "deviceSetting")]
    public class DeviceSettings : ObservableCollection<DeviceSetting>
    {
    }
}
