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
        Other = 6,

        // Names the other parts use.
        [EnumMember]
        Any = 7,
        [EnumMember]
        ADGroupCall = 8,
        [EnumMember]
        DestinationPrg = 9,
        [EnumMember]
        DestTypeCompanyPhone = 10,
        [EnumMember]
        DestTypeGenericPhone = 11,
        [EnumMember]
        DestTypeSip = 12,
        [EnumMember]
        EXTERNAL_DEST = 13,
        [EnumMember]
        Extension = 14,
        [EnumMember]
        ExternalNumber = 15,
        [EnumMember]
        MiNetSoftPhone = 16,
        [EnumMember]
        Mobile = 17,
        [EnumMember]
        OfficeBoard = 18,
        [EnumMember]
        PersonalPrgDN = 19,
        [EnumMember]
        SecondarySip = 20,
        [EnumMember]
        SipSoftPhone = 21,
        [EnumMember]
        USER_DEST = 22,
    }
}
