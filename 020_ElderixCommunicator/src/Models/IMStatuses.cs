using System.Runtime.Serialization;

namespace Elderix.Communicator.Models
{
    [DataContract(Namespace = "http://www.vendor.example/ucs/ws/model",
       Name = "IMStatus")]
    public enum IMStatuses
    {
        [EnumMember]
        Offline,
        [EnumMember]
        Idle,
        [EnumMember]
        Busy,
        [EnumMember]
        Away,
        [EnumMember]
        AppearOffline,
        [EnumMember]
        Unknown,
    }
}
