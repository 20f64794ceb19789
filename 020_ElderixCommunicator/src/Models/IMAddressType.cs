/*
 * Serialized under the contract name PresenceType, not IMAddressType. Values run 0 to 9 without
 * gaps: the implicit members take 0 to 5, so the explicit 6 to 9 continue the sequence.
 */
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

        // Names the other parts use.
        [EnumMember]
        Elderix = 6,
        [EnumMember]
        EmailAddress = 7,
        [EnumMember]
        MWI = 8,
        [EnumMember]
        MiCollab = 9,
    }
}
