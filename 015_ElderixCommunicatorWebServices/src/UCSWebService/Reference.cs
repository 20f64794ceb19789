namespace Elderix.Communicator.WebServices.UCSWebService {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="VideoState", Namespace="http://www.elderix.com/ucs/ws/model")]
    public enum VideoState {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Idle,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Busy,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        OffLine,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="VoiceMailType", Namespace="http://www.elderix.com/ucs/ws/model")]
    public enum VoiceMailType {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Unknown,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Embedded,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        NuPoint,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Avst,
    }
}
