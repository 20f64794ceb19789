using System.Runtime.Serialization;

namespace Elderix.Communicator.Models
{
    [DataContract(Namespace = "http://www.vendor.example/ucs/ws/model",
       Name = "PresenceType")]
    public enum IMAddressType
    {
        [EnumMember]
        Unknown = 0,
        [EnumMember]
        MSN,
        [EnumMember]
        LCS,
        [EnumMember]
        ElderixRAD,
        [EnumMember]
        Collaboration,
        [EnumMember]
        SIP,
    }
}
