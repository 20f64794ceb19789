/*
 * Serialized under the contract name IMStatus. Offline to Unknown take 0 to 5 by position, so
 * reordering them changes their numbers; Blocked, NotAvailable and Pending are fixed at 6 to 8.
 */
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

        // Names the other parts use.
        [EnumMember]
        Blocked = 6,
        [EnumMember]
        NotAvailable = 7,
        [EnumMember]
        Pending = 8,
    }
}
