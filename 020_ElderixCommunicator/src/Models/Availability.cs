using System.Runtime.Serialization;

namespace Elderix.Communicator.Models
{
    /// <summary>
    /// Represents contact availability.
    /// </summary>
    [DataContract(Namespace = "http://www.elderix.com/ucs/ws/model", Name = "Availability")]
    public enum Availability
    {
        /// <summary>
        /// Default value.
        /// </summary>
        [EnumMember]
        AvailableCall = 0,

        /// <summary>
        /// Available for IM (Instant messaging or chat).
        /// </summary>
        [EnumMember]
        AvailableIM,

        /// <summary>
        /// Available for video calling.
        /// </summary>
        [EnumMember]
        AvailableVideo
    }
}
