/*
 * Serialized under the contract name Mode, with DeskPhone fixed at 0 and SoftPhone at 1.
 */
using System.Runtime.Serialization;

namespace Elderix.Communicator.Models
{
    [DataContract(Namespace = "http://www.vendor.example/ucs/ws/model",
       Name = "Mode")]
    public enum PhoneModes
    {
        [EnumMember]
        DeskPhone = 0,
        [EnumMember]
        SoftPhone = 1,
    };
}
