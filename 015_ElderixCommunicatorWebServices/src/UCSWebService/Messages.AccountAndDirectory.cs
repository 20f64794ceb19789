namespace Elderix.Communicator.WebServices.UCSWebService
{
    using System.CodeDom.Compiler;
    using System.Diagnostics;
    using System.ServiceModel;
    using System.ComponentModel;
    using Elderix.Communicator.Models;

    [MessageContract(WrapperName = "GetDirectoryContactFile", WrapperNamespace = "http://www.elderix.com/ucs/ws/model", IsWrapped = true)]
    [DebuggerStepThroughAttribute()]
    [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
    [GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class GetDirectoryContactFileRequest
    {
        [MessageBodyMember(Namespace = "http://www.elderix.com/ucs/ws/model", Order = 0)]
        public System.DateTime timeStamp;

        public GetDirectoryContactFileRequest()
        {
        }

        public GetDirectoryContactFileRequest(System.DateTime timeStamp)
        {
            this.timeStamp = timeStamp;
        }
    }

    [MessageContract(WrapperName = "GetDirectoryContactFileResponse", WrapperNamespace = "http://www.elderix.com/ucs/ws/model", IsWrapped = true)]
    [DebuggerStepThroughAttribute()]
    [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
    [GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class GetDirectoryContactFileResponse
    {
        [MessageBodyMember(Namespace = "http://www.elderix.com/ucs/ws/model", Order = 0)]
        public Elderix.Communicator.Models.DirectoryContactFileRes directoryContactFileRes;

        public GetDirectoryContactFileResponse()
        {
        }

        public GetDirectoryContactFileResponse(Elderix.Communicator.Models.DirectoryContactFileRes directoryContactFileRes)
        {
            this.directoryContactFileRes = directoryContactFileRes;
        }
    }

    [MessageContract(WrapperName = "MakeWebCall", WrapperNamespace = "http://www.elderix.com/ucs/ws/model", IsWrapped = true)]
    [DebuggerStepThroughAttribute()]
    [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
    [GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class MakeWebCallRequest
    {
        [MessageBodyMember(Namespace = "http://www.elderix.com/ucs/ws/model", Order = 0)]
        public string callingNumber;

        [MessageBodyMember(Namespace = "http://www.elderix.com/ucs/ws/model", Order = 1)]
        public string calledNumber;

        [MessageBodyMember(Namespace = "http://www.elderix.com/ucs/ws/model", Order = 2)]
        public Elderix.Communicator.Models.nameValuePairsList @params;

        public MakeWebCallRequest()
        {
        }

        public MakeWebCallRequest(string callingNumber, string calledNumber, Elderix.Communicator.Models.nameValuePairsList @params)
        {
            this.callingNumber = callingNumber;
            this.calledNumber = calledNumber;
            this.@params = @params;
        }
    }

    [MessageContract(WrapperName = "MakeWebCallResponse", WrapperNamespace = "http://www.elderix.com/ucs/ws/model", IsWrapped = true)]
    [DebuggerStepThroughAttribute()]
    [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
    [GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class MakeWebCallResponse
    {
        [MessageBodyMember(Namespace = "http://www.elderix.com/ucs/ws/model", Order = 0)]
        public Elderix.Communicator.Models.MakeWebCallResult result;

        public MakeWebCallResponse()
        {
        }

        public MakeWebCallResponse(Elderix.Communicator.Models.MakeWebCallResult result)
        {
            this.result = result;
        }
    }

    [MessageContract(WrapperName = "CreateDefaultAccountStatusesForUCAMobileUser", WrapperNamespace = "http://www.elderix.com/ucs/ws/model", IsWrapped = true)]
    [DebuggerStepThroughAttribute()]
    [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
    [GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class CreateDefaultAccountStatusesForUCAMobileUserRequest
    {
        [MessageBodyMember(Namespace = "http://www.elderix.com/ucs/ws/model", Order = 0)]
        public Elderix.Communicator.Models.nameValuePairsList nameTranslation;

        public CreateDefaultAccountStatusesForUCAMobileUserRequest()
        {
        }

        public CreateDefaultAccountStatusesForUCAMobileUserRequest(Elderix.Communicator.Models.nameValuePairsList nameTranslation)
        {
            this.nameTranslation = nameTranslation;
        }
    }

    [MessageContract(WrapperName = "CreateDefaultAccountStatusesForUCAMobileUserResponse", WrapperNamespace = "http://www.elderix.com/ucs/ws/model", IsWrapped = true)]
    [DebuggerStepThroughAttribute()]
    [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
    [GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class CreateDefaultAccountStatusesForUCAMobileUserResponse
    {
        public CreateDefaultAccountStatusesForUCAMobileUserResponse()
        {
        }
    }

    [MessageContract(WrapperName = "CreateDefaultAccountStatusesForUCAMobileUser_v2", WrapperNamespace = "http://www.elderix.com/ucs/ws/model", IsWrapped = true)]
    [DebuggerStepThroughAttribute()]
    [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
    [GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class CreateDefaultAccountStatusesForUCAMobileUser_v2Request
    {
        [MessageBodyMember(Namespace = "http://www.elderix.com/ucs/ws/model", Order = 0)]
        public string language;

        public CreateDefaultAccountStatusesForUCAMobileUser_v2Request()
        {
        }

        public CreateDefaultAccountStatusesForUCAMobileUser_v2Request(string language)
        {
            this.language = language;
        }
    }

    [MessageContract(WrapperName = "CreateDefaultAccountStatusesForUCAMobileUser_v2Response", WrapperNamespace = "http://www.elderix.com/ucs/ws/model", IsWrapped = true)]
    [DebuggerStepThroughAttribute()]
    [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
    [GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class CreateDefaultAccountStatusesForUCAMobileUserResponse_v2
    {
        public CreateDefaultAccountStatusesForUCAMobileUserResponse_v2()
        {
        }
    }

    [MessageContract(WrapperName = "EditAccountCredential", WrapperNamespace = "http://www.elderix.com/ucs/ws/model", IsWrapped = true)]
    [DebuggerStepThroughAttribute()]
    [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
    [GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class EditAccountCredentialRequest
    {
        [MessageBodyMember(Namespace = "http://www.elderix.com/ucs/ws/model", Order = 0)]
        public Elderix.Communicator.Models.AccountCredential accountCredential;

        public EditAccountCredentialRequest()
        {
        }

        public EditAccountCredentialRequest(Elderix.Communicator.Models.AccountCredential accountCredential)
        {
            this.accountCredential = accountCredential;
        }
    }

    [MessageContract(WrapperName = "EditAccountCredentialResponse", WrapperNamespace = "http://www.elderix.com/ucs/ws/model", IsWrapped = true)]
    [DebuggerStepThroughAttribute()]
    [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
    [GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class EditAccountCredentialResponse
    {
        [MessageBodyMember(Namespace = "http://www.elderix.com/ucs/ws/model", Order = 0)]
        public Elderix.Communicator.Models.AccountCredential accountCredential;

        public EditAccountCredentialResponse()
        {
        }

        public EditAccountCredentialResponse(Elderix.Communicator.Models.AccountCredential accountCredential)
        {
            this.accountCredential = accountCredential;
        }
    }

    [MessageContract(WrapperName = "GetAccountInfo", WrapperNamespace = "http://www.elderix.com/ucs/ws/model", IsWrapped = true)]
    [DebuggerStepThroughAttribute()]
    [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
    [GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class GetAccountInfoRequest
    {
        public GetAccountInfoRequest()
        {
        }
    }

    [MessageContract(WrapperName = "GetAccountInfoResponse", WrapperNamespace = "http://www.elderix.com/ucs/ws/model", IsWrapped = true)]
    [DebuggerStepThroughAttribute()]
    [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
    [GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class GetAccountInfoResponse
    {
        [MessageBodyMember(Namespace = "http://www.elderix.com/ucs/ws/model", Order = 0)]
        public Elderix.Communicator.Models.AccountInfo accountInfo;

        public GetAccountInfoResponse()
        {
        }

        public GetAccountInfoResponse(Elderix.Communicator.Models.AccountInfo accountInfo)
        {
            this.accountInfo = accountInfo;
        }
    }

    [MessageContract(WrapperName = "SetAccountInfo", WrapperNamespace = "http://www.elderix.com/ucs/ws/model", IsWrapped = true)]
    [DebuggerStepThroughAttribute()]
    [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
    [GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class SetAccountInfoRequest
    {
        [MessageBodyMember(Namespace = "http://www.elderix.com/ucs/ws/model", Order = 0)]
        public Elderix.Communicator.Models.AccountInfo accountInfo;

        public SetAccountInfoRequest()
        {
        }

        public SetAccountInfoRequest(Elderix.Communicator.Models.AccountInfo accountInfo)
        {
            this.accountInfo = accountInfo;
        }
    }

    [MessageContract(WrapperName = "SetAccountInfoResponse", WrapperNamespace = "http://www.elderix.com/ucs/ws/model", IsWrapped = true)]
    [DebuggerStepThroughAttribute()]
    [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
    [GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class SetAccountInfoResponse
    {
        [MessageBodyMember(Namespace = "http://www.elderix.com/ucs/ws/model", Order = 0)]
        public Elderix.Communicator.Models.AccountInfo accountInfo;

        public SetAccountInfoResponse()
        {
        }

        public SetAccountInfoResponse(Elderix.Communicator.Models.AccountInfo accountInfo)
        {
            this.accountInfo = accountInfo;
        }
    }

    [MessageContract(WrapperName = "SetAccountPicture", WrapperNamespace = "http://www.elderix.com/ucs/ws/model", IsWrapped = true)]
    [DebuggerStepThroughAttribute()]
    [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
    [GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class SetAccountPictureRequest
    {
        [MessageBodyMember(Namespace = "http://www.elderix.com/ucs/ws/model", Order = 0)]
        public Elderix.Communicator.Models.AccountPicture accountPicture;

        public SetAccountPictureRequest()
        {
        }

        public SetAccountPictureRequest(Elderix.Communicator.Models.AccountPicture accountPicture)
        {
            this.accountPicture = accountPicture;
        }
    }

    [MessageContract(WrapperName = "SetAccountPictureResponse", WrapperNamespace = "http://www.elderix.com/ucs/ws/model", IsWrapped = true)]
    [DebuggerStepThroughAttribute()]
    [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
    [GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class SetAccountPictureResponse
    {
        [MessageBodyMember(Namespace = "http://www.elderix.com/ucs/ws/model", Order = 0)]
        public string pictureUrl;

        public SetAccountPictureResponse()
        {
        }

        public SetAccountPictureResponse(string pictureUrl)
        {
            this.pictureUrl = pictureUrl;
        }
    }

    [MessageContract(WrapperName = "SetActiveLocation", WrapperNamespace = "http://www.elderix.com/ucs/ws/model", IsWrapped = true)]
    [DebuggerStepThroughAttribute()]
    [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
    [GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class SetActiveLocationRequest
    {
        [MessageBodyMember(Namespace = "http://www.elderix.com/ucs/ws/model", Order = 0)]
        public string location;

        public SetActiveLocationRequest()
        {
        }

        public SetActiveLocationRequest(string location)
        {
            this.location = location;
        }
    }

    [MessageContract(WrapperName = "SetActiveLocationResponse", WrapperNamespace = "http://www.elderix.com/ucs/ws/model", IsWrapped = true)]
    [DebuggerStepThroughAttribute()]
    [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
    [GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class SetActiveLocationResponse
    {
        [MessageBodyMember(Namespace = "http://www.elderix.com/ucs/ws/model", Order = 0)]
        public string location;

        public SetActiveLocationResponse()
        {
        }

        public SetActiveLocationResponse(string location)
        {
            this.location = location;
        }
    }

    [MessageContract(WrapperName = "SetNATMode", WrapperNamespace = "http://www.elderix.com/ucs/ws/model", IsWrapped = true)]
    [DebuggerStepThroughAttribute()]
    [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
    [GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class SetNATModeRequest
    {
        [MessageBodyMember(Namespace = "http://www.elderix.com/ucs/ws/model", Order = 0)]
        public PbxNATType mode;

        [MessageBodyMember(Namespace = "http://www.elderix.com/ucs/ws/model", Order = 1)]
        public string alias_id;

        public SetNATModeRequest()
        {
        }

        public SetNATModeRequest(PbxNATType mode, string alias_id)
        {
            this.mode = mode;
            this.alias_id = alias_id;
        }
    }

    [MessageContract(WrapperName = "SetNATModeResponse", WrapperNamespace = "http://www.elderix.com/ucs/ws/model", IsWrapped = true)]
    [DebuggerStepThroughAttribute()]
    [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
    [GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class SetNATModeResponse
    {
        [MessageBodyMember(Namespace = "http://www.elderix.com/ucs/ws/model", Order = 0)]
        public PbxNATType mode;

        public SetNATModeResponse()
        {
        }

        public SetNATModeResponse(PbxNATType mode)
        {
            this.mode = mode;
        }
    }

    [MessageContract(WrapperName = "GetDialDigitRegex", WrapperNamespace = "http://www.elderix.com/ucs/ws/model", IsWrapped = true)]
    [DebuggerStepThroughAttribute()]
    [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
    [GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class GetDialDigitRegexRequest
    {
        [MessageBodyMember(Namespace = "http://www.elderix.com/ucs/ws/model", Order = 0)]
        public RegexType regexType;

        public GetDialDigitRegexRequest()
        {
        }

        public GetDialDigitRegexRequest(RegexType regexType)
        {
            this.regexType = regexType;
        }
    }

    [MessageContract(WrapperName = "GetDialDigitRegexResponse", WrapperNamespace = "http://www.elderix.com/ucs/ws/model", IsWrapped = true)]
    [DebuggerStepThroughAttribute()]
    [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
    [GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class GetDialDigitRegexResponse
    {
        [MessageBodyMember(Namespace = "http://www.elderix.com/ucs/ws/model", Order = 0)]
        public Elderix.Communicator.Models.Regexs regexs;

        public GetDialDigitRegexResponse()
        {
        }

        public GetDialDigitRegexResponse(Elderix.Communicator.Models.Regexs regexs)
        {
            this.regexs = regexs;
        }
    }

    [MessageContract(WrapperName = "GetPeerDialPrefixFromPeerContactId", WrapperNamespace = "http://www.elderix.com/ucs/ws/model", IsWrapped = true)]
    [DebuggerStepThroughAttribute()]
    [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
    [GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class GetPeerDialPrefixFromPeerContactIdRequest
    {
        [MessageBodyMember(Namespace = "http://www.elderix.com/ucs/ws/model", Order = 0)]
        public string contactId;

        public GetPeerDialPrefixFromPeerContactIdRequest()
        {
        }

        public GetPeerDialPrefixFromPeerContactIdRequest(string contactId)
        {
            this.contactId = contactId;
        }
    }

    [MessageContract(WrapperName = "GetPeerDialPrefixFromPeerContactIdResponse", WrapperNamespace = "http://www.elderix.com/ucs/ws/model", IsWrapped = true)]
    [DebuggerStepThroughAttribute()]
    [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
    [GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class GetPeerDialPrefixFromPeerContactIdResponse
    {
        [MessageBodyMember(Namespace = "http://www.elderix.com/ucs/ws/model", Order = 0)]
        public string peerDialPrefix;

        public GetPeerDialPrefixFromPeerContactIdResponse()
        {
        }

        public GetPeerDialPrefixFromPeerContactIdResponse(string peerDialPrefix)
        {
            this.peerDialPrefix = peerDialPrefix;
        }
    }

    [MessageContract(WrapperName = "GetEnterprisePeerDialPrefixs", WrapperNamespace = "http://www.elderix.com/ucs/ws/model", IsWrapped = true)]
    [DebuggerStepThroughAttribute()]
    [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
    [GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class GetEnterprisePeerDialPrefixsRequest
    {
        public GetEnterprisePeerDialPrefixsRequest()
        {
        }
    }

    [MessageContract(WrapperName = "GetEnterprisePeerDialPrefixsResponse", WrapperNamespace = "http://www.elderix.com/ucs/ws/model", IsWrapped = true)]
    [DebuggerStepThroughAttribute()]
    [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
    [GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class GetEnterprisePeerDialPrefixsResponse
    {
        [MessageBodyMember(Namespace = "http://www.elderix.com/ucs/ws/model", Order = 0)]
        public Elderix.Communicator.Models.contactNVPairsList peerServerIDDialPrefixs;

        public GetEnterprisePeerDialPrefixsResponse()
        {
        }

        public GetEnterprisePeerDialPrefixsResponse(Elderix.Communicator.Models.contactNVPairsList peerServerIDDialPrefixs)
        {
            this.peerServerIDDialPrefixs = peerServerIDDialPrefixs;
        }
    }

    [MessageContract(WrapperName = "GetDirectoryContacts", WrapperNamespace = "http://www.elderix.com/ucs/ws/model", IsWrapped = true)]
    [DebuggerStepThroughAttribute()]
    [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
    [GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class GetDirectoryContactsRequest
    {
        [MessageBodyMember(Namespace = "http://www.elderix.com/ucs/ws/model", Order = 0)]
        public Elderix.Communicator.Models.ContactIds contactIds;

        public GetDirectoryContactsRequest()
        {
        }

        public GetDirectoryContactsRequest(Elderix.Communicator.Models.ContactIds contactIds)
        {
            this.contactIds = contactIds;
        }
    }

    [MessageContract(WrapperName = "GetDirectoryContactsResponse", WrapperNamespace = "http://www.elderix.com/ucs/ws/model", IsWrapped = true)]
    [DebuggerStepThroughAttribute()]
    [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
    [GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class GetDirectoryContactsResponse
    {
        [MessageBodyMember(Namespace = "http://www.elderix.com/ucs/ws/model", Order = 0)]
        public Elderix.Communicator.Models.Contacts contacts;

        public GetDirectoryContactsResponse()
        {
        }

        public GetDirectoryContactsResponse(Elderix.Communicator.Models.Contacts contacts)
        {
            this.contacts = contacts;
        }
    }

    [MessageContract(WrapperName = "SynchronizeDirectoryContacts", WrapperNamespace = "http://www.elderix.com/ucs/ws/model", IsWrapped = true)]
    [DebuggerStepThroughAttribute()]
    [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
    [GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class SynchronizeDirectoryContactsRequest
    {
        [MessageBodyMember(Namespace = "http://www.elderix.com/ucs/ws/model", Order = 0)]
        public System.DateTime timeStamp;

        public SynchronizeDirectoryContactsRequest()
        {
        }

        public SynchronizeDirectoryContactsRequest(System.DateTime timeStamp)
        {
            this.timeStamp = timeStamp;
        }
    }

    [MessageContract(WrapperName = "SynchronizeDirectoryContactsResponse", WrapperNamespace = "http://www.elderix.com/ucs/ws/model", IsWrapped = true)]
    [DebuggerStepThroughAttribute()]
    [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
    [GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class SynchronizeDirectoryContactsResponse
    {
        [MessageBodyMember(Namespace = "http://www.elderix.com/ucs/ws/model", Order = 0)]
        public Elderix.Communicator.Models.ContactSync contactSync;

        public SynchronizeDirectoryContactsResponse()
        {
        }

        public SynchronizeDirectoryContactsResponse(Elderix.Communicator.Models.ContactSync contactSync)
        {
            this.contactSync = contactSync;
        }
    }

    [MessageContract(WrapperName = "AddDestination", WrapperNamespace = "http://www.elderix.com/ucs/ws/model", IsWrapped = true)]
    [DebuggerStepThroughAttribute()]
    [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
    [GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class AddDestinationRequest
    {
        [MessageBodyMember(Namespace = "http://www.elderix.com/ucs/ws/model", Order = 0)]
        public Elderix.Communicator.Models.Destination destination;

        public AddDestinationRequest()
        {
        }

        public AddDestinationRequest(Elderix.Communicator.Models.Destination destination)
        {
            this.destination = destination;
        }
    }

    [MessageContract(WrapperName = "AddDestinationResponse", WrapperNamespace = "http://www.elderix.com/ucs/ws/model", IsWrapped = true)]
    [DebuggerStepThroughAttribute()]
    [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
    [GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class AddDestinationResponse
    {
        [MessageBodyMember(Namespace = "http://www.elderix.com/ucs/ws/model", Order = 0)]
        public Elderix.Communicator.Models.Destination destination;

        public AddDestinationResponse()
        {
        }

        public AddDestinationResponse(Elderix.Communicator.Models.Destination destination)
        {
            this.destination = destination;
        }
    }

    [MessageContract(WrapperName = "GetDestination", WrapperNamespace = "http://www.elderix.com/ucs/ws/model", IsWrapped = true)]
    [DebuggerStepThroughAttribute()]
    [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
    [GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class GetDestinationRequest
    {
        [MessageBodyMember(Namespace = "http://www.elderix.com/ucs/ws/model", Order = 0)]
        public long destinationId;

        public GetDestinationRequest()
        {
        }

        public GetDestinationRequest(long destinationId)
        {
            this.destinationId = destinationId;
        }
    }

    [MessageContract(WrapperName = "GetDestinationResponse", WrapperNamespace = "http://www.elderix.com/ucs/ws/model", IsWrapped = true)]
    [DebuggerStepThroughAttribute()]
    [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
    [GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class GetDestinationResponse
    {
        [MessageBodyMember(Namespace = "http://www.elderix.com/ucs/ws/model", Order = 0)]
        public Elderix.Communicator.Models.Destination destination;

        public GetDestinationResponse()
        {
        }

        public GetDestinationResponse(Elderix.Communicator.Models.Destination destination)
        {
            this.destination = destination;
        }
    }

    [MessageContract(WrapperName = "EditDestination", WrapperNamespace = "http://www.elderix.com/ucs/ws/model", IsWrapped = true)]
    [DebuggerStepThroughAttribute()]
    [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
    [GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class EditDestinationRequest
    {
        [MessageBodyMember(Namespace = "http://www.elderix.com/ucs/ws/model", Order = 0)]
        public Elderix.Communicator.Models.Destination destination;

        public EditDestinationRequest()
        {
        }

        public EditDestinationRequest(Elderix.Communicator.Models.Destination destination)
        {
            this.destination = destination;
        }
    }

    [MessageContract(WrapperName = "EditDestinationResponse", WrapperNamespace = "http://www.elderix.com/ucs/ws/model", IsWrapped = true)]
    [DebuggerStepThroughAttribute()]
    [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
    [GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class EditDestinationResponse
    {
        [MessageBodyMember(Namespace = "http://www.elderix.com/ucs/ws/model", Order = 0)]
        public Elderix.Communicator.Models.Destination destination;

        public EditDestinationResponse()
        {
        }

        public EditDestinationResponse(Elderix.Communicator.Models.Destination destination)
        {
            this.destination = destination;
        }
    }

    [MessageContract(WrapperName = "RemoveDestination", WrapperNamespace = "http://www.elderix.com/ucs/ws/model", IsWrapped = true)]
    [DebuggerStepThroughAttribute()]
    [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
    [GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class RemoveDestinationRequest
    {
        [MessageBodyMember(Namespace = "http://www.elderix.com/ucs/ws/model", Order = 0)]
        public long destinationId;

        public RemoveDestinationRequest()
        {
        }

        public RemoveDestinationRequest(long destinationId)
        {
            this.destinationId = destinationId;
        }
    }

    [MessageContract(WrapperName = "RemoveDestinationResponse", WrapperNamespace = "http://www.elderix.com/ucs/ws/model", IsWrapped = true)]
    [DebuggerStepThroughAttribute()]
    [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
    [GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class RemoveDestinationResponse
    {
        public RemoveDestinationResponse()
        {
        }
    }

    [MessageContract(WrapperName = "GetDestinations", WrapperNamespace = "http://www.elderix.com/ucs/ws/model", IsWrapped = true)]
    [DebuggerStepThroughAttribute()]
    [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
    [GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class GetDestinationsRequest
    {
        public GetDestinationsRequest()
        {
        }
    }

    [MessageContract(WrapperName = "GetDestinationsResponse", WrapperNamespace = "http://www.elderix.com/ucs/ws/model", IsWrapped = true)]
    [DebuggerStepThroughAttribute()]
    [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
    [GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class GetDestinationsResponse
    {
        [MessageBodyMember(Namespace = "http://www.elderix.com/ucs/ws/model", Order = 0)]
        public Elderix.Communicator.Models.Destinations destinations;

        public GetDestinationsResponse()
        {
        }

        public GetDestinationsResponse(Elderix.Communicator.Models.Destinations destinations)
        {
            this.destinations = destinations;
        }
    }

    [MessageContract(WrapperName = "GetFeatures", WrapperNamespace = "http://www.elderix.com/ucs/ws/model", IsWrapped = true)]
    [DebuggerStepThroughAttribute()]
    [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
    [GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class GetFeaturesRequest
    {
        public GetFeaturesRequest()
        {
        }
    }

    [MessageContract(WrapperName = "GetFeaturesResponse", WrapperNamespace = "http://www.elderix.com/ucs/ws/model", IsWrapped = true)]
    [DebuggerStepThroughAttribute()]
    [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
    [GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class GetFeaturesResponse
    {
        [MessageBodyMember(Namespace = "http://www.elderix.com/ucs/ws/model", Order = 0)]
        public Elderix.Communicator.Models.Features features;

        public GetFeaturesResponse()
        {
        }

        public GetFeaturesResponse(Elderix.Communicator.Models.Features features)
        {
            this.features = features;
        }
    }

    [MessageContract(WrapperName = "GetFeatures_v2", WrapperNamespace = "http://www.elderix.com/ucs/ws/model", IsWrapped = true)]
    [DebuggerStepThroughAttribute()]
    [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
    [GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class GetFeatures_v2Request
    {
        public GetFeatures_v2Request()
        {
        }
    }

    [MessageContract(WrapperName = "GetFeatures_v2Response", WrapperNamespace = "http://www.elderix.com/ucs/ws/model", IsWrapped = true)]
    [DebuggerStepThroughAttribute()]
    [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
    [GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class GetFeatures_v2Response
    {
        [MessageBodyMember(Namespace = "http://www.elderix.com/ucs/ws/model", Order = 0)]
        public Elderix.Communicator.Models.Features_v2 features;

        public GetFeatures_v2Response()
        {
        }

        public GetFeatures_v2Response(Elderix.Communicator.Models.Features_v2 features)
        {
            this.features = features;
        }
    }

    [MessageContract(WrapperName = "AddStatus", WrapperNamespace = "http://www.elderix.com/ucs/ws/model", IsWrapped = true)]
    [DebuggerStepThroughAttribute()]
    [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
    [GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class AddStatusRequest
    {
        [MessageBodyMember(Namespace = "http://www.elderix.com/ucs/ws/model", Order = 0)]
        public Elderix.Communicator.Models.Status status;

        public AddStatusRequest()
        {
        }

        public AddStatusRequest(Elderix.Communicator.Models.Status status)
        {
            this.status = status;
        }
    }

    [MessageContract(WrapperName = "AddStatusResponse", WrapperNamespace = "http://www.elderix.com/ucs/ws/model", IsWrapped = true)]
    [DebuggerStepThroughAttribute()]
    [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
    [GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class AddStatusResponse
    {
        [MessageBodyMember(Namespace = "http://www.elderix.com/ucs/ws/model", Order = 0)]
        public Elderix.Communicator.Models.Status status;

        public AddStatusResponse()
        {
        }

        public AddStatusResponse(Elderix.Communicator.Models.Status status)
        {
            this.status = status;
        }
    }

    [MessageContract(WrapperName = "GetStatus", WrapperNamespace = "http://www.elderix.com/ucs/ws/model", IsWrapped = true)]
    [DebuggerStepThroughAttribute()]
    [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
    [GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class GetStatusRequest
    {
        [MessageBodyMember(Namespace = "http://www.elderix.com/ucs/ws/model", Order = 0)]
        public long statusId;

        public GetStatusRequest()
        {
        }

        public GetStatusRequest(long statusId)
        {
            this.statusId = statusId;
        }
    }

    [MessageContract(WrapperName = "GetStatusResponse", WrapperNamespace = "http://www.elderix.com/ucs/ws/model", IsWrapped = true)]
    [DebuggerStepThroughAttribute()]
    [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
    [GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class GetStatusResponse
    {
        [MessageBodyMember(Namespace = "http://www.elderix.com/ucs/ws/model", Order = 0)]
        public Elderix.Communicator.Models.Status status;

        public GetStatusResponse()
        {
        }

        public GetStatusResponse(Elderix.Communicator.Models.Status status)
        {
            this.status = status;
        }
    }

    [MessageContract(WrapperName = "EditStatus", WrapperNamespace = "http://www.elderix.com/ucs/ws/model", IsWrapped = true)]
    [DebuggerStepThroughAttribute()]
    [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
    [GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class EditStatusRequest
    {
        [MessageBodyMember(Namespace = "http://www.elderix.com/ucs/ws/model", Order = 0)]
        public Elderix.Communicator.Models.Status status;

        public EditStatusRequest()
        {
        }

        public EditStatusRequest(Elderix.Communicator.Models.Status status)
        {
            this.status = status;
        }
    }

    [MessageContract(WrapperName = "EditStatusResponse", WrapperNamespace = "http://www.elderix.com/ucs/ws/model", IsWrapped = true)]
    [DebuggerStepThroughAttribute()]
    [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
    [GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class EditStatusResponse
    {
        [MessageBodyMember(Namespace = "http://www.elderix.com/ucs/ws/model", Order = 0)]
        public Elderix.Communicator.Models.Status status;

        public EditStatusResponse()
        {
        }

        public EditStatusResponse(Elderix.Communicator.Models.Status status)
        {
            this.status = status;
        }
    }

    [MessageContract(WrapperName = "RemoveStatus", WrapperNamespace = "http://www.elderix.com/ucs/ws/model", IsWrapped = true)]
    [DebuggerStepThroughAttribute()]
    [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
    [GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class RemoveStatusRequest
    {
        [MessageBodyMember(Namespace = "http://www.elderix.com/ucs/ws/model", Order = 0)]
        public long statusId;

        public RemoveStatusRequest()
        {
        }

        public RemoveStatusRequest(long statusId)
        {
            this.statusId = statusId;
        }
    }

    [MessageContract(WrapperName = "RemoveStatusResponse", WrapperNamespace = "http://www.elderix.com/ucs/ws/model", IsWrapped = true)]
    [DebuggerStepThroughAttribute()]
    [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
    [GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class RemoveStatusResponse
    {
        public RemoveStatusResponse()
        {
        }
    }

    [MessageContract(WrapperName = "GetStatuses", WrapperNamespace = "http://www.elderix.com/ucs/ws/model", IsWrapped = true)]
    [DebuggerStepThroughAttribute()]
    [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
    [GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class GetStatusesRequest
    {
        [MessageBodyMember(Namespace = "http://www.elderix.com/ucs/ws/model", Order = 0)]
        public string accountId;

        public GetStatusesRequest()
        {
        }

        public GetStatusesRequest(string accountId)
        {
            this.accountId = accountId;
        }
    }

    [MessageContract(WrapperName = "GetStatusesResponse", WrapperNamespace = "http://www.elderix.com/ucs/ws/model", IsWrapped = true)]
    [DebuggerStepThroughAttribute()]
    [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
    [GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class GetStatusesResponse
    {
        [MessageBodyMember(Namespace = "http://www.elderix.com/ucs/ws/model", Order = 0)]
        public Elderix.Communicator.Models.Statuses statuses;

        public GetStatusesResponse()
        {
        }

        public GetStatusesResponse(Elderix.Communicator.Models.Statuses statuses)
        {
            this.statuses = statuses;
        }
    }

    [MessageContract(WrapperName = "GetStatusSnapShot", WrapperNamespace = "http://www.elderix.com/ucs/ws/model", IsWrapped = true)]
    [DebuggerStepThroughAttribute()]
    [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
    [GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class GetStatusSnapShotRequest
    {
        [MessageBodyMember(Namespace = "http://www.elderix.com/ucs/ws/model", Order = 0)]
        public string accountId;

        public GetStatusSnapShotRequest()
        {
        }

        public GetStatusSnapShotRequest(string accountId)
        {
            this.accountId = accountId;
        }
    }

    [MessageContract(WrapperName = "GetStatusSnapShotResponse", WrapperNamespace = "http://www.elderix.com/ucs/ws/model", IsWrapped = true)]
    [DebuggerStepThroughAttribute()]
    [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
    [GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class GetStatusSnapShotResponse
    {
        [MessageBodyMember(Namespace = "http://www.elderix.com/ucs/ws/model", Order = 0)]
        public Elderix.Communicator.Models.StatusSnapShot status;

        public GetStatusSnapShotResponse()
        {
        }

        public GetStatusSnapShotResponse(Elderix.Communicator.Models.StatusSnapShot status)
        {
            this.status = status;
        }
    }

    [MessageContract(WrapperName = "GetCurrentStatus", WrapperNamespace = "http://www.elderix.com/ucs/ws/model", IsWrapped = true)]
    [DebuggerStepThroughAttribute()]
    [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
    [GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class GetCurrentStatusRequest
    {
        [MessageBodyMember(Namespace = "http://www.elderix.com/ucs/ws/model", Order = 0)]
        public string accountId;

        public GetCurrentStatusRequest()
        {
        }

        public GetCurrentStatusRequest(string accountId)
        {
            this.accountId = accountId;
        }
    }

    [MessageContract(WrapperName = "GetCurrentStatusResponse", WrapperNamespace = "http://www.elderix.com/ucs/ws/model", IsWrapped = true)]
    [DebuggerStepThroughAttribute()]
    [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
    [GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class GetCurrentStatusResponse
    {
        [MessageBodyMember(Namespace = "http://www.elderix.com/ucs/ws/model", Order = 0)]
        public Elderix.Communicator.Models.UserStatus status;

        public GetCurrentStatusResponse()
        {
        }

        public GetCurrentStatusResponse(Elderix.Communicator.Models.UserStatus status)
        {
            this.status = status;
        }
    }

    [MessageContract(WrapperName = "SetCurrentStatus", WrapperNamespace = "http://www.elderix.com/ucs/ws/model", IsWrapped = true)]
    [DebuggerStepThroughAttribute()]
    [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
    [GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class SetCurrentStatusRequest
    {
        [MessageBodyMember(Namespace = "http://www.elderix.com/ucs/ws/model", Order = 0)]
        public Elderix.Communicator.Models.UserStatus status;

        [MessageBodyMember(Namespace = "http://www.elderix.com/ucs/ws/model", Order = 1)]
        public string accountId;

        public SetCurrentStatusRequest()
        {
        }

        public SetCurrentStatusRequest(Elderix.Communicator.Models.UserStatus status, string accountId)
        {
            this.status = status;
            this.accountId = accountId;
        }
    }

    [MessageContract(WrapperName = "SetCurrentStatusResponse", WrapperNamespace = "http://www.elderix.com/ucs/ws/model", IsWrapped = true)]
    [DebuggerStepThroughAttribute()]
    [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
    [GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class SetCurrentStatusResponse
    {
        public SetCurrentStatusResponse()
        {
        }
    }

    [MessageContract(WrapperName = "SetCurrentStatusId", WrapperNamespace = "http://www.elderix.com/ucs/ws/model", IsWrapped = true)]
    [DebuggerStepThroughAttribute()]
    [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
    [GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class SetCurrentStatusIdRequest
    {
        [MessageBodyMember(Namespace = "http://www.elderix.com/ucs/ws/model", Order = 0)]
        public long statusId;

        [MessageBodyMember(Namespace = "http://www.elderix.com/ucs/ws/model", Order = 1)]
        public string accountId;

        public SetCurrentStatusIdRequest()
        {
        }

        public SetCurrentStatusIdRequest(long statusId, string accountId)
        {
            this.statusId = statusId;
            this.accountId = accountId;
        }
    }

    [MessageContract(WrapperName = "SetCurrentStatusIdResponse", WrapperNamespace = "http://www.elderix.com/ucs/ws/model", IsWrapped = true)]
    [DebuggerStepThroughAttribute()]
    [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
    [GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class SetCurrentStatusIdResponse
    {
        public SetCurrentStatusIdResponse()
        {
        }
    }

    [MessageContract(WrapperName = "SetCurrentStatusIMStatus", WrapperNamespace = "http://www.elderix.com/ucs/ws/model", IsWrapped = true)]
    [DebuggerStepThroughAttribute()]
    [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
    [GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class SetCurrentStatusIMStatusRequest
    {
        [MessageBodyMember(Namespace = "http://www.elderix.com/ucs/ws/model", Order = 0)]
        public Elderix.Communicator.Models.IMStatuses imStatus;

        [MessageBodyMember(Namespace = "http://www.elderix.com/ucs/ws/model", Order = 1)]
        public string accountId;

        public SetCurrentStatusIMStatusRequest()
        {
        }

        public SetCurrentStatusIMStatusRequest(Elderix.Communicator.Models.IMStatuses imStatus, string accountId)
        {
            this.imStatus = imStatus;
            this.accountId = accountId;
        }
    }

    [MessageContract(WrapperName = "SetCurrentStatusIMStatusResponse", WrapperNamespace = "http://www.elderix.com/ucs/ws/model", IsWrapped = true)]
    [DebuggerStepThroughAttribute()]
    [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
    [GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class SetCurrentStatusIMStatusResponse
    {
        public SetCurrentStatusIMStatusResponse()
        {
        }
    }

    [MessageContract(WrapperName = "SetCurrentStatusIMInlineText", WrapperNamespace = "http://www.elderix.com/ucs/ws/model", IsWrapped = true)]
    [DebuggerStepThroughAttribute()]
    [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
    [GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class SetCurrentStatusIMInlineTextRequest
    {
        [MessageBodyMember(Namespace = "http://www.elderix.com/ucs/ws/model", Order = 0)]
        public string imInlineText;

        [MessageBodyMember(Namespace = "http://www.elderix.com/ucs/ws/model", Order = 1)]
        public string accountId;

        public SetCurrentStatusIMInlineTextRequest()
        {
        }

        public SetCurrentStatusIMInlineTextRequest(string imInlineText, string accountId)
        {
            this.imInlineText = imInlineText;
            this.accountId = accountId;
        }
    }

    [MessageContract(WrapperName = "SetCurrentStatusIMInlineTextResponse", WrapperNamespace = "http://www.elderix.com/ucs/ws/model", IsWrapped = true)]
    [DebuggerStepThroughAttribute()]
    [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
    [GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class SetCurrentStatusIMInlineTextResponse
    {
        public SetCurrentStatusIMInlineTextResponse()
        {
        }
    }

    [MessageContract(WrapperName = "SetCurrentStatusCalendarAdvisory", WrapperNamespace = "http://www.elderix.com/ucs/ws/model", IsWrapped = true)]
    [DebuggerStepThroughAttribute()]
    [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
    [GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class SetCurrentStatusCalendarAdvisoryRequest
    {
        [MessageBodyMember(Namespace = "http://www.elderix.com/ucs/ws/model", Order = 0)]
        public string calendarAdvisory;

        [MessageBodyMember(Namespace = "http://www.elderix.com/ucs/ws/model", Order = 1)]
        public string accountId;

        public SetCurrentStatusCalendarAdvisoryRequest()
        {
        }

        public SetCurrentStatusCalendarAdvisoryRequest(string calendarAdvisory, string accountId)
        {
            this.calendarAdvisory = calendarAdvisory;
            this.accountId = accountId;
        }
    }

    [MessageContract(WrapperName = "SetCurrentStatusCalendarAdvisoryResponse", WrapperNamespace = "http://www.elderix.com/ucs/ws/model", IsWrapped = true)]
    [DebuggerStepThroughAttribute()]
    [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
    [GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class SetCurrentStatusCalendarAdvisoryResponse
    {
        public SetCurrentStatusCalendarAdvisoryResponse()
        {
        }
    }

    [MessageContract(WrapperName = "UploadFile", WrapperNamespace = "http://www.elderix.com/ucs/ws/model", IsWrapped = true)]
    [DebuggerStepThroughAttribute()]
    [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
    [GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class UploadFileRequest
    {
        [MessageBodyMember(Namespace = "http://www.elderix.com/ucs/ws/model", Order = 0)]
        public Elderix.Communicator.Models.FileData fileData;

        public UploadFileRequest()
        {
        }

        public UploadFileRequest(Elderix.Communicator.Models.FileData fileData)
        {
            this.fileData = fileData;
        }
    }

    [MessageContract(WrapperName = "UploadFileResponse", WrapperNamespace = "http://www.elderix.com/ucs/ws/model", IsWrapped = true)]
    [DebuggerStepThroughAttribute()]
    [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
    [GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class UploadFileResponse
    {
        [MessageBodyMember(Namespace = "http://www.elderix.com/ucs/ws/model", Order = 0)]
        public Elderix.Communicator.Models.FileDataResponse fileDataResponse;

        public UploadFileResponse()
        {
        }

        public UploadFileResponse(Elderix.Communicator.Models.FileDataResponse fileDataResponse)
        {
            this.fileDataResponse = fileDataResponse;
        }
    }

    [MessageContract(WrapperName = "GetVersion", WrapperNamespace = "http://www.elderix.com/ucs/ws/model", IsWrapped = true)]
    [DebuggerStepThroughAttribute()]
    [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
    [GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class GetVersionRequest
    {
        [MessageBodyMember(Namespace = "http://www.elderix.com/ucs/ws/model", Order = 0)]
        public ClientType clientType;

        public GetVersionRequest()
        {
        }

        public GetVersionRequest(ClientType clientType)
        {
            this.clientType = clientType;
        }
    }

    [MessageContract(WrapperName = "GetVersionResponse", WrapperNamespace = "http://www.elderix.com/ucs/ws/model", IsWrapped = true)]
    [DebuggerStepThroughAttribute()]
    [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
    [GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class GetVersionResponse
    {
        [MessageBodyMember(Namespace = "http://www.elderix.com/ucs/ws/model", Order = 0)]
        public System.Version version;

        public GetVersionResponse()
        {
        }

        public GetVersionResponse(System.Version version)
        {
            this.version = version;
        }
    }

    [MessageContract(WrapperName = "GetAccountCodes", WrapperNamespace = "http://www.elderix.com/ucs/ws/model", IsWrapped = true)]
    [DebuggerStepThroughAttribute()]
    [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
    [GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class GetAccountCodesRequest
    {
        public GetAccountCodesRequest()
        {
        }
    }

    [MessageContract(WrapperName = "GetAccountCodesResponse", WrapperNamespace = "http://www.elderix.com/ucs/ws/model", IsWrapped = true)]
    [DebuggerStepThroughAttribute()]
    [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
    [GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class GetAccountCodesResponse
    {
        [MessageBodyMember(Namespace = "http://www.elderix.com/ucs/ws/model", Order = 0)]
        public Elderix.Communicator.Models.AccountCodes accountCodes;

        public GetAccountCodesResponse()
        {
        }

        public GetAccountCodesResponse(Elderix.Communicator.Models.AccountCodes accountCodes)
        {
            this.accountCodes = accountCodes;
        }
    }

    [MessageContract(WrapperName = "GetBusyReasons", WrapperNamespace = "http://www.elderix.com/ucs/ws/model", IsWrapped = true)]
    [DebuggerStepThroughAttribute()]
    [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
    [GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class GetBusyReasonsRequest
    {
        public GetBusyReasonsRequest()
        {
        }
    }

    [MessageContract(WrapperName = "GetBusyReasonsResponse", WrapperNamespace = "http://www.elderix.com/ucs/ws/model", IsWrapped = true)]
    [DebuggerStepThroughAttribute()]
    [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
    [GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class GetBusyReasonsResponse
    {
        [MessageBodyMember(Namespace = "http://www.elderix.com/ucs/ws/model", Order = 0)]
        public Elderix.Communicator.Models.BusyReasons busyReasons;

        public GetBusyReasonsResponse()
        {
        }

        public GetBusyReasonsResponse(Elderix.Communicator.Models.BusyReasons busyReasons)
        {
            this.busyReasons = busyReasons;
        }
    }

    [MessageContract(WrapperName = "GetGroups", WrapperNamespace = "http://www.elderix.com/ucs/ws/model", IsWrapped = true)]
    [DebuggerStepThroughAttribute()]
    [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
    [GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class GetGroupsRequest
    {
        public GetGroupsRequest()
        {
        }
    }

    [MessageContract(WrapperName = "GetGroupsResponse", WrapperNamespace = "http://www.elderix.com/ucs/ws/model", IsWrapped = true)]
    [DebuggerStepThroughAttribute()]
    [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
    [GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class GetGroupsResponse
    {
        [MessageBodyMember(Namespace = "http://www.elderix.com/ucs/ws/model", Order = 0)]
        public Elderix.Communicator.Models.Groups groups;

        public GetGroupsResponse()
        {
        }

        public GetGroupsResponse(Elderix.Communicator.Models.Groups groups)
        {
            this.groups = groups;
        }
    }

    [MessageContract(WrapperName = "GetServerInfo", WrapperNamespace = "http://www.elderix.com/ucs/ws/model", IsWrapped = true)]
    [DebuggerStepThroughAttribute()]
    [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
    [GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class GetServerInfoRequest
    {
        public GetServerInfoRequest()
        {
        }
    }

    [MessageContract(WrapperName = "GetServerInfoResponse", WrapperNamespace = "http://www.elderix.com/ucs/ws/model", IsWrapped = true)]
    [DebuggerStepThroughAttribute()]
    [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
    [GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class GetServerInfoResponse
    {
        [MessageBodyMember(Namespace = "http://www.elderix.com/ucs/ws/model", Order = 0)]
        public Elderix.Communicator.Models.ServerInfo ServerInfo;

        public GetServerInfoResponse()
        {
        }

        public GetServerInfoResponse(Elderix.Communicator.Models.ServerInfo ServerInfo)
        {
            this.ServerInfo = ServerInfo;
        }
    }

    [MessageContract(WrapperName = "GetPasswordStrengthDetails", WrapperNamespace = "http://www.elderix.com/ucs/ws/model", IsWrapped = true)]
    [DebuggerStepThroughAttribute()]
    [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
    [GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class GetPasswordStrengthDetailsRequest
    {
        public GetPasswordStrengthDetailsRequest()
        {
        }
    }

    [MessageContract(WrapperName = "GetPasswordStrengthDetailsResponse", WrapperNamespace = "http://www.elderix.com/ucs/ws/model", IsWrapped = true)]
    [DebuggerStepThroughAttribute()]
    [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
    [GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class GetPasswordStrengthDetailsResponse
    {
        [MessageBodyMember(Namespace = "http://www.elderix.com/ucs/ws/model", Order = 0)]
        public Elderix.Communicator.Models.PasswordStrengthDescriptor PasswordStrengthDetails;

        public GetPasswordStrengthDetailsResponse()
        {
        }

        public GetPasswordStrengthDetailsResponse(Elderix.Communicator.Models.PasswordStrengthDescriptor PasswordStrengthDetails)
        {
            this.PasswordStrengthDetails = PasswordStrengthDetails;
        }
    }

    [MessageContract(WrapperName = "GetRuleAction", WrapperNamespace = "http://www.elderix.com/ucs/ws/model", IsWrapped = true)]
    [DebuggerStepThroughAttribute()]
    [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
    [GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class GetRuleActionRequest
    {
        [MessageBodyMember(Namespace = "http://www.elderix.com/ucs/ws/model", Order = 0)]
        public long id;

        public GetRuleActionRequest()
        {
        }

        public GetRuleActionRequest(long id)
        {
            this.id = id;
        }
    }

    [MessageContract(WrapperName = "GetRuleActionResponse", WrapperNamespace = "http://www.elderix.com/ucs/ws/model", IsWrapped = true)]
    [DebuggerStepThroughAttribute()]
    [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
    [GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class GetRuleActionResponse
    {
        [MessageBodyMember(Namespace = "http://www.elderix.com/ucs/ws/model", Order = 0)]
        public Elderix.Communicator.Models.PreferentialRoutingRule ruleAction;

        public GetRuleActionResponse()
        {
        }

        public GetRuleActionResponse(Elderix.Communicator.Models.PreferentialRoutingRule ruleAction)
        {
            this.ruleAction = ruleAction;
        }
    }

    [MessageContract(WrapperName = "GetRuleActions", WrapperNamespace = "http://www.elderix.com/ucs/ws/model", IsWrapped = true)]
    [DebuggerStepThroughAttribute()]
    [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
    [GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class GetRuleActionsRequest
    {
        [MessageBodyMember(Namespace = "http://www.elderix.com/ucs/ws/model", Order = 0)]
        public long statusId;

        public GetRuleActionsRequest()
        {
        }

        public GetRuleActionsRequest(long statusId)
        {
            this.statusId = statusId;
        }
    }

    [MessageContract(WrapperName = "GetRuleActionsResponse", WrapperNamespace = "http://www.elderix.com/ucs/ws/model", IsWrapped = true)]
    [DebuggerStepThroughAttribute()]
    [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
    [GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class GetRuleActionsResponse
    {
        [MessageBodyMember(Namespace = "http://www.elderix.com/ucs/ws/model", Order = 0)]
        public Elderix.Communicator.Models.RuleActions ruleActions;

        public GetRuleActionsResponse()
        {
        }

        public GetRuleActionsResponse(Elderix.Communicator.Models.RuleActions ruleActions)
        {
            this.ruleActions = ruleActions;
        }
    }

    [MessageContract(WrapperName = "AddRuleAction", WrapperNamespace = "http://www.elderix.com/ucs/ws/model", IsWrapped = true)]
    [DebuggerStepThroughAttribute()]
    [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
    [GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class AddRuleActionRequest
    {
        [MessageBodyMember(Namespace = "http://www.elderix.com/ucs/ws/model", Order = 0)]
        public Elderix.Communicator.Models.PreferentialRoutingRule ruleAction;

        public AddRuleActionRequest()
        {
        }

        public AddRuleActionRequest(Elderix.Communicator.Models.PreferentialRoutingRule ruleAction)
        {
            this.ruleAction = ruleAction;
        }
    }

    [MessageContract(WrapperName = "AddRuleActionResponse", WrapperNamespace = "http://www.elderix.com/ucs/ws/model", IsWrapped = true)]
    [DebuggerStepThroughAttribute()]
    [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
    [GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class AddRuleActionResponse
    {
        [MessageBodyMember(Namespace = "http://www.elderix.com/ucs/ws/model", Order = 0)]
        public Elderix.Communicator.Models.PreferentialRoutingRule ruleAction;

        public AddRuleActionResponse()
        {
        }

        public AddRuleActionResponse(Elderix.Communicator.Models.PreferentialRoutingRule ruleAction)
        {
            this.ruleAction = ruleAction;
        }
    }

    [MessageContract(WrapperName = "EditRuleAction", WrapperNamespace = "http://www.elderix.com/ucs/ws/model", IsWrapped = true)]
    [DebuggerStepThroughAttribute()]
    [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
    [GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class EditRuleActionRequest
    {
        [MessageBodyMember(Namespace = "http://www.elderix.com/ucs/ws/model", Order = 0)]
        public Elderix.Communicator.Models.PreferentialRoutingRule ruleAction;

        public EditRuleActionRequest()
        {
        }

        public EditRuleActionRequest(Elderix.Communicator.Models.PreferentialRoutingRule ruleAction)
        {
            this.ruleAction = ruleAction;
        }
    }

    [MessageContract(WrapperName = "EditRuleActionResponse", WrapperNamespace = "http://www.elderix.com/ucs/ws/model", IsWrapped = true)]
    [DebuggerStepThroughAttribute()]
    [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
    [GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class EditRuleActionResponse
    {
        [MessageBodyMember(Namespace = "http://www.elderix.com/ucs/ws/model", Order = 0)]
        public Elderix.Communicator.Models.PreferentialRoutingRule ruleAction;

        public EditRuleActionResponse()
        {
        }

        public EditRuleActionResponse(Elderix.Communicator.Models.PreferentialRoutingRule ruleAction)
        {
            this.ruleAction = ruleAction;
        }
    }

    [MessageContract(WrapperName = "RemoveRuleAction", WrapperNamespace = "http://www.elderix.com/ucs/ws/model", IsWrapped = true)]
    [DebuggerStepThroughAttribute()]
    [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
    [GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class RemoveRuleActionRequest
    {
        [MessageBodyMember(Namespace = "http://www.elderix.com/ucs/ws/model", Order = 0)]
        public Elderix.Communicator.Models.PreferentialRoutingRule ruleAction;

        public RemoveRuleActionRequest()
        {
        }

        public RemoveRuleActionRequest(Elderix.Communicator.Models.PreferentialRoutingRule ruleAction)
        {
            this.ruleAction = ruleAction;
        }
    }

    [MessageContract(WrapperName = "RemoveRuleActionResponse", WrapperNamespace = "http://www.elderix.com/ucs/ws/model", IsWrapped = true)]
    [DebuggerStepThroughAttribute()]
    [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
    [GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class RemoveRuleActionResponse
    {
        [MessageBodyMember(Namespace = "http://www.elderix.com/ucs/ws/model", Order = 0)]
        public Elderix.Communicator.Models.PreferentialRoutingRule ruleAction;

        public RemoveRuleActionResponse()
        {
        }

        public RemoveRuleActionResponse(Elderix.Communicator.Models.PreferentialRoutingRule ruleAction)
        {
            this.ruleAction = ruleAction;
        }
    }

    [MessageContract(WrapperName = "AddEmail", WrapperNamespace = "http://www.elderix.com/ucs/ws/model", IsWrapped = true)]
    [DebuggerStepThroughAttribute()]
    [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
    [GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class AddEmailRequest
    {
        [MessageBodyMember(Namespace = "http://www.elderix.com/ucs/ws/model", Order = 0)]
        public Elderix.Communicator.Models.EmailDestination email;

        public AddEmailRequest()
        {
        }

        public AddEmailRequest(Elderix.Communicator.Models.EmailDestination email)
        {
            this.email = email;
        }
    }

    [MessageContract(WrapperName = "AddEmailResponse", WrapperNamespace = "http://www.elderix.com/ucs/ws/model", IsWrapped = true)]
    [DebuggerStepThroughAttribute()]
    [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
    [GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class AddEmailResponse
    {
        [MessageBodyMember(Namespace = "http://www.elderix.com/ucs/ws/model", Order = 0)]
        public Elderix.Communicator.Models.EmailDestination email;

        public AddEmailResponse()
        {
        }

        public AddEmailResponse(Elderix.Communicator.Models.EmailDestination email)
        {
            this.email = email;
        }
    }

    [MessageContract(WrapperName = "GetEmail", WrapperNamespace = "http://www.elderix.com/ucs/ws/model", IsWrapped = true)]
    [DebuggerStepThroughAttribute()]
    [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
    [GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class GetEmailRequest
    {
        [MessageBodyMember(Namespace = "http://www.elderix.com/ucs/ws/model", Order = 0)]
        public long emailId;

        public GetEmailRequest()
        {
        }

        public GetEmailRequest(long emailId)
        {
            this.emailId = emailId;
        }
    }

    [MessageContract(WrapperName = "GetEmailResponse", WrapperNamespace = "http://www.elderix.com/ucs/ws/model", IsWrapped = true)]
    [DebuggerStepThroughAttribute()]
    [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
    [GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class GetEmailResponse
    {
        [MessageBodyMember(Namespace = "http://www.elderix.com/ucs/ws/model", Order = 0)]
        public Elderix.Communicator.Models.EmailDestination email;

        public GetEmailResponse()
        {
        }

        public GetEmailResponse(Elderix.Communicator.Models.EmailDestination email)
        {
            this.email = email;
        }
    }

    [MessageContract(WrapperName = "EditEmail", WrapperNamespace = "http://www.elderix.com/ucs/ws/model", IsWrapped = true)]
    [DebuggerStepThroughAttribute()]
    [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
    [GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class EditEmailRequest
    {
        [MessageBodyMember(Namespace = "http://www.elderix.com/ucs/ws/model", Order = 0)]
        public Elderix.Communicator.Models.EmailDestination email;

        public EditEmailRequest()
        {
        }

        public EditEmailRequest(Elderix.Communicator.Models.EmailDestination email)
        {
            this.email = email;
        }
    }

    [MessageContract(WrapperName = "EditEmailResponse", WrapperNamespace = "http://www.elderix.com/ucs/ws/model", IsWrapped = true)]
    [DebuggerStepThroughAttribute()]
    [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
    [GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class EditEmailResponse
    {
        [MessageBodyMember(Namespace = "http://www.elderix.com/ucs/ws/model", Order = 0)]
        public Elderix.Communicator.Models.EmailDestination email;

        public EditEmailResponse()
        {
        }

        public EditEmailResponse(Elderix.Communicator.Models.EmailDestination email)
        {
            this.email = email;
        }
    }

    [MessageContract(WrapperName = "RemoveEmail", WrapperNamespace = "http://www.elderix.com/ucs/ws/model", IsWrapped = true)]
    [DebuggerStepThroughAttribute()]
    [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
    [GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class RemoveEmailRequest
    {
        [MessageBodyMember(Namespace = "http://www.elderix.com/ucs/ws/model", Order = 0)]
        public long emailId;

        public RemoveEmailRequest()
        {
        }

        public RemoveEmailRequest(long emailId)
        {
            this.emailId = emailId;
        }
    }

    [MessageContract(WrapperName = "RemoveEmailResponse", WrapperNamespace = "http://www.elderix.com/ucs/ws/model", IsWrapped = true)]
    [DebuggerStepThroughAttribute()]
    [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
    [GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class RemoveEmailResponse
    {
        public RemoveEmailResponse()
        {
        }
    }

    [MessageContract(WrapperName = "GetEmails", WrapperNamespace = "http://www.elderix.com/ucs/ws/model", IsWrapped = true)]
    [DebuggerStepThroughAttribute()]
    [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
    [GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class GetEmailsRequest
    {
        public GetEmailsRequest()
        {
        }
    }

    [MessageContract(WrapperName = "GetEmailsResponse", WrapperNamespace = "http://www.elderix.com/ucs/ws/model", IsWrapped = true)]
    [DebuggerStepThroughAttribute()]
    [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
    [GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class GetEmailsResponse
    {
        [MessageBodyMember(Namespace = "http://www.elderix.com/ucs/ws/model", Order = 0)]
        public Elderix.Communicator.Models.Emails emails;

        public GetEmailsResponse()
        {
        }

        public GetEmailsResponse(Elderix.Communicator.Models.Emails emails)
        {
            this.emails = emails;
        }
    }

    [MessageContract(WrapperName = "AddPresence", WrapperNamespace = "http://www.elderix.com/ucs/ws/model", IsWrapped = true)]
    [DebuggerStepThroughAttribute()]
    [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
    [GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class AddPresenceRequest
    {
        [MessageBodyMember(Namespace = "http://www.elderix.com/ucs/ws/model", Order = 0)]
        public Elderix.Communicator.Models.IMAddressDestination presence;

        public AddPresenceRequest()
        {
        }

        public AddPresenceRequest(Elderix.Communicator.Models.IMAddressDestination presence)
        {
            this.presence = presence;
        }
    }

    [MessageContract(WrapperName = "AddPresenceResponse", WrapperNamespace = "http://www.elderix.com/ucs/ws/model", IsWrapped = true)]
    [DebuggerStepThroughAttribute()]
    [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
    [GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class AddPresenceResponse
    {
        [MessageBodyMember(Namespace = "http://www.elderix.com/ucs/ws/model", Order = 0)]
        public Elderix.Communicator.Models.IMAddressDestination presence;

        public AddPresenceResponse()
        {
        }

        public AddPresenceResponse(Elderix.Communicator.Models.IMAddressDestination presence)
        {
            this.presence = presence;
        }
    }

    [MessageContract(WrapperName = "GetPresence", WrapperNamespace = "http://www.elderix.com/ucs/ws/model", IsWrapped = true)]
    [DebuggerStepThroughAttribute()]
    [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
    [GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class GetPresenceRequest
    {
        [MessageBodyMember(Namespace = "http://www.elderix.com/ucs/ws/model", Order = 0)]
        public long presenceId;

        public GetPresenceRequest()
        {
        }

        public GetPresenceRequest(long presenceId)
        {
            this.presenceId = presenceId;
        }
    }

    [MessageContract(WrapperName = "GetPresenceResponse", WrapperNamespace = "http://www.elderix.com/ucs/ws/model", IsWrapped = true)]
    [DebuggerStepThroughAttribute()]
    [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
    [GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class GetPresenceResponse
    {
        [MessageBodyMember(Namespace = "http://www.elderix.com/ucs/ws/model", Order = 0)]
        public Elderix.Communicator.Models.IMAddressDestination presence;

        public GetPresenceResponse()
        {
        }

        public GetPresenceResponse(Elderix.Communicator.Models.IMAddressDestination presence)
        {
            this.presence = presence;
        }
    }

    [MessageContract(WrapperName = "EditPresence", WrapperNamespace = "http://www.elderix.com/ucs/ws/model", IsWrapped = true)]
    [DebuggerStepThroughAttribute()]
    [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
    [GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class EditPresenceRequest
    {
        [MessageBodyMember(Namespace = "http://www.elderix.com/ucs/ws/model", Order = 0)]
        public Elderix.Communicator.Models.IMAddressDestination presence;

        public EditPresenceRequest()
        {
        }

        public EditPresenceRequest(Elderix.Communicator.Models.IMAddressDestination presence)
        {
            this.presence = presence;
        }
    }

    [MessageContract(WrapperName = "EditPresenceResponse", WrapperNamespace = "http://www.elderix.com/ucs/ws/model", IsWrapped = true)]
    [DebuggerStepThroughAttribute()]
    [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
    [GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class EditPresenceResponse
    {
        [MessageBodyMember(Namespace = "http://www.elderix.com/ucs/ws/model", Order = 0)]
        public Elderix.Communicator.Models.IMAddressDestination presence;

        public EditPresenceResponse()
        {
        }

        public EditPresenceResponse(Elderix.Communicator.Models.IMAddressDestination presence)
        {
            this.presence = presence;
        }
    }

    [MessageContract(WrapperName = "RemovePresence", WrapperNamespace = "http://www.elderix.com/ucs/ws/model", IsWrapped = true)]
    [DebuggerStepThroughAttribute()]
    [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
    [GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class RemovePresenceRequest
    {
        [MessageBodyMember(Namespace = "http://www.elderix.com/ucs/ws/model", Order = 0)]
        public long presenceId;

        public RemovePresenceRequest()
        {
        }

        public RemovePresenceRequest(long presenceId)
        {
            this.presenceId = presenceId;
        }
    }

    [MessageContract(WrapperName = "RemovePresenceResponse", WrapperNamespace = "http://www.elderix.com/ucs/ws/model", IsWrapped = true)]
    [DebuggerStepThroughAttribute()]
    [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
    [GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class RemovePresenceResponse
    {
        public RemovePresenceResponse()
        {
        }
    }

    [MessageContract(WrapperName = "GetPresences", WrapperNamespace = "http://www.elderix.com/ucs/ws/model", IsWrapped = true)]
    [DebuggerStepThroughAttribute()]
    [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
    [GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class GetPresencesRequest
    {
        public GetPresencesRequest()
        {
        }
    }

    [MessageContract(WrapperName = "GetPresencesResponse", WrapperNamespace = "http://www.elderix.com/ucs/ws/model", IsWrapped = true)]
    [DebuggerStepThroughAttribute()]
    [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
    [GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class GetPresencesResponse
    {
        [MessageBodyMember(Namespace = "http://www.elderix.com/ucs/ws/model", Order = 0)]
        public Elderix.Communicator.Models.Presences presences;

        public GetPresencesResponse()
        {
        }

        public GetPresencesResponse(Elderix.Communicator.Models.Presences presences)
        {
            this.presences = presences;
        }
    }

    [MessageContract(WrapperName = "GetCallLog", WrapperNamespace = "http://www.elderix.com/ucs/ws/model", IsWrapped = true)]
    [DebuggerStepThroughAttribute()]
    [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
    [GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class GetCallLogRequest
    {
        [MessageBodyMember(Namespace = "http://www.elderix.com/ucs/ws/model", Order = 0)]
        public CallLogType type;

        [MessageBodyMember(Namespace = "http://www.elderix.com/ucs/ws/model", Order = 1)]
        public int callLogId;

        public GetCallLogRequest()
        {
        }

        public GetCallLogRequest(CallLogType type, int callLogId)
        {
            this.type = type;
            this.callLogId = callLogId;
        }
    }

    [MessageContract(WrapperName = "GetCallLogResponse", WrapperNamespace = "http://www.elderix.com/ucs/ws/model", IsWrapped = true)]
    [DebuggerStepThroughAttribute()]
    [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
    [GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class GetCallLogResponse
    {
        [MessageBodyMember(Namespace = "http://www.elderix.com/ucs/ws/model", Order = 0)]
        public Elderix.Communicator.Models.CallLog callLog;

        public GetCallLogResponse()
        {
        }

        public GetCallLogResponse(Elderix.Communicator.Models.CallLog callLog)
        {
            this.callLog = callLog;
        }
    }

    [MessageContract(WrapperName = "GetCallLogs", WrapperNamespace = "http://www.elderix.com/ucs/ws/model", IsWrapped = true)]
    [DebuggerStepThroughAttribute()]
    [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
    [GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class GetCallLogsRequest
    {
        [MessageBodyMember(Namespace = "http://www.elderix.com/ucs/ws/model", Order = 0)]
        public CallLogType type;

        public GetCallLogsRequest()
        {
        }

        public GetCallLogsRequest(CallLogType type)
        {
            this.type = type;
        }
    }

    [MessageContract(WrapperName = "GetCallLogsResponse", WrapperNamespace = "http://www.elderix.com/ucs/ws/model", IsWrapped = true)]
    [DebuggerStepThroughAttribute()]
    [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
    [GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class GetCallLogsResponse
    {
        [MessageBodyMember(Namespace = "http://www.elderix.com/ucs/ws/model", Order = 0)]
        public Elderix.Communicator.Models.CallLogs callLogs;

        public GetCallLogsResponse()
        {
        }

        public GetCallLogsResponse(Elderix.Communicator.Models.CallLogs callLogs)
        {
            this.callLogs = callLogs;
        }
    }

    [MessageContract(WrapperName = "GetCallLogsByDate", WrapperNamespace = "http://www.elderix.com/ucs/ws/model", IsWrapped = true)]
    [DebuggerStepThroughAttribute()]
    [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
    [GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class GetCallLogsByDateRequest
    {
        [MessageBodyMember(Namespace = "http://www.elderix.com/ucs/ws/model", Order = 0)]
        public CallLogType type;

        [MessageBodyMember(Namespace = "http://www.elderix.com/ucs/ws/model", Order = 1)]
        public System.DateTime dateTime;

        [MessageBodyMember(Namespace = "http://www.elderix.com/ucs/ws/model", Order = 2)]
        public System.DateTime currentTime;

        public GetCallLogsByDateRequest()
        {
        }

        public GetCallLogsByDateRequest(CallLogType type, System.DateTime dateTime, System.DateTime currentTime)
        {
            this.type = type;
            this.dateTime = dateTime;
            this.currentTime = currentTime;
        }
    }

    [MessageContract(WrapperName = "GetCallLogsByDateResponse", WrapperNamespace = "http://www.elderix.com/ucs/ws/model", IsWrapped = true)]
    [DebuggerStepThroughAttribute()]
    [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
    [GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class GetCallLogsByDateResponse
    {
        [MessageBodyMember(Namespace = "http://www.elderix.com/ucs/ws/model", Order = 0)]
        public Elderix.Communicator.Models.CallLogs callLogs;

        public GetCallLogsByDateResponse()
        {
        }

        public GetCallLogsByDateResponse(Elderix.Communicator.Models.CallLogs callLogs)
        {
            this.callLogs = callLogs;
        }
    }

    [MessageContract(WrapperName = "AddUsbDevice", WrapperNamespace = "http://www.elderix.com/ucs/ws/model", IsWrapped = true)]
    [DebuggerStepThroughAttribute()]
    [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
    [GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class AddUsbDeviceRequest
    {
        [MessageBodyMember(Namespace = "http://www.elderix.com/ucs/ws/model", Order = 0)]
        public Elderix.Communicator.Models.UsbDevice usbDevice;

        public AddUsbDeviceRequest()
        {
        }

        public AddUsbDeviceRequest(Elderix.Communicator.Models.UsbDevice usbDevice)
        {
            this.usbDevice = usbDevice;
        }
    }

    [MessageContract(WrapperName = "AddUsbDeviceResponse", WrapperNamespace = "http://www.elderix.com/ucs/ws/model", IsWrapped = true)]
    [DebuggerStepThroughAttribute()]
    [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
    [GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class AddUsbDeviceResponse
    {
        [MessageBodyMember(Namespace = "http://www.elderix.com/ucs/ws/model", Order = 0)]
        public Elderix.Communicator.Models.UsbDevice usbDevice;

        public AddUsbDeviceResponse()
        {
        }

        public AddUsbDeviceResponse(Elderix.Communicator.Models.UsbDevice usbDevice)
        {
            this.usbDevice = usbDevice;
        }
    }

    [MessageContract(WrapperName = "GetUsbDevice", WrapperNamespace = "http://www.elderix.com/ucs/ws/model", IsWrapped = true)]
    [DebuggerStepThroughAttribute()]
    [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
    [GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class GetUsbDeviceRequest
    {
        [MessageBodyMember(Namespace = "http://www.elderix.com/ucs/ws/model", Order = 0)]
        public long usbDeviceId;

        public GetUsbDeviceRequest()
        {
        }

        public GetUsbDeviceRequest(long usbDeviceId)
        {
            this.usbDeviceId = usbDeviceId;
        }
    }

    [MessageContract(WrapperName = "GetUsbDeviceResponse", WrapperNamespace = "http://www.elderix.com/ucs/ws/model", IsWrapped = true)]
    [DebuggerStepThroughAttribute()]
    [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
    [GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class GetUsbDeviceResponse
    {
        [MessageBodyMember(Namespace = "http://www.elderix.com/ucs/ws/model", Order = 0)]
        public Elderix.Communicator.Models.UsbDevice usbDevice;

        public GetUsbDeviceResponse()
        {
        }

        public GetUsbDeviceResponse(Elderix.Communicator.Models.UsbDevice usbDevice)
        {
            this.usbDevice = usbDevice;
        }
    }

    [MessageContract(WrapperName = "EditUsbDevice", WrapperNamespace = "http://www.elderix.com/ucs/ws/model", IsWrapped = true)]
    [DebuggerStepThroughAttribute()]
    [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
    [GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class EditUsbDeviceRequest
    {
        [MessageBodyMember(Namespace = "http://www.elderix.com/ucs/ws/model", Order = 0)]
        public Elderix.Communicator.Models.UsbDevice usbDevice;

        public EditUsbDeviceRequest()
        {
        }

        public EditUsbDeviceRequest(Elderix.Communicator.Models.UsbDevice usbDevice)
        {
            this.usbDevice = usbDevice;
        }
    }

    [MessageContract(WrapperName = "EditUsbDeviceResponse", WrapperNamespace = "http://www.elderix.com/ucs/ws/model", IsWrapped = true)]
    [DebuggerStepThroughAttribute()]
    [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
    [GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class EditUsbDeviceResponse
    {
        [MessageBodyMember(Namespace = "http://www.elderix.com/ucs/ws/model", Order = 0)]
        public Elderix.Communicator.Models.UsbDevice usbDevice;

        public EditUsbDeviceResponse()
        {
        }

        public EditUsbDeviceResponse(Elderix.Communicator.Models.UsbDevice usbDevice)
        {
            this.usbDevice = usbDevice;
        }
    }

    [MessageContract(WrapperName = "RemoveUsbDevice", WrapperNamespace = "http://www.elderix.com/ucs/ws/model", IsWrapped = true)]
    [DebuggerStepThroughAttribute()]
    [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
    [GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class RemoveUsbDeviceRequest
    {
        [MessageBodyMember(Namespace = "http://www.elderix.com/ucs/ws/model", Order = 0)]
        public long usbDeviceId;

        public RemoveUsbDeviceRequest()
        {
        }

        public RemoveUsbDeviceRequest(long usbDeviceId)
        {
            this.usbDeviceId = usbDeviceId;
        }
    }

    [MessageContract(WrapperName = "RemoveUsbDeviceResponse", WrapperNamespace = "http://www.elderix.com/ucs/ws/model", IsWrapped = true)]
    [DebuggerStepThroughAttribute()]
    [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
    [GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class RemoveUsbDeviceResponse
    {
        public RemoveUsbDeviceResponse()
        {
        }
    }

    [MessageContract(WrapperName = "GetUsbDevices", WrapperNamespace = "http://www.elderix.com/ucs/ws/model", IsWrapped = true)]
    [DebuggerStepThroughAttribute()]
    [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
    [GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class GetUsbDevicesRequest
    {
        public GetUsbDevicesRequest()
        {
        }
    }

    [MessageContract(WrapperName = "GetUsbDevicesResponse", WrapperNamespace = "http://www.elderix.com/ucs/ws/model", IsWrapped = true)]
    [DebuggerStepThroughAttribute()]
    [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
    [GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class GetUsbDevicesResponse
    {
        [MessageBodyMember(Namespace = "http://www.elderix.com/ucs/ws/model", Order = 0)]
        public Elderix.Communicator.Models.UsbDevices usbDevices;

        public GetUsbDevicesResponse()
        {
        }

        public GetUsbDevicesResponse(Elderix.Communicator.Models.UsbDevices usbDevices)
        {
            this.usbDevices = usbDevices;
        }
    }

    [MessageContract(WrapperName = "AddLaunchPad", WrapperNamespace = "http://www.elderix.com/ucs/ws/model", IsWrapped = true)]
    [DebuggerStepThroughAttribute()]
    [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
    [GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class AddLaunchPadRequest
    {
        [MessageBodyMember(Namespace = "http://www.elderix.com/ucs/ws/model", Order = 0)]
        public LaunchPad LaunchPad;

        public AddLaunchPadRequest()
        {
        }

        public AddLaunchPadRequest(LaunchPad LaunchPad)
        {
            this.LaunchPad = LaunchPad;
        }
    }

    [MessageContract(WrapperName = "AddLaunchPadResponse", WrapperNamespace = "http://www.elderix.com/ucs/ws/model", IsWrapped = true)]
    [DebuggerStepThroughAttribute()]
    [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
    [GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class AddLaunchPadResponse
    {
        [MessageBodyMember(Namespace = "http://www.elderix.com/ucs/ws/model", Order = 0)]
        public LaunchPad LaunchPad;

        public AddLaunchPadResponse()
        {
        }

        public AddLaunchPadResponse(LaunchPad LaunchPad)
        {
            this.LaunchPad = LaunchPad;
        }
    }

    [MessageContract(WrapperName = "GetLaunchPad", WrapperNamespace = "http://www.elderix.com/ucs/ws/model", IsWrapped = true)]
    [DebuggerStepThroughAttribute()]
    [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
    [GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class GetLaunchPadRequest
    {
        [MessageBodyMember(Namespace = "http://www.elderix.com/ucs/ws/model", Order = 0)]
        public long LaunchPadId;

        public GetLaunchPadRequest()
        {
        }

        public GetLaunchPadRequest(long LaunchPadId)
        {
            this.LaunchPadId = LaunchPadId;
        }
    }

    [MessageContract(WrapperName = "GetLaunchPadResponse", WrapperNamespace = "http://www.elderix.com/ucs/ws/model", IsWrapped = true)]
    [DebuggerStepThroughAttribute()]
    [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
    [GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class GetLaunchPadResponse
    {
        [MessageBodyMember(Namespace = "http://www.elderix.com/ucs/ws/model", Order = 0)]
        public LaunchPad LaunchPad;

        public GetLaunchPadResponse()
        {
        }

        public GetLaunchPadResponse(LaunchPad LaunchPad)
        {
            this.LaunchPad = LaunchPad;
        }
    }

    [MessageContract(WrapperName = "EditLaunchPad", WrapperNamespace = "http://www.elderix.com/ucs/ws/model", IsWrapped = true)]
    [DebuggerStepThroughAttribute()]
    [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
    [GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class EditLaunchPadRequest
    {
        [MessageBodyMember(Namespace = "http://www.elderix.com/ucs/ws/model", Order = 0)]
        public LaunchPad LaunchPad;

        public EditLaunchPadRequest()
        {
        }

        public EditLaunchPadRequest(LaunchPad LaunchPad)
        {
            this.LaunchPad = LaunchPad;
        }
    }

    [MessageContract(WrapperName = "EditLaunchPadResponse", WrapperNamespace = "http://www.elderix.com/ucs/ws/model", IsWrapped = true)]
    [DebuggerStepThroughAttribute()]
    [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
    [GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class EditLaunchPadResponse
    {
        [MessageBodyMember(Namespace = "http://www.elderix.com/ucs/ws/model", Order = 0)]
        public LaunchPad LaunchPad;

        public EditLaunchPadResponse()
        {
        }

        public EditLaunchPadResponse(LaunchPad LaunchPad)
        {
            this.LaunchPad = LaunchPad;
        }
    }

    [MessageContract(WrapperName = "RemoveLaunchPad", WrapperNamespace = "http://www.elderix.com/ucs/ws/model", IsWrapped = true)]
    [DebuggerStepThroughAttribute()]
    [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
    [GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class RemoveLaunchPadRequest
    {
        [MessageBodyMember(Namespace = "http://www.elderix.com/ucs/ws/model", Order = 0)]
        public long LaunchPadId;

        public RemoveLaunchPadRequest()
        {
        }

        public RemoveLaunchPadRequest(long LaunchPadId)
        {
            this.LaunchPadId = LaunchPadId;
        }
    }

    [MessageContract(WrapperName = "RemoveLaunchPadResponse", WrapperNamespace = "http://www.elderix.com/ucs/ws/model", IsWrapped = true)]
    [DebuggerStepThroughAttribute()]
    [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
    [GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class RemoveLaunchPadResponse
    {
        public RemoveLaunchPadResponse()
        {
        }
    }

    [MessageContract(WrapperName = "GetLaunchPads", WrapperNamespace = "http://www.elderix.com/ucs/ws/model", IsWrapped = true)]
    [DebuggerStepThroughAttribute()]
    [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
    [GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class GetLaunchPadsRequest
    {
        public GetLaunchPadsRequest()
        {
        }
    }

    [MessageContract(WrapperName = "GetLaunchPadsResponse", WrapperNamespace = "http://www.elderix.com/ucs/ws/model", IsWrapped = true)]
    [DebuggerStepThroughAttribute()]
    [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
    [GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class GetLaunchPadsResponse
    {
        [MessageBodyMember(Namespace = "http://www.elderix.com/ucs/ws/model", Order = 0)]
        public LaunchPads LaunchPads;

        public GetLaunchPadsResponse()
        {
        }

        public GetLaunchPadsResponse(LaunchPads LaunchPads)
        {
            this.LaunchPads = LaunchPads;
        }
    }

    [MessageContract(WrapperName = "AddCorporateLocation", WrapperNamespace = "http://www.elderix.com/ucs/ws/model", IsWrapped = true)]
    [DebuggerStepThroughAttribute()]
    [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
    [GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class AddCorporateLocationRequest
    {
        [MessageBodyMember(Namespace = "http://www.elderix.com/ucs/ws/model", Order = 0)]
        public Elderix.Communicator.Models.CorporateLocation corporateLocation;

        public AddCorporateLocationRequest()
        {
        }

        public AddCorporateLocationRequest(Elderix.Communicator.Models.CorporateLocation corporateLocation)
        {
            this.corporateLocation = corporateLocation;
        }
    }

    [MessageContract(WrapperName = "AddCorporateLocationResponse", WrapperNamespace = "http://www.elderix.com/ucs/ws/model", IsWrapped = true)]
    [DebuggerStepThroughAttribute()]
    [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
    [GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class AddCorporateLocationResponse
    {
        [MessageBodyMember(Namespace = "http://www.elderix.com/ucs/ws/model", Order = 0)]
        public Elderix.Communicator.Models.CorporateLocation corporateLocation;

        public AddCorporateLocationResponse()
        {
        }

        public AddCorporateLocationResponse(Elderix.Communicator.Models.CorporateLocation corporateLocation)
        {
            this.corporateLocation = corporateLocation;
        }
    }

    [MessageContract(WrapperName = "GetCorporateLocation", WrapperNamespace = "http://www.elderix.com/ucs/ws/model", IsWrapped = true)]
    [DebuggerStepThroughAttribute()]
    [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
    [GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class GetCorporateLocationRequest
    {
        [MessageBodyMember(Namespace = "http://www.elderix.com/ucs/ws/model", Order = 0)]
        public long corporateLocationId;

        public GetCorporateLocationRequest()
        {
        }

        public GetCorporateLocationRequest(long corporateLocationId)
        {
            this.corporateLocationId = corporateLocationId;
        }
    }

    [MessageContract(WrapperName = "GetCorporateLocationResponse", WrapperNamespace = "http://www.elderix.com/ucs/ws/model", IsWrapped = true)]
    [DebuggerStepThroughAttribute()]
    [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
    [GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class GetCorporateLocationResponse
    {
        [MessageBodyMember(Namespace = "http://www.elderix.com/ucs/ws/model", Order = 0)]
        public Elderix.Communicator.Models.CorporateLocation corporateLocation;

        public GetCorporateLocationResponse()
        {
        }

        public GetCorporateLocationResponse(Elderix.Communicator.Models.CorporateLocation corporateLocation)
        {
            this.corporateLocation = corporateLocation;
        }
    }

    [MessageContract(WrapperName = "EditCorporateLocation", WrapperNamespace = "http://www.elderix.com/ucs/ws/model", IsWrapped = true)]
    [DebuggerStepThroughAttribute()]
    [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
    [GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class EditCorporateLocationRequest
    {
        [MessageBodyMember(Namespace = "http://www.elderix.com/ucs/ws/model", Order = 0)]
        public Elderix.Communicator.Models.CorporateLocation corporateLocation;

        public EditCorporateLocationRequest()
        {
        }

        public EditCorporateLocationRequest(Elderix.Communicator.Models.CorporateLocation corporateLocation)
        {
            this.corporateLocation = corporateLocation;
        }
    }

    [MessageContract(WrapperName = "EditCorporateLocationResponse", WrapperNamespace = "http://www.elderix.com/ucs/ws/model", IsWrapped = true)]
    [DebuggerStepThroughAttribute()]
    [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
    [GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class EditCorporateLocationResponse
    {
        [MessageBodyMember(Namespace = "http://www.elderix.com/ucs/ws/model", Order = 0)]
        public Elderix.Communicator.Models.CorporateLocation corporateLocation;

        public EditCorporateLocationResponse()
        {
        }

        public EditCorporateLocationResponse(Elderix.Communicator.Models.CorporateLocation corporateLocation)
        {
            this.corporateLocation = corporateLocation;
        }
    }

    [MessageContract(WrapperName = "RemoveCorporateLocation", WrapperNamespace = "http://www.elderix.com/ucs/ws/model", IsWrapped = true)]
    [DebuggerStepThroughAttribute()]
    [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
    [GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class RemoveCorporateLocationRequest
    {
        [MessageBodyMember(Namespace = "http://www.elderix.com/ucs/ws/model", Order = 0)]
        public long corporateLocationId;

        public RemoveCorporateLocationRequest()
        {
        }

        public RemoveCorporateLocationRequest(long corporateLocationId)
        {
            this.corporateLocationId = corporateLocationId;
        }
    }

    [MessageContract(WrapperName = "RemoveCorporateLocationResponse", WrapperNamespace = "http://www.elderix.com/ucs/ws/model", IsWrapped = true)]
    [DebuggerStepThroughAttribute()]
    [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
    [GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class RemoveCorporateLocationResponse
    {
        public RemoveCorporateLocationResponse()
        {
        }
    }

    [MessageContract(WrapperName = "GetCorporateLocations", WrapperNamespace = "http://www.elderix.com/ucs/ws/model", IsWrapped = true)]
    [DebuggerStepThroughAttribute()]
    [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
    [GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class GetCorporateLocationsRequest
    {
        public GetCorporateLocationsRequest()
        {
        }
    }

    [MessageContract(WrapperName = "GetCorporateLocationsResponse", WrapperNamespace = "http://www.elderix.com/ucs/ws/model", IsWrapped = true)]
    [DebuggerStepThroughAttribute()]
    [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
    [GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class GetCorporateLocationsResponse
    {
        [MessageBodyMember(Namespace = "http://www.elderix.com/ucs/ws/model", Order = 0)]
        public Elderix.Communicator.Models.CorporateLocations corporateLocations;

        public GetCorporateLocationsResponse()
        {
        }

        public GetCorporateLocationsResponse(Elderix.Communicator.Models.CorporateLocations corporateLocations)
        {
            this.corporateLocations = corporateLocations;
        }
    }

    [MessageContract(WrapperName = "AddStatusAlarm", WrapperNamespace = "http://www.elderix.com/ucs/ws/model", IsWrapped = true)]
    [DebuggerStepThroughAttribute()]
    [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
    [GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class AddStatusAlarmRequest
    {
        [MessageBodyMember(Namespace = "http://www.elderix.com/ucs/ws/model", Order = 0)]
        public Elderix.Communicator.Models.StatusAlarm statusAlarm;

        public AddStatusAlarmRequest()
        {
        }

        public AddStatusAlarmRequest(Elderix.Communicator.Models.StatusAlarm statusAlarm)
        {
            this.statusAlarm = statusAlarm;
        }
    }

    [MessageContract(WrapperName = "AddStatusAlarmResponse", WrapperNamespace = "http://www.elderix.com/ucs/ws/model", IsWrapped = true)]
    [DebuggerStepThroughAttribute()]
    [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
    [GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class AddStatusAlarmResponse
    {
        [MessageBodyMember(Namespace = "http://www.elderix.com/ucs/ws/model", Order = 0)]
        public Elderix.Communicator.Models.StatusAlarm statusAlarm;

        public AddStatusAlarmResponse()
        {
        }

        public AddStatusAlarmResponse(Elderix.Communicator.Models.StatusAlarm statusAlarm)
        {
            this.statusAlarm = statusAlarm;
        }
    }

    [MessageContract(WrapperName = "GetStatusAlarm", WrapperNamespace = "http://www.elderix.com/ucs/ws/model", IsWrapped = true)]
    [DebuggerStepThroughAttribute()]
    [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
    [GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class GetStatusAlarmRequest
    {
        [MessageBodyMember(Namespace = "http://www.elderix.com/ucs/ws/model", Order = 0)]
        public int statusAlarmId;

        [MessageBodyMember(Namespace = "http://www.elderix.com/ucs/ws/model", Order = 1)]
        public string timezone;

        public GetStatusAlarmRequest()
        {
        }

        public GetStatusAlarmRequest(int statusAlarmId, string timezone)
        {
            this.statusAlarmId = statusAlarmId;
            this.timezone = timezone;
        }
    }

    [MessageContract(WrapperName = "GetStatusAlarmResponse", WrapperNamespace = "http://www.elderix.com/ucs/ws/model", IsWrapped = true)]
    [DebuggerStepThroughAttribute()]
    [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
    [GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class GetStatusAlarmResponse
    {
        [MessageBodyMember(Namespace = "http://www.elderix.com/ucs/ws/model", Order = 0)]
        public Elderix.Communicator.Models.StatusAlarm statusAlarm;

        public GetStatusAlarmResponse()
        {
        }

        public GetStatusAlarmResponse(Elderix.Communicator.Models.StatusAlarm statusAlarm)
        {
            this.statusAlarm = statusAlarm;
        }
    }

    [MessageContract(WrapperName = "EditStatusAlarm", WrapperNamespace = "http://www.elderix.com/ucs/ws/model", IsWrapped = true)]
    [DebuggerStepThroughAttribute()]
    [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
    [GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class EditStatusAlarmRequest
    {
        [MessageBodyMember(Namespace = "http://www.elderix.com/ucs/ws/model", Order = 0)]
        public Elderix.Communicator.Models.StatusAlarm statusAlarm;

        public EditStatusAlarmRequest()
        {
        }

        public EditStatusAlarmRequest(Elderix.Communicator.Models.StatusAlarm statusAlarm)
        {
            this.statusAlarm = statusAlarm;
        }
    }

    [MessageContract(WrapperName = "EditStatusAlarmResponse", WrapperNamespace = "http://www.elderix.com/ucs/ws/model", IsWrapped = true)]
    [DebuggerStepThroughAttribute()]
    [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
    [GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class EditStatusAlarmResponse
    {
        [MessageBodyMember(Namespace = "http://www.elderix.com/ucs/ws/model", Order = 0)]
        public Elderix.Communicator.Models.StatusAlarm statusAlarm;

        public EditStatusAlarmResponse()
        {
        }

        public EditStatusAlarmResponse(Elderix.Communicator.Models.StatusAlarm statusAlarm)
        {
            this.statusAlarm = statusAlarm;
        }
    }

    [MessageContract(WrapperName = "RemoveStatusAlarm", WrapperNamespace = "http://www.elderix.com/ucs/ws/model", IsWrapped = true)]
    [DebuggerStepThroughAttribute()]
    [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
    [GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class RemoveStatusAlarmRequest
    {
        [MessageBodyMember(Namespace = "http://www.elderix.com/ucs/ws/model", Order = 0)]
        public int statusAlarmId;

        public RemoveStatusAlarmRequest()
        {
        }

        public RemoveStatusAlarmRequest(int statusAlarmId)
        {
            this.statusAlarmId = statusAlarmId;
        }
    }

    [MessageContract(WrapperName = "RemoveStatusAlarmResponse", WrapperNamespace = "http://www.elderix.com/ucs/ws/model", IsWrapped = true)]
    [DebuggerStepThroughAttribute()]
    [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
    [GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class RemoveStatusAlarmResponse
    {
        public RemoveStatusAlarmResponse()
        {
        }
    }

    [MessageContract(WrapperName = "GetStatusAlarms", WrapperNamespace = "http://www.elderix.com/ucs/ws/model", IsWrapped = true)]
    [DebuggerStepThroughAttribute()]
    [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
    [GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class GetStatusAlarmsRequest
    {
        [MessageBodyMember(Namespace = "http://www.elderix.com/ucs/ws/model", Order = 0)]
        public string timezone;

        public GetStatusAlarmsRequest()
        {
        }

        public GetStatusAlarmsRequest(string timezone)
        {
            this.timezone = timezone;
        }
    }

    [MessageContract(WrapperName = "GetStatusAlarmsResponse", WrapperNamespace = "http://www.elderix.com/ucs/ws/model", IsWrapped = true)]
    [DebuggerStepThroughAttribute()]
    [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
    [GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class GetStatusAlarmsResponse
    {
        [MessageBodyMember(Namespace = "http://www.elderix.com/ucs/ws/model", Order = 0)]
        public Elderix.Communicator.Models.StatusAlarms statusAlarms;

        public GetStatusAlarmsResponse()
        {
        }

        public GetStatusAlarmsResponse(Elderix.Communicator.Models.StatusAlarms statusAlarms)
        {
            this.statusAlarms = statusAlarms;
        }
    }

    [MessageContract(WrapperName = "AddCorpContactGroup", WrapperNamespace = "http://www.elderix.com/ucs/ws/model", IsWrapped = true)]
    [DebuggerStepThroughAttribute()]
    [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
    [GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class AddCorpContactGroupRequest
    {
        [MessageBodyMember(Namespace = "http://www.elderix.com/ucs/ws/model", Order = 0)]
        public Elderix.Communicator.Models.CorpContactGroup corpContactGroup;

        public AddCorpContactGroupRequest()
        {
        }

        public AddCorpContactGroupRequest(Elderix.Communicator.Models.CorpContactGroup corpContactGroup)
        {
            this.corpContactGroup = corpContactGroup;
        }
    }

    [MessageContract(WrapperName = "AddCorpContactGroupResponse", WrapperNamespace = "http://www.elderix.com/ucs/ws/model", IsWrapped = true)]
    [DebuggerStepThroughAttribute()]
    [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
    [GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class AddCorpContactGroupResponse
    {
        [MessageBodyMember(Namespace = "http://www.elderix.com/ucs/ws/model", Order = 0)]
        public Elderix.Communicator.Models.CorpContactGroup corpContactGroup;

        public AddCorpContactGroupResponse()
        {
        }

        public AddCorpContactGroupResponse(Elderix.Communicator.Models.CorpContactGroup corpContactGroup)
        {
            this.corpContactGroup = corpContactGroup;
        }
    }

    [MessageContract(WrapperName = "EditCorpContactGroup", WrapperNamespace = "http://www.elderix.com/ucs/ws/model", IsWrapped = true)]
    [DebuggerStepThroughAttribute()]
    [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
    [GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class EditCorpContactGroupRequest
    {
        [MessageBodyMember(Namespace = "http://www.elderix.com/ucs/ws/model", Order = 0)]
        public Elderix.Communicator.Models.CorpContactGroup corpContactGroup;

        public EditCorpContactGroupRequest()
        {
        }

        public EditCorpContactGroupRequest(Elderix.Communicator.Models.CorpContactGroup corpContactGroup)
        {
            this.corpContactGroup = corpContactGroup;
        }
    }

    [MessageContract(WrapperName = "EditCorpContactGroupResponse", WrapperNamespace = "http://www.elderix.com/ucs/ws/model", IsWrapped = true)]
    [DebuggerStepThroughAttribute()]
    [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
    [GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class EditCorpContactGroupResponse
    {
        [MessageBodyMember(Namespace = "http://www.elderix.com/ucs/ws/model", Order = 0)]
        public Elderix.Communicator.Models.CorpContactGroup corpContactGroup;

        public EditCorpContactGroupResponse()
        {
        }

        public EditCorpContactGroupResponse(Elderix.Communicator.Models.CorpContactGroup corpContactGroup)
        {
            this.corpContactGroup = corpContactGroup;
        }
    }

    [MessageContract(WrapperName = "GetCorpContactGroup", WrapperNamespace = "http://www.elderix.com/ucs/ws/model", IsWrapped = true)]
    [DebuggerStepThroughAttribute()]
    [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
    [GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class GetCorpContactGroupRequest
    {
        [MessageBodyMember(Namespace = "http://www.elderix.com/ucs/ws/model", Order = 0)]
        public long corpGroupId;

        public GetCorpContactGroupRequest()
        {
        }

        public GetCorpContactGroupRequest(long corpGroupId)
        {
            this.corpGroupId = corpGroupId;
        }
    }

    [MessageContract(WrapperName = "GetCorpContactGroupResponse", WrapperNamespace = "http://www.elderix.com/ucs/ws/model", IsWrapped = true)]
    [DebuggerStepThroughAttribute()]
    [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
    [GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class GetCorpContactGroupResponse
    {
        [MessageBodyMember(Namespace = "http://www.elderix.com/ucs/ws/model", Order = 0)]
        public Elderix.Communicator.Models.CorpContactGroup corpContactGroup;

        public GetCorpContactGroupResponse()
        {
        }

        public GetCorpContactGroupResponse(Elderix.Communicator.Models.CorpContactGroup corpContactGroup)
        {
            this.corpContactGroup = corpContactGroup;
        }
    }

    [MessageContract(WrapperName = "GetCorpContactGroupsByType", WrapperNamespace = "http://www.elderix.com/ucs/ws/model", IsWrapped = true)]
    [DebuggerStepThroughAttribute()]
    [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
    [GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class GetCorpContactGroupsByTypeRequest
    {
        [MessageBodyMember(Namespace = "http://www.elderix.com/ucs/ws/model", Order = 0)]
        public CorpContactGroupType corpGroupType;

        public GetCorpContactGroupsByTypeRequest()
        {
        }

        public GetCorpContactGroupsByTypeRequest(CorpContactGroupType corpGroupType)
        {
            this.corpGroupType = corpGroupType;
        }
    }

    [MessageContract(WrapperName = "GetCorpContactGroupsByTypeResponse", WrapperNamespace = "http://www.elderix.com/ucs/ws/model", IsWrapped = true)]
    [DebuggerStepThroughAttribute()]
    [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
    [GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class GetCorpContactGroupsByTypeResponse
    {
        [MessageBodyMember(Namespace = "http://www.elderix.com/ucs/ws/model", Order = 0)]
        public Elderix.Communicator.Models.CorpContactGroups corpContactGroups;

        public GetCorpContactGroupsByTypeResponse()
        {
        }

        public GetCorpContactGroupsByTypeResponse(Elderix.Communicator.Models.CorpContactGroups corpContactGroups)
        {
            this.corpContactGroups = corpContactGroups;
        }
    }

    [MessageContract(WrapperName = "GetCorpContactGroups", WrapperNamespace = "http://www.elderix.com/ucs/ws/model", IsWrapped = true)]
    [DebuggerStepThroughAttribute()]
    [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
    [GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class GetCorpContactGroupsRequest
    {
        public GetCorpContactGroupsRequest()
        {
        }
    }

    [MessageContract(WrapperName = "RemoveCorpContactGroup", WrapperNamespace = "http://www.elderix.com/ucs/ws/model", IsWrapped = true)]
    [DebuggerStepThroughAttribute()]
    [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
    [GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class RemoveCorpContactGroupRequest
    {
        [MessageBodyMember(Namespace = "http://www.elderix.com/ucs/ws/model", Order = 0)]
        public long corpGroupId;

        public RemoveCorpContactGroupRequest()
        {
        }

        public RemoveCorpContactGroupRequest(long corpGroupId)
        {
            this.corpGroupId = corpGroupId;
        }
    }

    [MessageContract(WrapperName = "RemoveCorpContactGroupResponse", WrapperNamespace = "http://www.elderix.com/ucs/ws/model", IsWrapped = true)]
    [DebuggerStepThroughAttribute()]
    [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
    [GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class RemoveCorpContactGroupResponse
    {
        public RemoveCorpContactGroupResponse()
        {
        }
    }

    [MessageContract(WrapperName = "AddCorpContactGroupMember", WrapperNamespace = "http://www.elderix.com/ucs/ws/model", IsWrapped = true)]
    [DebuggerStepThroughAttribute()]
    [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
    [GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class AddCorpContactGroupMemberRequest
    {
        [MessageBodyMember(Namespace = "http://www.elderix.com/ucs/ws/model", Order = 0)]
        public long corpGroupId;

        [MessageBodyMember(Namespace = "http://www.elderix.com/ucs/ws/model", Order = 1)]
        public Elderix.Communicator.Models.CorpContactGroupMember corpContactGroupMember;

        public AddCorpContactGroupMemberRequest()
        {
        }

        public AddCorpContactGroupMemberRequest(long corpGroupId, Elderix.Communicator.Models.CorpContactGroupMember corpContactGroupMember)
        {
            this.corpGroupId = corpGroupId;
            this.corpContactGroupMember = corpContactGroupMember;
        }
    }

    [MessageContract(WrapperName = "AddCorpContactGroupMemberResponse", WrapperNamespace = "http://www.elderix.com/ucs/ws/model", IsWrapped = true)]
    [DebuggerStepThroughAttribute()]
    [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
    [GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class AddCorpContactGroupMemberResponse
    {
        public AddCorpContactGroupMemberResponse()
        {
        }
    }

    [MessageContract(WrapperName = "RemoveCorpContactGroupMember", WrapperNamespace = "http://www.elderix.com/ucs/ws/model", IsWrapped = true)]
    [DebuggerStepThroughAttribute()]
    [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
    [GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class RemoveCorpContactGroupMemberRequest
    {
        [MessageBodyMember(Namespace = "http://www.elderix.com/ucs/ws/model", Order = 0)]
        public long corpGroupId;

        [MessageBodyMember(Namespace = "http://www.elderix.com/ucs/ws/model", Order = 1)]
        public Elderix.Communicator.Models.CorpContactGroupMember corpContactGroupMember;

        public RemoveCorpContactGroupMemberRequest()
        {
        }

        public RemoveCorpContactGroupMemberRequest(long corpGroupId, Elderix.Communicator.Models.CorpContactGroupMember corpContactGroupMember)
        {
            this.corpGroupId = corpGroupId;
            this.corpContactGroupMember = corpContactGroupMember;
        }
    }

    [MessageContract(WrapperName = "RemoveCorpContactGroupMemberResponse", WrapperNamespace = "http://www.elderix.com/ucs/ws/model", IsWrapped = true)]
    [DebuggerStepThroughAttribute()]
    [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
    [GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class RemoveCorpContactGroupMemberResponse
    {
        public RemoveCorpContactGroupMemberResponse()
        {
        }
    }

    [MessageContract(WrapperName = "EditCorpContactGroupMembership", WrapperNamespace = "http://www.elderix.com/ucs/ws/model", IsWrapped = true)]
    [DebuggerStepThroughAttribute()]
    [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
    [GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class EditCorpContactGroupMembershipRequest
    {
        [MessageBodyMember(Namespace = "http://www.elderix.com/ucs/ws/model", Order = 0)]
        public long corpGroupId;

        [MessageBodyMember(Namespace = "http://www.elderix.com/ucs/ws/model", Order = 1)]
        public Elderix.Communicator.Models.CorpContactGroupMembers addMembers;

        [MessageBodyMember(Namespace = "http://www.elderix.com/ucs/ws/model", Order = 2)]
        public Elderix.Communicator.Models.CorpContactGroupMembers removeMembers;

        public EditCorpContactGroupMembershipRequest()
        {
        }

        public EditCorpContactGroupMembershipRequest(long corpGroupId, Elderix.Communicator.Models.CorpContactGroupMembers addMembers, Elderix.Communicator.Models.CorpContactGroupMembers removeMembers)
        {
            this.corpGroupId = corpGroupId;
            this.addMembers = addMembers;
            this.removeMembers = removeMembers;
        }
    }

    [MessageContract(WrapperName = "EditCorpContactGroupMembershipResponse", WrapperNamespace = "http://www.elderix.com/ucs/ws/model", IsWrapped = true)]
    [DebuggerStepThroughAttribute()]
    [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
    [GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class EditCorpContactGroupMembershipResponse
    {
        [MessageBodyMember(Namespace = "http://www.elderix.com/ucs/ws/model", Order = 0)]
        public Elderix.Communicator.Models.CorpContactGroupMembers corpContactGroupMembers;

        public EditCorpContactGroupMembershipResponse()
        {
        }

        public EditCorpContactGroupMembershipResponse(Elderix.Communicator.Models.CorpContactGroupMembers corpContactGroupMembers)
        {
            this.corpContactGroupMembers = corpContactGroupMembers;
        }
    }

    [MessageContract(WrapperName = "GetCorpContactGroupMembers", WrapperNamespace = "http://www.elderix.com/ucs/ws/model", IsWrapped = true)]
    [DebuggerStepThroughAttribute()]
    [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
    [GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class GetCorpContactGroupMembersRequest
    {
        [MessageBodyMember(Namespace = "http://www.elderix.com/ucs/ws/model", Order = 0)]
        public long corpGroupId;

        public GetCorpContactGroupMembersRequest()
        {
        }

        public GetCorpContactGroupMembersRequest(long corpGroupId)
        {
            this.corpGroupId = corpGroupId;
        }
    }

    [MessageContract(WrapperName = "GetCorpContactGroupMembersResponse", WrapperNamespace = "http://www.elderix.com/ucs/ws/model", IsWrapped = true)]
    [DebuggerStepThroughAttribute()]
    [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
    [GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class GetCorpContactGroupMembersResponse
    {
        [MessageBodyMember(Namespace = "http://www.elderix.com/ucs/ws/model", Order = 0)]
        public Elderix.Communicator.Models.CorpContactGroupMembers corpContactGroupMembers;

        public GetCorpContactGroupMembersResponse()
        {
        }

        public GetCorpContactGroupMembersResponse(Elderix.Communicator.Models.CorpContactGroupMembers corpContactGroupMembers)
        {
            this.corpContactGroupMembers = corpContactGroupMembers;
        }
    }

    [MessageContract(WrapperName = "HotdeskLogin", WrapperNamespace = "http://www.elderix.com/ucs/ws/model", IsWrapped = true)]
    [DebuggerStepThroughAttribute()]
    [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
    [GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class HotdeskLoginRequestRequest
    {
        [MessageBodyMember(Namespace = "http://www.elderix.com/ucs/ws/model", Order = 0)]
        public Elderix.Communicator.Models.LoginInfo loginDetails;

        public HotdeskLoginRequestRequest()
        {
        }

        public HotdeskLoginRequestRequest(Elderix.Communicator.Models.LoginInfo loginDetails)
        {
            this.loginDetails = loginDetails;
        }
    }

    [MessageContract(WrapperName = "HotdeskLoginResponse", WrapperNamespace = "http://www.elderix.com/ucs/ws/model", IsWrapped = true)]
    [DebuggerStepThroughAttribute()]
    [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
    [GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class HotdeskLoginRequestResponse
    {
        [MessageBodyMember(Namespace = "http://www.elderix.com/ucs/ws/model", Order = 0)]
        public Elderix.Communicator.Models.ResponseInfo response;

        public HotdeskLoginRequestResponse()
        {
        }

        public HotdeskLoginRequestResponse(Elderix.Communicator.Models.ResponseInfo response)
        {
            this.response = response;
        }
    }
}
