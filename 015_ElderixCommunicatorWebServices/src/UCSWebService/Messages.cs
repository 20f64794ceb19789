namespace Elderix.Communicator.WebServices.UCSWebService
{
    using System.CodeDom.Compiler;
    using System.Diagnostics;
    using System.Xml.Serialization;
    using System.ServiceModel;
    using System.ComponentModel;
    using Elderix.Communicator.Models;

    [MessageContract(WrapperName = "HotdeskLogout", WrapperNamespace = "http://www.elderix.com/ucs/ws/model", IsWrapped = true)]
    [DebuggerStepThroughAttribute()]
    [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
    [GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class HotdeskLogoutRequestRequest
    {
        [MessageBodyMember(Namespace = "http://www.elderix.com/ucs/ws/model", Order = 0)]
        public LogoutInfo logoutDetails;

        public HotdeskLogoutRequestRequest()
        {
        }

        public HotdeskLogoutRequestRequest(LogoutInfo logoutDetails)
        {
            this.logoutDetails = logoutDetails;
        }
    }

    [MessageContract(WrapperName = "HotdeskLogoutResponse", WrapperNamespace = "http://www.elderix.com/ucs/ws/model", IsWrapped = true)]
    [DebuggerStepThroughAttribute()]
    [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
    [GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class HotdeskLogoutRequestResponse
    {
        [MessageBodyMember(Namespace = "http://www.elderix.com/ucs/ws/model", Order = 0)]
        public ResponseInfo response;

        public HotdeskLogoutRequestResponse()
        {
        }

        public HotdeskLogoutRequestResponse(ResponseInfo response)
        {
            this.response = response;
        }
    }

    [MessageContract(WrapperName = "MakeSipRegistrationClaim", WrapperNamespace = "http://www.elderix.com/ucs/ws/model", IsWrapped = true)]
    [DebuggerStepThroughAttribute()]
    [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
    [GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class MakeSipRegistrationClaimRequest
    {
        [MessageBodyMember(Namespace = "http://www.elderix.com/ucs/ws/model", Order = 0)]
        public SipRegistrationClaim sipRegistrationClaim;

        public MakeSipRegistrationClaimRequest()
        {
        }

        public MakeSipRegistrationClaimRequest(SipRegistrationClaim sipRegistrationClaim)
        {
            this.sipRegistrationClaim = sipRegistrationClaim;
        }
    }

    [MessageContract(WrapperName = "MakeSipRegistrationClaimResponse", WrapperNamespace = "http://www.elderix.com/ucs/ws/model", IsWrapped = true)]
    [DebuggerStepThroughAttribute()]
    [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
    [GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class MakeSipRegistrationClaimResponse
    {
        [MessageBodyMember(Namespace = "http://www.elderix.com/ucs/ws/model", Order = 0)]
        public string guid;

        public MakeSipRegistrationClaimResponse()
        {
        }

        public MakeSipRegistrationClaimResponse(string guid)
        {
            this.guid = guid;
        }
    }

    [MessageContract(WrapperName = "FeatureCode", WrapperNamespace = "http://www.elderix.com/ucs/ws/model", IsWrapped = true)]
    [DebuggerStepThroughAttribute()]
    [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
    [GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class SendFeatureCodeRequest
    {
        [MessageBodyMember(Namespace = "http://www.elderix.com/ucs/ws/model", Order = 0)]
        public FeatureCodeInfo featureCodeDetails;

        public SendFeatureCodeRequest()
        {
        }

        public SendFeatureCodeRequest(FeatureCodeInfo featureCodeDetails)
        {
            this.featureCodeDetails = featureCodeDetails;
        }
    }

    [MessageContract(WrapperName = "FeatureCodeResponse", WrapperNamespace = "http://www.elderix.com/ucs/ws/model", IsWrapped = true)]
    [DebuggerStepThroughAttribute()]
    [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
    [GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class SendFeatureCodeResponse
    {
        [MessageBodyMember(Namespace = "http://www.elderix.com/ucs/ws/model", Order = 0)]
        public FeatureCodeResponseInfo response;

        public SendFeatureCodeResponse()
        {
        }

        public SendFeatureCodeResponse(FeatureCodeResponseInfo response)
        {
            this.response = response;
        }
    }

    [MessageContract(WrapperName = "UpdateDestinationInUse", WrapperNamespace = "http://www.elderix.com/ucs/ws/model", IsWrapped = true)]
    [DebuggerStepThroughAttribute()]
    [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
    [GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class UpdateDestinationInUseRequest
    {
        [MessageBodyMember(Namespace = "http://www.elderix.com/ucs/ws/model", Order = 0)]
        public DestinationInUse destInUse;

        public UpdateDestinationInUseRequest()
        {
        }

        public UpdateDestinationInUseRequest(DestinationInUse destInUse)
        {
            this.destInUse = destInUse;
        }
    }

    [MessageContract(WrapperName = "DestinationInUseResponse", WrapperNamespace = "http://www.elderix.com/ucs/ws/model", IsWrapped = true)]
    [DebuggerStepThroughAttribute()]
    [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
    [GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class UpdateDestinationInUseResponse
    {
        [MessageBodyMember(Namespace = "http://www.elderix.com/ucs/ws/model", Order = 0)]
        public DestInUseResponse response;

        public UpdateDestinationInUseResponse()
        {
        }

        public UpdateDestinationInUseResponse(DestInUseResponse response)
        {
            this.response = response;
        }
    }

    [MessageContract(WrapperName = "UpdatePin", WrapperNamespace = "http://www.elderix.com/ucs/ws/model", IsWrapped = true)]
    [DebuggerStepThroughAttribute()]
    [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
    [GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class UpdatePinRequest
    {
        [MessageBodyMember(Namespace = "http://www.elderix.com/ucs/ws/model", Order = 0)]
        public string pin;

        [MessageBodyMember(Namespace = "http://www.elderix.com/ucs/ws/model", Order = 1)]
        public long destid;

        public UpdatePinRequest()
        {
        }

        public UpdatePinRequest(string pin, long destid)
        {
            this.pin = pin;
            this.destid = destid;
        }
    }

    [MessageContract(WrapperName = "UpdatePinResponse", WrapperNamespace = "http://www.elderix.com/ucs/ws/model", IsWrapped = true)]
    [DebuggerStepThroughAttribute()]
    [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
    [GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class UpdatePinResponse
    {
        [MessageBodyMember(Namespace = "http://www.elderix.com/ucs/ws/model", Order = 0)]
        public changePinResponse response;

        public UpdatePinResponse()
        {
        }

        public UpdatePinResponse(changePinResponse response)
        {
            this.response = response;
        }
    }

    [MessageContract(WrapperName = "UpdateVideoPresence", WrapperNamespace = "http://www.elderix.com/ucs/ws/model", IsWrapped = true)]
    [DebuggerStepThroughAttribute()]
    [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
    [GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class UpdateVideoPresenceRequest
    {
        [MessageBodyMember(Namespace = "http://www.elderix.com/ucs/ws/model", Order = 0)]
        public VideoPresence videoPresence;

        public UpdateVideoPresenceRequest()
        {
        }

        public UpdateVideoPresenceRequest(VideoPresence videoPresence)
        {
            this.videoPresence = videoPresence;
        }
    }

    [MessageContract(WrapperName = "UpdateVideoPresenceResponse", WrapperNamespace = "http://www.elderix.com/ucs/ws/model", IsWrapped = true)]
    [DebuggerStepThroughAttribute()]
    [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
    [GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class UpdateVideoPresenceResponse
    {
        [MessageBodyMember(Namespace = "http://www.elderix.com/ucs/ws/model", Order = 0)]
        public ChangeVideoPresResponse response;

        public UpdateVideoPresenceResponse()
        {
        }

        public UpdateVideoPresenceResponse(ChangeVideoPresResponse response)
        {
            this.response = response;
        }
    }

    [MessageContract(WrapperName = "SetDestinationInUseByMultipleClients", WrapperNamespace = "http://www.elderix.com/ucs/ws/model", IsWrapped = true)]
    [DebuggerStepThroughAttribute()]
    [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
    [GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class SetDestinationInUseByMultipleClientsRequest
    {
        [MessageBodyMember(Namespace = "http://www.elderix.com/ucs/ws/model", Order = 0)]
        public DestinationInUseByMultipleClients destInUse;

        public SetDestinationInUseByMultipleClientsRequest()
        {
        }

        public SetDestinationInUseByMultipleClientsRequest(DestinationInUseByMultipleClients destInUse)
        {
            this.destInUse = destInUse;
        }
    }

    [MessageContract(WrapperName = "SetDestinationIsVideoCapable", WrapperNamespace = "http://www.elderix.com/ucs/ws/model", IsWrapped = true)]
    [DebuggerStepThroughAttribute()]
    [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
    [GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class SetDestinationIsVideoCapableRequest
    {
        [MessageBodyMember(Namespace = "http://www.elderix.com/ucs/ws/model", Order = 0)]
        public DestinationIsVideoCapable destIsVideoCapable;

        public SetDestinationIsVideoCapableRequest()
        {
        }

        public SetDestinationIsVideoCapableRequest(DestinationIsVideoCapable destIsVideoCapable)
        {
            this.destIsVideoCapable = destIsVideoCapable;
        }
    }

    [MessageContract(WrapperName = "SetAccountIsMCAVideoCapable", WrapperNamespace = "http://www.elderix.com/ucs/ws/model", IsWrapped = true)]
    [DebuggerStepThroughAttribute()]
    [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
    [GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class SetAccountIsMCAVideoCapableRequest
    {
        [MessageBodyMember(Namespace = "http://www.elderix.com/ucs/ws/model", Order = 0)]
        public AccountIsMCAVideoCapable acctIsMCAVideoCapable;

        public SetAccountIsMCAVideoCapableRequest()
        {
        }

        public SetAccountIsMCAVideoCapableRequest(AccountIsMCAVideoCapable acctIsMCAVideoCapable)
        {
            this.acctIsMCAVideoCapable = acctIsMCAVideoCapable;
        }
    }

    [MessageContract(WrapperName = "GenericResponse", WrapperNamespace = "http://www.elderix.com/ucs/ws/error", IsWrapped = true)]
    [DebuggerStepThroughAttribute()]
    [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
    [GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class SetAccountIsMCAVideoCapableResponse
    {
        [MessageBodyMember(Namespace = "http://www.elderix.com/ucs/ws/error", Order = 0)]
        public CommonResponse response;

        public SetAccountIsMCAVideoCapableResponse()
        {
        }

        public SetAccountIsMCAVideoCapableResponse(CommonResponse response)
        {
            this.response = response;
        }
    }
}
