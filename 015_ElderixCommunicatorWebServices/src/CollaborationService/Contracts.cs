namespace Elderix.Communicator.WebServices.CollaborationService {
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.34234")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://vendor.example/collab/clientws/model")]
    public partial class AWCCredentials {
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string userID { get; set; }

        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string userName { get; set; }

        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public string password { get; set; }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.34234")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://vendor.example/collab/clientws/model")]
    public partial class AddPartiesInfo {
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.34234")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://vendor.example/collab/clientws/model")]
    public partial class AddPartiesResult {
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.34234")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://vendor.example/collab/clientws/model")]
    public partial class ChangeConferenceInfo {
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.34234")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://vendor.example/collab/clientws/model")]
    public partial class ChangeConferenceResult {
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.34234")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://vendor.example/collab/clientws/model")]
    public partial class CollabResult {
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.34234")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://vendor.example/collab/clientws/model")]
    public partial class CollabSettings {
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.34234")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://vendor.example/collab/clientws/model")]
    public partial class CollabSettingsListResult {
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.34234")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://vendor.example/collab/clientws/model")]
    public partial class CollabSettingsResult {
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.34234")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://vendor.example/collab/clientws/model")]
    public partial class CreateConferenceInfo {
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string conferenceOwnerID { get; set; }

        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string ownerName { get; set; }

        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public string ownerNumber { get; set; }

        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public string topic { get; set; }

        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public bool audioConference { get; set; }

        [System.Xml.Serialization.XmlElementAttribute(Order=5)]
        public bool videoConference { get; set; }

        [System.Xml.Serialization.XmlElementAttribute(Order=6)]
        public bool webConference { get; set; }

        [System.Xml.Serialization.XmlElementAttribute(Order=7)]
        public bool privateVideo { get; set; }

        [System.Xml.Serialization.XmlElementAttribute(Order=8)]
        public bool highPriority { get; set; }

        [System.Xml.Serialization.XmlElementAttribute(Order=9)]
        public string departmentCode { get; set; }

        [System.Xml.Serialization.XmlElementAttribute(Order=10)]
        public string projectCode { get; set; }

        [System.Xml.Serialization.XmlElementAttribute(Order=11)]
        public string callID { get; set; }

        [System.Xml.Serialization.XmlElementAttribute(Order=12)]
        public ConferenceParticipant[] participant { get; set; }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.34234")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://vendor.example/collab/clientws/model")]
    public partial class CreateConferenceResult {
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public int resultCode { get; set; }

        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string conferenceID { get; set; }

        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public string conferenceURL { get; set; }

        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public string dialInNumber { get; set; }

        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public string accessCode { get; set; }

        [System.Xml.Serialization.XmlElementAttribute(Order=5)]
        public string videoURI { get; set; }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.34234")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://vendor.example/collab/clientws/model")]
    public partial class ErrorValue {
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public ErrorCode code { get; set; }

        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string message { get; set; }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.34234")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://vendor.example/collab/clientws/model")]
    public partial class GetUserConfigParametersResult {
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public int resultCode { get; set; }

        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string personalID { get; set; }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.34234")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://vendor.example/collab/clientws/model")]
    public partial class HtmlQueryParam {
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string name { get; set; }

        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string value { get; set; }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.34234")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://vendor.example/collab/clientws/model")]
    public partial class UserConfigInfo {
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string userID { get; set; }

        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string userName { get; set; }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.34234")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://vendor.example/collab/clientws/model")]
    public partial class conferenceData {
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.34234")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://vendor.example/collab/clientws/model")]
    public partial class conferenceServerInfo {
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string hostName { get; set; }

        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public int port { get; set; }

        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public string externalHostName { get; set; }

        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public int externalPort { get; set; }

        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public string serverVersion { get; set; }

        [System.Xml.Serialization.XmlElementAttribute(Order=5)]
        public string clientVersion { get; set; }

        [System.Xml.Serialization.XmlElementAttribute(Order=6)]
        public bool departmentCodeRequired { get; set; }

        [System.Xml.Serialization.XmlElementAttribute(Order=7)]
        public bool projectCodeRequired { get; set; }

        [System.Xml.Serialization.XmlElementAttribute(Order=8)]
        public string[] departmentCode { get; set; }

        [System.Xml.Serialization.XmlElementAttribute(Order=9)]
        public string[] projectCode { get; set; }

        [System.Xml.Serialization.XmlElementAttribute(Order=10)]
        public string[] feature { get; set; }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.233")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://vendor.example/collab/clientws/model")]
    public partial class ConferenceParticipant {
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string participantID { get; set; }

        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string name { get; set; }

        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public string number { get; set; }

        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public string email { get; set; }
    }
}
