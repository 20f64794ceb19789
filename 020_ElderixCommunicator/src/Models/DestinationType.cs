using System.Runtime.Serialization;

namespace Elderix.Communicator.Models
{
    /// <summary>
    /// Represents contact destination type.
    /// </summary>
    [DataContract(Namespace = "http://www.elderix.com/ucs/ws/model", Name = "DestinationType")]
    public enum DestinationType
    {
        /// <summary>
        /// The desk phone destination type.
        /// </summary>
        [EnumMember]
        DeskPhone = 0,

        /// <summary>
        /// The software phone destination type.
        /// </summary>
        [EnumMember]
        SoftPhone = 1,

        /// <summary>
        /// The PRG destination type.
        /// </summary>
        [EnumMember]
        PRG = 2,

        /// <summary>
        /// The EHDU destination type.
        /// </summary>
        [EnumMember]
        EHDU = 3,

        /// <summary>
        /// The voicemail destination type.
        /// </summary>
        [EnumMember]
        Voicemail = 4,

        /// <summary>
        /// The mobile extension destination type.
        /// </summary>
        [EnumMember]
        MobileExt = 5,

        /// <summary>
        /// The other destination type.
        /// </summary>
        [EnumMember]
        Other = 6
    }
}
