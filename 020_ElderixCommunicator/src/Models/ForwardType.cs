using System.CodeDom.Compiler;
using System.Runtime.Serialization;

namespace Elderix.Communicator.Models
{
    /// <summary>
    /// Type of callforwarding.
    /// </summary>    
    [GeneratedCode("System.Runtime.Serialization", "3.0.0.0")]
    [DataContract(Namespace = "http://www.elderix.com/ucs/ws/model", Name = "ForwardType")]
    public enum ForwardType
    {
        /// <summary>
        /// The forward immediate type.
        /// </summary>
        [EnumMember]
        ForwardImmediate = 0,

        /// <summary>
        /// The forward busy internal type.
        /// </summary>
        [EnumMember]
        ForwardBusyInt = 1,

        /// <summary>
        /// The forward busy external type.
        /// </summary>
        [EnumMember]
        ForwardBusyExt = 2,

        /// <summary>
        /// The forward no answer internal type.
        /// </summary>
        [EnumMember]
        ForwardNoAnsInt = 3,

        /// <summary>
        /// The forward no answer external type.
        /// </summary>
        [EnumMember]
        ForwardNoAnsExt = 4,

        // Names the other parts use.
        [EnumMember]
        Busy = 5,
        [EnumMember]
        NoAnswer = 6,
        [EnumMember]
        NonWorkingBusy = 7,
        [EnumMember]
        NonWorkingNoAnswer = 8,
    }
}
