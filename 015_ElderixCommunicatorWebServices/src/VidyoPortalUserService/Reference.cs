namespace Elderix.Communicator.WebServices.VidyoPortalUserService {
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://portal.vidyo.com/user/v1_1")]
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.34234")]
    public enum AccessOptionName {
        
        roomURL,
        
        extension,
        
        PIN,
        
        [System.Xml.Serialization.XmlEnumAttribute("dial-in-Number")]
        dialinNumber,
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://portal.vidyo.com/user/v1_1")]
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.34234")]
    public enum ClientType {
        
        W,
        
        M,
        
        V,
        
        R,
        
        L,
        
        S,
        
        U,
        
        T,
        
        X,
        
        I,
        
        A,
        
        P,
        
        N,
        
        O,
        
        Q,
        
        Y,
        
        Z,
        
        B,
        
        C,
        
        D,
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://portal.vidyo.com/user/v1_1")]
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.34234")]
    public enum EntityType {
        
        Member,
        
        Room,
        
        Legacy,
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://portal.vidyo.com/user/v1_1", IncludeInSchema=false)]
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.34234")]
    public enum ItemChoiceType {
        
        entityID,
        
        invite,
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://portal.vidyo.com/user/v1_1", IncludeInSchema=false)]
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.34234")]
    public enum ItemChoiceType1 {
        
        conferenceID,
        
        extension,
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://portal.vidyo.com/user/v1_1", IncludeInSchema=false)]
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.34234")]
    public enum ItemChoiceType2 {
        
        entityID,
        
        invite,
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://portal.vidyo.com/user/v1_1")]
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.34234")]
    public enum Language {
        
        en,
        
        de,
        
        es,
        
        fr,
        
        it,
        
        ja,
        
        ko,
        
        pt,
        
        zh_CN,
        
        fi,
        
        pl,
        
        zh_TW,
        
        th,
        
        ru,
        
        tr,
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://portal.vidyo.com/user/v1_1")]
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.34234")]
    public enum MemberMode {
        
        Available,
        
        Away,
        
        DoNotDisturb,
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://portal.vidyo.com/user/v1_1")]
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.34234")]
    public enum MemberStatus {
        
        Offline,
        
        Online,
        
        Busy,
        
        BusyInOwnRoom,
        
        Ringing,
        
        RingAccepted,
        
        RingRejected,
        
        RingNoAnswer,
        
        Alerting,
        
        AlertCancelled,
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://portal.vidyo.com/user/v1_1")]
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.34234")]
    public enum OK {
        
        OK,
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://portal.vidyo.com/user/v1_1")]
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.34234")]
    public enum RoomStatus {
        
        Empty,
        
        Full,
        
        Occupied,
    }
}
