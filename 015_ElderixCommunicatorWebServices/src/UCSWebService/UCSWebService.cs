namespace Elderix.Communicator.WebServices.UCSWebService {
    using System.Runtime.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="CallLogType", Namespace="http://www.elderix.com/ucs/ws/model")]
    public enum CallLogType : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        UNKNOWN = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        INCOMING = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        OUTGOING = 2,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        MISSED = 3,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        NEW = 4,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="ClientType", Namespace="http://www.elderix.com/ucs/ws/model")]
    public enum ClientType : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Desktop = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        BlackBerry = 1,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="ContactPeeringType", Namespace="http://www.elderix.com/ucs/ws/model")]
    public enum ContactPeeringType : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Native = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        UCS = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        External = 2,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="ContactType", Namespace="http://www.elderix.com/ucs/ws/model")]
    public enum ContactType : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Unspecified = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        PIM = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Personal = 2,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Corporate = 3,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Roamable = 4,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Global = 5,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="CorpContactGroupType", Namespace="http://www.elderix.com/ucs/ws/model")]
    public enum CorpContactGroupType : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        SUBSCRIBER = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        LOGIN_NOTIFY = 1,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="DialType", Namespace="http://www.elderix.com/ucs/ws/model")]
    public enum DialType : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Phone = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        SIP = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        DeskPhone = 2,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        SoftPhone = 3,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        VoiceMail = 4,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="DistanceUnit", Namespace="http://www.elderix.com/ucs/ws/model")]
    public enum DistanceUnit : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        FEET = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        METER = 1,
    }
}
