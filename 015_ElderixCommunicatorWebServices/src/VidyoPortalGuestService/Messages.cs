namespace Elderix.Communicator.WebServices.VidyoPortalGuestService {
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="logInAsGuest", WrapperNamespace="http://portal.vidyo.com/guest", IsWrapped=true)]
    public partial class logInAsGuestRequest1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://portal.vidyo.com/guest", Order=0)]
        public string roomKey;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://portal.vidyo.com/guest", Order=1)]
        public string guestName;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://portal.vidyo.com/guest", Order=2)]
        public ClientType clientType;

        public logInAsGuestRequest1() {
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="logInAsGuestResponse", WrapperNamespace="http://portal.vidyo.com/guest", IsWrapped=true)]
    public partial class logInAsGuestResponse1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://portal.vidyo.com/guest", Order=0)]
        public int guestID;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://portal.vidyo.com/guest", Order=1)]
        public bool isLocked;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://portal.vidyo.com/guest", Order=2)]
        public bool hasPin;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://portal.vidyo.com/guest", Order=3)]
        public string pak;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://portal.vidyo.com/guest", Order=4)]
        public string vmaddress;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://portal.vidyo.com/guest", Order=5)]
        public string proxyaddress;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://portal.vidyo.com/guest", Order=6)]
        public string loctag;

        public logInAsGuestResponse1() {
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="linkEndpointToGuest", WrapperNamespace="http://portal.vidyo.com/guest", IsWrapped=true)]
    public partial class linkEndpointToGuestRequest1 {
        
        public linkEndpointToGuestRequest1() {
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="linkEndpointToGuestResponse", WrapperNamespace="http://portal.vidyo.com/guest", IsWrapped=true)]
    public partial class linkEndpointToGuestResponse1 {
        
        public linkEndpointToGuestResponse1() {
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="guestJoinConference", WrapperNamespace="http://portal.vidyo.com/guest", IsWrapped=true)]
    public partial class guestJoinConferenceRequest1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://portal.vidyo.com/guest", Order=0)]
        public int guestID;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://portal.vidyo.com/guest", Order=1)]
        public string pin;

        public guestJoinConferenceRequest1() {
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="guestJoinConferenceResponse", WrapperNamespace="http://portal.vidyo.com/guest", IsWrapped=true)]
    public partial class guestJoinConferenceResponse1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://portal.vidyo.com/guest", Order=0)]
        public OK OK;

        public guestJoinConferenceResponse1() {
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="getPortalVersion", WrapperNamespace="http://portal.vidyo.com/guest", IsWrapped=true)]
    public partial class getPortalVersionRequest {
        
        public getPortalVersionRequest() {
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="getPortalVersionResponse", WrapperNamespace="http://portal.vidyo.com/guest", IsWrapped=true)]
    public partial class getPortalVersionResponse1 {
        
        public getPortalVersionResponse1() {
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="getClientVersion", WrapperNamespace="http://portal.vidyo.com/guest", IsWrapped=true)]
    public partial class getClientVersionRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://portal.vidyo.com/guest", Order=0)]
        public ClientType clientType;

        public getClientVersionRequest() {
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="getClientVersionResponse", WrapperNamespace="http://portal.vidyo.com/guest", IsWrapped=true)]
    public partial class getClientVersionResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://portal.vidyo.com/guest", Order=0)]
        public string CurrentTag;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://portal.vidyo.com/guest", Order=1)]
        public string InstallerURI;

        public getClientVersionResponse() {
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="getPortalFeatures", WrapperNamespace="http://portal.vidyo.com/guest", IsWrapped=true)]
    public partial class getPortalFeaturesRequest {
        
        public getPortalFeaturesRequest() {
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="getPortalFeaturesResponse", WrapperNamespace="http://portal.vidyo.com/guest", IsWrapped=true)]
    public partial class getPortalFeaturesResponse {
        
        public getPortalFeaturesResponse() {
        }
    }
}
