using System.Runtime.Serialization;

namespace Elderix.Communicator.Models
{
    /// <summary>
    /// Represents device settings.
    /// </summary>
    [DataContract(Namespace = "http://www.elderix.com/ucs/ws/model", Name = "DeviceSetting")]
    public enum DeviceSetting
    {
        /// <summary>
        /// DND (do not disturb) device setting.
        /// </summary>
        [EnumMember]
        DoNotDisturb = 0,

        /// <summary>
        /// AutoAnswer device setting.
        /// </summary>
        [EnumMember]
        AutoAnswer = 1
    }
}
