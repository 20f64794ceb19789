namespace Elderix.Communicator.WebServices.UCSWebService {
    using System.Diagnostics;
    using System.Xml.Serialization;
    using System.CodeDom.Compiler;
    using System;
    using System.ServiceModel;
    using System.ServiceModel.Channels;
    using System.ComponentModel;
    using Elderix.Communicator.Models;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class UCSServiceClient : System.ServiceModel.ClientBase<UCSService>, UCSService {
        public UCSServiceClient() {
        }
        
        public UCSServiceClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public UCSServiceClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public UCSServiceClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public UCSServiceClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetDirectoryContactFileResponse UCSService.GetDirectoryContactFile(GetDirectoryContactFileRequest request) {
            return base.Channel.GetDirectoryContactFile(request);
        }
        
        public Elderix.Communicator.Models.DirectoryContactFileRes GetDirectoryContactFile(System.DateTime timeStamp) {
            GetDirectoryContactFileRequest inValue = new GetDirectoryContactFileRequest();
            inValue.timeStamp = timeStamp;
            GetDirectoryContactFileResponse retVal = ((UCSService)(this)).GetDirectoryContactFile(inValue);
            return retVal.directoryContactFileRes;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        MakeWebCallResponse UCSService.MakeWebCall(MakeWebCallRequest request) {
            return base.Channel.MakeWebCall(request);
        }
        
        public Elderix.Communicator.Models.MakeWebCallResult MakeWebCall(string callingNumber, string calledNumber, Elderix.Communicator.Models.nameValuePairsList @params) {
            MakeWebCallRequest inValue = new MakeWebCallRequest();
            inValue.callingNumber = callingNumber;
            inValue.calledNumber = calledNumber;
            inValue.@params = @params;
            MakeWebCallResponse retVal = ((UCSService)(this)).MakeWebCall(inValue);
            return retVal.result;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        CreateDefaultAccountStatusesForUCAMobileUserResponse UCSService.CreateDefaultAccountStatusesForUCAMobileUser(CreateDefaultAccountStatusesForUCAMobileUserRequest request) {
            return base.Channel.CreateDefaultAccountStatusesForUCAMobileUser(request);
        }
        
        public void CreateDefaultAccountStatusesForUCAMobileUser(Elderix.Communicator.Models.nameValuePairsList nameTranslation) {
            CreateDefaultAccountStatusesForUCAMobileUserRequest inValue = new CreateDefaultAccountStatusesForUCAMobileUserRequest();
            inValue.nameTranslation = nameTranslation;
            ((UCSService)(this)).CreateDefaultAccountStatusesForUCAMobileUser(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        CreateDefaultAccountStatusesForUCAMobileUserResponse_v2 UCSService.CreateDefaultAccountStatusesForUCAMobileUser_v2(CreateDefaultAccountStatusesForUCAMobileUser_v2Request request) {
            return base.Channel.CreateDefaultAccountStatusesForUCAMobileUser_v2(request);
        }
        
        public void CreateDefaultAccountStatusesForUCAMobileUser_v2(string langauge = "") {
            CreateDefaultAccountStatusesForUCAMobileUser_v2Request inValue = new CreateDefaultAccountStatusesForUCAMobileUser_v2Request();
            inValue.language = langauge;
            ((UCSService)(this)).CreateDefaultAccountStatusesForUCAMobileUser_v2(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        EditAccountCredentialResponse UCSService.EditAccountCredential(EditAccountCredentialRequest request) {
            return base.Channel.EditAccountCredential(request);
        }
        
        public void EditAccountCredential(ref Elderix.Communicator.Models.AccountCredential accountCredential) {
            EditAccountCredentialRequest inValue = new EditAccountCredentialRequest();
            inValue.accountCredential = accountCredential;
            EditAccountCredentialResponse retVal = ((UCSService)(this)).EditAccountCredential(inValue);
            accountCredential = retVal.accountCredential;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetAccountInfoResponse UCSService.GetAccountInfo(GetAccountInfoRequest request) {
            return base.Channel.GetAccountInfo(request);
        }
        
        public Elderix.Communicator.Models.AccountInfo GetAccountInfo() {
            GetAccountInfoRequest inValue = new GetAccountInfoRequest();
            GetAccountInfoResponse retVal = ((UCSService)(this)).GetAccountInfo(inValue);
            return retVal.accountInfo;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        SetAccountInfoResponse UCSService.SetAccountInfo(SetAccountInfoRequest request) {
            return base.Channel.SetAccountInfo(request);
        }
        
        public void SetAccountInfo(ref Elderix.Communicator.Models.AccountInfo accountInfo) {
            SetAccountInfoRequest inValue = new SetAccountInfoRequest();
            inValue.accountInfo = accountInfo;
            SetAccountInfoResponse retVal = ((UCSService)(this)).SetAccountInfo(inValue);
            accountInfo = retVal.accountInfo;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        SetAccountPictureResponse UCSService.SetAccountPicture(SetAccountPictureRequest request) {
            return base.Channel.SetAccountPicture(request);
        }
        
        public string SetAccountPicture(Elderix.Communicator.Models.AccountPicture accountPicture) {
            SetAccountPictureRequest inValue = new SetAccountPictureRequest();
            inValue.accountPicture = accountPicture;
            SetAccountPictureResponse retVal = ((UCSService)(this)).SetAccountPicture(inValue);
            return retVal.pictureUrl;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        SetActiveLocationResponse UCSService.SetActiveLocation(SetActiveLocationRequest request) {
            return base.Channel.SetActiveLocation(request);
        }
        
        public void SetActiveLocation(ref string location) {
            SetActiveLocationRequest inValue = new SetActiveLocationRequest();
            inValue.location = location;
            SetActiveLocationResponse retVal = ((UCSService)(this)).SetActiveLocation(inValue);
            location = retVal.location;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        SetNATModeResponse UCSService.SetNATMode(SetNATModeRequest request) {
            return base.Channel.SetNATMode(request);
        }
        
        public void SetNATMode(ref PbxNATType mode, string alias_id) {
            SetNATModeRequest inValue = new SetNATModeRequest();
            inValue.mode = mode;
            inValue.alias_id = alias_id;
            SetNATModeResponse retVal = ((UCSService)(this)).SetNATMode(inValue);
            mode = retVal.mode;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetDialDigitRegexResponse UCSService.GetDialDigitRegex(GetDialDigitRegexRequest request) {
            return base.Channel.GetDialDigitRegex(request);
        }
        
        public Elderix.Communicator.Models.Regexs GetDialDigitRegex(RegexType regexType) {
            GetDialDigitRegexRequest inValue = new GetDialDigitRegexRequest();
            inValue.regexType = regexType;
            GetDialDigitRegexResponse retVal = ((UCSService)(this)).GetDialDigitRegex(inValue);
            return retVal.regexs;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetPeerDialPrefixFromPeerContactIdResponse UCSService.GetPeerDialPrefixFromPeerContactId(GetPeerDialPrefixFromPeerContactIdRequest request) {
            return base.Channel.GetPeerDialPrefixFromPeerContactId(request);
        }
        
        public string GetPeerDialPrefixFromPeerContactId(string contactId) {
            GetPeerDialPrefixFromPeerContactIdRequest inValue = new GetPeerDialPrefixFromPeerContactIdRequest();
            inValue.contactId = contactId;
            GetPeerDialPrefixFromPeerContactIdResponse retVal = ((UCSService)(this)).GetPeerDialPrefixFromPeerContactId(inValue);
            return retVal.peerDialPrefix;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetEnterprisePeerDialPrefixsResponse UCSService.GetEnterprisePeerDialPrefixs(GetEnterprisePeerDialPrefixsRequest request) {
            return base.Channel.GetEnterprisePeerDialPrefixs(request);
        }
        
        public Elderix.Communicator.Models.contactNVPairsList GetEnterprisePeerDialPrefixs() {
            GetEnterprisePeerDialPrefixsRequest inValue = new GetEnterprisePeerDialPrefixsRequest();
            GetEnterprisePeerDialPrefixsResponse retVal = ((UCSService)(this)).GetEnterprisePeerDialPrefixs(inValue);
            return retVal.peerServerIDDialPrefixs;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetDirectoryContactsResponse UCSService.GetDirectoryContacts(GetDirectoryContactsRequest request) {
            return base.Channel.GetDirectoryContacts(request);
        }
        
        public Elderix.Communicator.Models.Contacts GetDirectoryContacts(Elderix.Communicator.Models.ContactIds contactIds) {
            GetDirectoryContactsRequest inValue = new GetDirectoryContactsRequest();
            inValue.contactIds = contactIds;
            GetDirectoryContactsResponse retVal = ((UCSService)(this)).GetDirectoryContacts(inValue);
            return retVal.contacts;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        SynchronizeDirectoryContactsResponse UCSService.SynchronizeDirectoryContacts(SynchronizeDirectoryContactsRequest request) {
            return base.Channel.SynchronizeDirectoryContacts(request);
        }
        
        public Elderix.Communicator.Models.ContactSync SynchronizeDirectoryContacts(System.DateTime timeStamp) {
            SynchronizeDirectoryContactsRequest inValue = new SynchronizeDirectoryContactsRequest();
            inValue.timeStamp = timeStamp;
            SynchronizeDirectoryContactsResponse retVal = ((UCSService)(this)).SynchronizeDirectoryContacts(inValue);
            return retVal.contactSync;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        AddDestinationResponse UCSService.AddDestination(AddDestinationRequest request) {
            return base.Channel.AddDestination(request);
        }
        
        public void AddDestination(ref Elderix.Communicator.Models.Destination destination) {
            AddDestinationRequest inValue = new AddDestinationRequest();
            inValue.destination = destination;
            AddDestinationResponse retVal = ((UCSService)(this)).AddDestination(inValue);
            destination = retVal.destination;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetDestinationResponse UCSService.GetDestination(GetDestinationRequest request) {
            return base.Channel.GetDestination(request);
        }
        
        public Elderix.Communicator.Models.Destination GetDestination(long destinationId) {
            GetDestinationRequest inValue = new GetDestinationRequest();
            inValue.destinationId = destinationId;
            GetDestinationResponse retVal = ((UCSService)(this)).GetDestination(inValue);
            return retVal.destination;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        EditDestinationResponse UCSService.EditDestination(EditDestinationRequest request) {
            return base.Channel.EditDestination(request);
        }
        
        public void EditDestination(ref Elderix.Communicator.Models.Destination destination) {
            EditDestinationRequest inValue = new EditDestinationRequest();
            inValue.destination = destination;
            EditDestinationResponse retVal = ((UCSService)(this)).EditDestination(inValue);
            destination = retVal.destination;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        RemoveDestinationResponse UCSService.RemoveDestination(RemoveDestinationRequest request) {
            return base.Channel.RemoveDestination(request);
        }
        
        public void RemoveDestination(long destinationId) {
            RemoveDestinationRequest inValue = new RemoveDestinationRequest();
            inValue.destinationId = destinationId;
            ((UCSService)(this)).RemoveDestination(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetDestinationsResponse UCSService.GetDestinations(GetDestinationsRequest request) {
            return base.Channel.GetDestinations(request);
        }
        
        public Elderix.Communicator.Models.Destinations GetDestinations() {
            GetDestinationsRequest inValue = new GetDestinationsRequest();
            GetDestinationsResponse retVal = ((UCSService)(this)).GetDestinations(inValue);
            return retVal.destinations;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetFeaturesResponse UCSService.GetFeatures(GetFeaturesRequest request) {
            return base.Channel.GetFeatures(request);
        }
        
        public Elderix.Communicator.Models.Features GetFeatures() {
            GetFeaturesRequest inValue = new GetFeaturesRequest();
            GetFeaturesResponse retVal = ((UCSService)(this)).GetFeatures(inValue);
            return retVal.features;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetFeatures_v2Response UCSService.GetFeatures_v2(GetFeatures_v2Request request) {
            return base.Channel.GetFeatures_v2(request);
        }
        
        public Elderix.Communicator.Models.Features_v2 GetFeatures_v2() {
            GetFeatures_v2Request inValue = new GetFeatures_v2Request();
            GetFeatures_v2Response retVal = ((UCSService)(this)).GetFeatures_v2(inValue);
            return retVal.features;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        AddStatusResponse UCSService.AddStatus(AddStatusRequest request) {
            return base.Channel.AddStatus(request);
        }
        
        public void AddStatus(ref Elderix.Communicator.Models.Status status) {
            AddStatusRequest inValue = new AddStatusRequest();
            inValue.status = status;
            AddStatusResponse retVal = ((UCSService)(this)).AddStatus(inValue);
            status = retVal.status;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetStatusResponse UCSService.GetStatus(GetStatusRequest request) {
            return base.Channel.GetStatus(request);
        }
        
        public Elderix.Communicator.Models.Status GetStatus(long statusId) {
            GetStatusRequest inValue = new GetStatusRequest();
            inValue.statusId = statusId;
            GetStatusResponse retVal = ((UCSService)(this)).GetStatus(inValue);
            return retVal.status;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        EditStatusResponse UCSService.EditStatus(EditStatusRequest request) {
            return base.Channel.EditStatus(request);
        }
        
        public void EditStatus(ref Elderix.Communicator.Models.Status status) {
            EditStatusRequest inValue = new EditStatusRequest();
            inValue.status = status;
            EditStatusResponse retVal = ((UCSService)(this)).EditStatus(inValue);
            status = retVal.status;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        RemoveStatusResponse UCSService.RemoveStatus(RemoveStatusRequest request) {
            return base.Channel.RemoveStatus(request);
        }
        
        public void RemoveStatus(long statusId) {
            RemoveStatusRequest inValue = new RemoveStatusRequest();
            inValue.statusId = statusId;
            ((UCSService)(this)).RemoveStatus(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetStatusesResponse UCSService.GetStatuses(GetStatusesRequest request) {
            return base.Channel.GetStatuses(request);
        }
        
        public Elderix.Communicator.Models.Statuses GetStatuses(string accountId) {
            GetStatusesRequest inValue = new GetStatusesRequest();
            inValue.accountId = accountId;
            GetStatusesResponse retVal = ((UCSService)(this)).GetStatuses(inValue);
            return retVal.statuses;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetStatusSnapShotResponse UCSService.GetStatusSnapShot(GetStatusSnapShotRequest request) {
            return base.Channel.GetStatusSnapShot(request);
        }
        
        public Elderix.Communicator.Models.StatusSnapShot GetStatusSnapShot(string accountId) {
            GetStatusSnapShotRequest inValue = new GetStatusSnapShotRequest();
            inValue.accountId = accountId;
            GetStatusSnapShotResponse retVal = ((UCSService)(this)).GetStatusSnapShot(inValue);
            return retVal.status;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetCurrentStatusResponse UCSService.GetCurrentStatus(GetCurrentStatusRequest request) {
            return base.Channel.GetCurrentStatus(request);
        }
        
        public Elderix.Communicator.Models.UserStatus GetCurrentStatus(string accountId) {
            GetCurrentStatusRequest inValue = new GetCurrentStatusRequest();
            inValue.accountId = accountId;
            GetCurrentStatusResponse retVal = ((UCSService)(this)).GetCurrentStatus(inValue);
            return retVal.status;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        SetCurrentStatusResponse UCSService.SetCurrentStatus(SetCurrentStatusRequest request) {
            return base.Channel.SetCurrentStatus(request);
        }
        
        public void SetCurrentStatus(Elderix.Communicator.Models.UserStatus status, string accountId) {
            SetCurrentStatusRequest inValue = new SetCurrentStatusRequest();
            inValue.status = status;
            inValue.accountId = accountId;
            ((UCSService)(this)).SetCurrentStatus(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        SetCurrentStatusIdResponse UCSService.SetCurrentStatusId(SetCurrentStatusIdRequest request) {
            return base.Channel.SetCurrentStatusId(request);
        }
        
        public void SetCurrentStatusId(long statusId, string accountId) {
            SetCurrentStatusIdRequest inValue = new SetCurrentStatusIdRequest();
            inValue.statusId = statusId;
            inValue.accountId = accountId;
            ((UCSService)(this)).SetCurrentStatusId(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        SetCurrentStatusIMStatusResponse UCSService.SetCurrentStatusIMStatus(SetCurrentStatusIMStatusRequest request) {
            return base.Channel.SetCurrentStatusIMStatus(request);
        }
        
        public void SetCurrentStatusIMStatus(Elderix.Communicator.Models.IMStatuses imStatus, string accountId) {
            SetCurrentStatusIMStatusRequest inValue = new SetCurrentStatusIMStatusRequest();
            inValue.imStatus = imStatus;
            inValue.accountId = accountId;
            ((UCSService)(this)).SetCurrentStatusIMStatus(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        SetCurrentStatusIMInlineTextResponse UCSService.SetCurrentStatusIMInlineText(SetCurrentStatusIMInlineTextRequest request) {
            return base.Channel.SetCurrentStatusIMInlineText(request);
        }
        
        public void SetCurrentStatusIMInlineText(string imInlineText, string accountId) {
            SetCurrentStatusIMInlineTextRequest inValue = new SetCurrentStatusIMInlineTextRequest();
            inValue.imInlineText = imInlineText;
            inValue.accountId = accountId;
            ((UCSService)(this)).SetCurrentStatusIMInlineText(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        SetCurrentStatusCalendarAdvisoryResponse UCSService.SetCurrentStatusCalendarAdvisory(SetCurrentStatusCalendarAdvisoryRequest request) {
            return base.Channel.SetCurrentStatusCalendarAdvisory(request);
        }
        
        public void SetCurrentStatusCalendarAdvisory(string calendarAdvisory, string accountId) {
            SetCurrentStatusCalendarAdvisoryRequest inValue = new SetCurrentStatusCalendarAdvisoryRequest();
            inValue.calendarAdvisory = calendarAdvisory;
            inValue.accountId = accountId;
            ((UCSService)(this)).SetCurrentStatusCalendarAdvisory(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        UploadFileResponse UCSService.UploadFile(UploadFileRequest request) {
            return base.Channel.UploadFile(request);
        }
        
        public Elderix.Communicator.Models.FileDataResponse UploadFile(Elderix.Communicator.Models.FileData fileData) {
            UploadFileRequest inValue = new UploadFileRequest();
            inValue.fileData = fileData;
            UploadFileResponse retVal = ((UCSService)(this)).UploadFile(inValue);
            return retVal.fileDataResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetVersionResponse UCSService.GetVersion(GetVersionRequest request) {
            return base.Channel.GetVersion(request);
        }
        
        public System.Version GetVersion(ClientType clientType) {
            GetVersionRequest inValue = new GetVersionRequest();
            inValue.clientType = clientType;
            GetVersionResponse retVal = ((UCSService)(this)).GetVersion(inValue);
            return retVal.version;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetAccountCodesResponse UCSService.GetAccountCodes(GetAccountCodesRequest request) {
            return base.Channel.GetAccountCodes(request);
        }
        
        public Elderix.Communicator.Models.AccountCodes GetAccountCodes() {
            GetAccountCodesRequest inValue = new GetAccountCodesRequest();
            GetAccountCodesResponse retVal = ((UCSService)(this)).GetAccountCodes(inValue);
            return retVal.accountCodes;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetBusyReasonsResponse UCSService.GetBusyReasons(GetBusyReasonsRequest request) {
            return base.Channel.GetBusyReasons(request);
        }
        
        public Elderix.Communicator.Models.BusyReasons GetBusyReasons() {
            GetBusyReasonsRequest inValue = new GetBusyReasonsRequest();
            GetBusyReasonsResponse retVal = ((UCSService)(this)).GetBusyReasons(inValue);
            return retVal.busyReasons;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetGroupsResponse UCSService.GetGroups(GetGroupsRequest request) {
            return base.Channel.GetGroups(request);
        }
        
        public Elderix.Communicator.Models.Groups GetGroups() {
            GetGroupsRequest inValue = new GetGroupsRequest();
            GetGroupsResponse retVal = ((UCSService)(this)).GetGroups(inValue);
            return retVal.groups;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetServerInfoResponse UCSService.GetServerInfo(GetServerInfoRequest request) {
            return base.Channel.GetServerInfo(request);
        }
        
        public Elderix.Communicator.Models.ServerInfo GetServerInfo() {
            GetServerInfoRequest inValue = new GetServerInfoRequest();
            GetServerInfoResponse retVal = ((UCSService)(this)).GetServerInfo(inValue);
            return retVal.ServerInfo;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetPasswordStrengthDetailsResponse UCSService.GetPasswordStrengthDetails(GetPasswordStrengthDetailsRequest request) {
            return base.Channel.GetPasswordStrengthDetails(request);
        }
        
        public Elderix.Communicator.Models.PasswordStrengthDescriptor GetPasswordStrengthDetails() {
            GetPasswordStrengthDetailsRequest inValue = new GetPasswordStrengthDetailsRequest();
            GetPasswordStrengthDetailsResponse retVal = ((UCSService)(this)).GetPasswordStrengthDetails(inValue);
            return retVal.PasswordStrengthDetails;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetRuleActionResponse UCSService.GetRuleAction(GetRuleActionRequest request) {
            return base.Channel.GetRuleAction(request);
        }
        
        public Elderix.Communicator.Models.PreferentialRoutingRule GetRuleAction(long id) {
            GetRuleActionRequest inValue = new GetRuleActionRequest();
            inValue.id = id;
            GetRuleActionResponse retVal = ((UCSService)(this)).GetRuleAction(inValue);
            return retVal.ruleAction;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetRuleActionsResponse UCSService.GetRuleActions(GetRuleActionsRequest request) {
            return base.Channel.GetRuleActions(request);
        }
        
        public Elderix.Communicator.Models.RuleActions GetRuleActions(long statusId) {
            GetRuleActionsRequest inValue = new GetRuleActionsRequest();
            inValue.statusId = statusId;
            GetRuleActionsResponse retVal = ((UCSService)(this)).GetRuleActions(inValue);
            return retVal.ruleActions;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        AddRuleActionResponse UCSService.AddRuleAction(AddRuleActionRequest request) {
            return base.Channel.AddRuleAction(request);
        }
        
        public void AddRuleAction(ref Elderix.Communicator.Models.PreferentialRoutingRule ruleAction) {
            AddRuleActionRequest inValue = new AddRuleActionRequest();
            inValue.ruleAction = ruleAction;
            AddRuleActionResponse retVal = ((UCSService)(this)).AddRuleAction(inValue);
            ruleAction = retVal.ruleAction;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        EditRuleActionResponse UCSService.EditRuleAction(EditRuleActionRequest request) {
            return base.Channel.EditRuleAction(request);
        }
        
        public void EditRuleAction(ref Elderix.Communicator.Models.PreferentialRoutingRule ruleAction) {
            EditRuleActionRequest inValue = new EditRuleActionRequest();
            inValue.ruleAction = ruleAction;
            EditRuleActionResponse retVal = ((UCSService)(this)).EditRuleAction(inValue);
            ruleAction = retVal.ruleAction;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        RemoveRuleActionResponse UCSService.RemoveRuleAction(RemoveRuleActionRequest request) {
            return base.Channel.RemoveRuleAction(request);
        }
        
        public void RemoveRuleAction(ref Elderix.Communicator.Models.PreferentialRoutingRule ruleAction) {
            RemoveRuleActionRequest inValue = new RemoveRuleActionRequest();
            inValue.ruleAction = ruleAction;
            RemoveRuleActionResponse retVal = ((UCSService)(this)).RemoveRuleAction(inValue);
            ruleAction = retVal.ruleAction;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        AddEmailResponse UCSService.AddEmail(AddEmailRequest request) {
            return base.Channel.AddEmail(request);
        }
        
        public void AddEmail(ref Elderix.Communicator.Models.EmailDestination email) {
            AddEmailRequest inValue = new AddEmailRequest();
            inValue.email = email;
            AddEmailResponse retVal = ((UCSService)(this)).AddEmail(inValue);
            email = retVal.email;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetEmailResponse UCSService.GetEmail(GetEmailRequest request) {
            return base.Channel.GetEmail(request);
        }
        
        public Elderix.Communicator.Models.EmailDestination GetEmail(long emailId) {
            GetEmailRequest inValue = new GetEmailRequest();
            inValue.emailId = emailId;
            GetEmailResponse retVal = ((UCSService)(this)).GetEmail(inValue);
            return retVal.email;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        EditEmailResponse UCSService.EditEmail(EditEmailRequest request) {
            return base.Channel.EditEmail(request);
        }
        
        public void EditEmail(ref Elderix.Communicator.Models.EmailDestination email) {
            EditEmailRequest inValue = new EditEmailRequest();
            inValue.email = email;
            EditEmailResponse retVal = ((UCSService)(this)).EditEmail(inValue);
            email = retVal.email;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        RemoveEmailResponse UCSService.RemoveEmail(RemoveEmailRequest request) {
            return base.Channel.RemoveEmail(request);
        }
        
        public void RemoveEmail(long emailId) {
            RemoveEmailRequest inValue = new RemoveEmailRequest();
            inValue.emailId = emailId;
            ((UCSService)(this)).RemoveEmail(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetEmailsResponse UCSService.GetEmails(GetEmailsRequest request) {
            return base.Channel.GetEmails(request);
        }
        
        public Elderix.Communicator.Models.Emails GetEmails() {
            GetEmailsRequest inValue = new GetEmailsRequest();
            GetEmailsResponse retVal = ((UCSService)(this)).GetEmails(inValue);
            return retVal.emails;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        AddPresenceResponse UCSService.AddPresence(AddPresenceRequest request) {
            return base.Channel.AddPresence(request);
        }
        
        public void AddPresence(ref Elderix.Communicator.Models.IMAddressDestination presence) {
            AddPresenceRequest inValue = new AddPresenceRequest();
            inValue.presence = presence;
            AddPresenceResponse retVal = ((UCSService)(this)).AddPresence(inValue);
            presence = retVal.presence;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetPresenceResponse UCSService.GetPresence(GetPresenceRequest request) {
            return base.Channel.GetPresence(request);
        }
        
        public Elderix.Communicator.Models.IMAddressDestination GetPresence(long presenceId) {
            GetPresenceRequest inValue = new GetPresenceRequest();
            inValue.presenceId = presenceId;
            GetPresenceResponse retVal = ((UCSService)(this)).GetPresence(inValue);
            return retVal.presence;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        EditPresenceResponse UCSService.EditPresence(EditPresenceRequest request) {
            return base.Channel.EditPresence(request);
        }
        
        public void EditPresence(ref Elderix.Communicator.Models.IMAddressDestination presence) {
            EditPresenceRequest inValue = new EditPresenceRequest();
            inValue.presence = presence;
            EditPresenceResponse retVal = ((UCSService)(this)).EditPresence(inValue);
            presence = retVal.presence;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        RemovePresenceResponse UCSService.RemovePresence(RemovePresenceRequest request) {
            return base.Channel.RemovePresence(request);
        }
        
        public void RemovePresence(long presenceId) {
            RemovePresenceRequest inValue = new RemovePresenceRequest();
            inValue.presenceId = presenceId;
            ((UCSService)(this)).RemovePresence(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetPresencesResponse UCSService.GetPresences(GetPresencesRequest request) {
            return base.Channel.GetPresences(request);
        }
        
        public Elderix.Communicator.Models.Presences GetPresences() {
            GetPresencesRequest inValue = new GetPresencesRequest();
            GetPresencesResponse retVal = ((UCSService)(this)).GetPresences(inValue);
            return retVal.presences;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetCallLogResponse UCSService.GetCallLog(GetCallLogRequest request) {
            return base.Channel.GetCallLog(request);
        }
        
        public Elderix.Communicator.Models.CallLog GetCallLog(CallLogType type, int callLogId) {
            GetCallLogRequest inValue = new GetCallLogRequest();
            inValue.type = type;
            inValue.callLogId = callLogId;
            GetCallLogResponse retVal = ((UCSService)(this)).GetCallLog(inValue);
            return retVal.callLog;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetCallLogsResponse UCSService.GetCallLogs(GetCallLogsRequest request) {
            return base.Channel.GetCallLogs(request);
        }
        
        public Elderix.Communicator.Models.CallLogs GetCallLogs(CallLogType type) {
            GetCallLogsRequest inValue = new GetCallLogsRequest();
            inValue.type = type;
            GetCallLogsResponse retVal = ((UCSService)(this)).GetCallLogs(inValue);
            return retVal.callLogs;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetCallLogsByDateResponse UCSService.GetCallLogsByDate(GetCallLogsByDateRequest request) {
            return base.Channel.GetCallLogsByDate(request);
        }
        
        public Elderix.Communicator.Models.CallLogs GetCallLogsByDate(CallLogType type, System.DateTime dateTime, System.DateTime currentTime) {
            GetCallLogsByDateRequest inValue = new GetCallLogsByDateRequest();
            inValue.type = type;
            inValue.dateTime = dateTime;
            inValue.currentTime = currentTime;
            GetCallLogsByDateResponse retVal = ((UCSService)(this)).GetCallLogsByDate(inValue);
            return retVal.callLogs;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        AddUsbDeviceResponse UCSService.AddUsbDevice(AddUsbDeviceRequest request) {
            return base.Channel.AddUsbDevice(request);
        }
        
        public void AddUsbDevice(ref Elderix.Communicator.Models.UsbDevice usbDevice) {
            AddUsbDeviceRequest inValue = new AddUsbDeviceRequest();
            inValue.usbDevice = usbDevice;
            AddUsbDeviceResponse retVal = ((UCSService)(this)).AddUsbDevice(inValue);
            usbDevice = retVal.usbDevice;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetUsbDeviceResponse UCSService.GetUsbDevice(GetUsbDeviceRequest request) {
            return base.Channel.GetUsbDevice(request);
        }
        
        public Elderix.Communicator.Models.UsbDevice GetUsbDevice(long usbDeviceId) {
            GetUsbDeviceRequest inValue = new GetUsbDeviceRequest();
            inValue.usbDeviceId = usbDeviceId;
            GetUsbDeviceResponse retVal = ((UCSService)(this)).GetUsbDevice(inValue);
            return retVal.usbDevice;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        EditUsbDeviceResponse UCSService.EditUsbDevice(EditUsbDeviceRequest request) {
            return base.Channel.EditUsbDevice(request);
        }
        
        public void EditUsbDevice(ref Elderix.Communicator.Models.UsbDevice usbDevice) {
            EditUsbDeviceRequest inValue = new EditUsbDeviceRequest();
            inValue.usbDevice = usbDevice;
            EditUsbDeviceResponse retVal = ((UCSService)(this)).EditUsbDevice(inValue);
            usbDevice = retVal.usbDevice;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        RemoveUsbDeviceResponse UCSService.RemoveUsbDevice(RemoveUsbDeviceRequest request) {
            return base.Channel.RemoveUsbDevice(request);
        }
        
        public void RemoveUsbDevice(long usbDeviceId) {
            RemoveUsbDeviceRequest inValue = new RemoveUsbDeviceRequest();
            inValue.usbDeviceId = usbDeviceId;
            ((UCSService)(this)).RemoveUsbDevice(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetUsbDevicesResponse UCSService.GetUsbDevices(GetUsbDevicesRequest request) {
            return base.Channel.GetUsbDevices(request);
        }
        
        public Elderix.Communicator.Models.UsbDevices GetUsbDevices() {
            GetUsbDevicesRequest inValue = new GetUsbDevicesRequest();
            GetUsbDevicesResponse retVal = ((UCSService)(this)).GetUsbDevices(inValue);
            return retVal.usbDevices;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        AddLaunchPadResponse UCSService.AddLaunchPad(AddLaunchPadRequest request) {
            return base.Channel.AddLaunchPad(request);
        }
        
        public void AddLaunchPad(ref LaunchPad LaunchPad) {
            AddLaunchPadRequest inValue = new AddLaunchPadRequest();
            inValue.LaunchPad = LaunchPad;
            AddLaunchPadResponse retVal = ((UCSService)(this)).AddLaunchPad(inValue);
            LaunchPad = retVal.LaunchPad;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetLaunchPadResponse UCSService.GetLaunchPad(GetLaunchPadRequest request) {
            return base.Channel.GetLaunchPad(request);
        }
        
        public LaunchPad GetLaunchPad(long LaunchPadId) {
            GetLaunchPadRequest inValue = new GetLaunchPadRequest();
            inValue.LaunchPadId = LaunchPadId;
            GetLaunchPadResponse retVal = ((UCSService)(this)).GetLaunchPad(inValue);
            return retVal.LaunchPad;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        EditLaunchPadResponse UCSService.EditLaunchPad(EditLaunchPadRequest request) {
            return base.Channel.EditLaunchPad(request);
        }
        
        public void EditLaunchPad(ref LaunchPad LaunchPad) {
            EditLaunchPadRequest inValue = new EditLaunchPadRequest();
            inValue.LaunchPad = LaunchPad;
            EditLaunchPadResponse retVal = ((UCSService)(this)).EditLaunchPad(inValue);
            LaunchPad = retVal.LaunchPad;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        RemoveLaunchPadResponse UCSService.RemoveLaunchPad(RemoveLaunchPadRequest request) {
            return base.Channel.RemoveLaunchPad(request);
        }
        
        public void RemoveLaunchPad(long LaunchPadId) {
            RemoveLaunchPadRequest inValue = new RemoveLaunchPadRequest();
            inValue.LaunchPadId = LaunchPadId;
            ((UCSService)(this)).RemoveLaunchPad(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetLaunchPadsResponse UCSService.GetLaunchPads(GetLaunchPadsRequest request) {
            return base.Channel.GetLaunchPads(request);
        }
        
        public LaunchPads GetLaunchPads() {
            GetLaunchPadsRequest inValue = new GetLaunchPadsRequest();
            GetLaunchPadsResponse retVal = ((UCSService)(this)).GetLaunchPads(inValue);
            return retVal.LaunchPads;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        AddCorporateLocationResponse UCSService.AddCorporateLocation(AddCorporateLocationRequest request) {
            return base.Channel.AddCorporateLocation(request);
        }
        
        public void AddCorporateLocation(ref Elderix.Communicator.Models.CorporateLocation corporateLocation) {
            AddCorporateLocationRequest inValue = new AddCorporateLocationRequest();
            inValue.corporateLocation = corporateLocation;
            AddCorporateLocationResponse retVal = ((UCSService)(this)).AddCorporateLocation(inValue);
            corporateLocation = retVal.corporateLocation;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetCorporateLocationResponse UCSService.GetCorporateLocation(GetCorporateLocationRequest request) {
            return base.Channel.GetCorporateLocation(request);
        }
        
        public Elderix.Communicator.Models.CorporateLocation GetCorporateLocation(long corporateLocationId) {
            GetCorporateLocationRequest inValue = new GetCorporateLocationRequest();
            inValue.corporateLocationId = corporateLocationId;
            GetCorporateLocationResponse retVal = ((UCSService)(this)).GetCorporateLocation(inValue);
            return retVal.corporateLocation;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        EditCorporateLocationResponse UCSService.EditCorporateLocation(EditCorporateLocationRequest request) {
            return base.Channel.EditCorporateLocation(request);
        }
        
        public void EditCorporateLocation(ref Elderix.Communicator.Models.CorporateLocation corporateLocation) {
            EditCorporateLocationRequest inValue = new EditCorporateLocationRequest();
            inValue.corporateLocation = corporateLocation;
            EditCorporateLocationResponse retVal = ((UCSService)(this)).EditCorporateLocation(inValue);
            corporateLocation = retVal.corporateLocation;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        RemoveCorporateLocationResponse UCSService.RemoveCorporateLocation(RemoveCorporateLocationRequest request) {
            return base.Channel.RemoveCorporateLocation(request);
        }
        
        public void RemoveCorporateLocation(long corporateLocationId) {
            RemoveCorporateLocationRequest inValue = new RemoveCorporateLocationRequest();
            inValue.corporateLocationId = corporateLocationId;
            ((UCSService)(this)).RemoveCorporateLocation(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetCorporateLocationsResponse UCSService.GetCorporateLocations(GetCorporateLocationsRequest request) {
            return base.Channel.GetCorporateLocations(request);
        }
        
        public Elderix.Communicator.Models.CorporateLocations GetCorporateLocations() {
            GetCorporateLocationsRequest inValue = new GetCorporateLocationsRequest();
            GetCorporateLocationsResponse retVal = ((UCSService)(this)).GetCorporateLocations(inValue);
            return retVal.corporateLocations;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        AddStatusAlarmResponse UCSService.AddStatusAlarm(AddStatusAlarmRequest request) {
            return base.Channel.AddStatusAlarm(request);
        }
        
        public void AddStatusAlarm(ref Elderix.Communicator.Models.StatusAlarm statusAlarm) {
            AddStatusAlarmRequest inValue = new AddStatusAlarmRequest();
            inValue.statusAlarm = statusAlarm;
            AddStatusAlarmResponse retVal = ((UCSService)(this)).AddStatusAlarm(inValue);
            statusAlarm = retVal.statusAlarm;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetStatusAlarmResponse UCSService.GetStatusAlarm(GetStatusAlarmRequest request) {
            return base.Channel.GetStatusAlarm(request);
        }
        
        public Elderix.Communicator.Models.StatusAlarm GetStatusAlarm(int statusAlarmId, string timezone) {
            GetStatusAlarmRequest inValue = new GetStatusAlarmRequest();
            inValue.statusAlarmId = statusAlarmId;
            inValue.timezone = timezone;
            GetStatusAlarmResponse retVal = ((UCSService)(this)).GetStatusAlarm(inValue);
            return retVal.statusAlarm;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        EditStatusAlarmResponse UCSService.EditStatusAlarm(EditStatusAlarmRequest request) {
            return base.Channel.EditStatusAlarm(request);
        }
        
        public void EditStatusAlarm(ref Elderix.Communicator.Models.StatusAlarm statusAlarm) {
            EditStatusAlarmRequest inValue = new EditStatusAlarmRequest();
            inValue.statusAlarm = statusAlarm;
            EditStatusAlarmResponse retVal = ((UCSService)(this)).EditStatusAlarm(inValue);
            statusAlarm = retVal.statusAlarm;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        RemoveStatusAlarmResponse UCSService.RemoveStatusAlarm(RemoveStatusAlarmRequest request) {
            return base.Channel.RemoveStatusAlarm(request);
        }
        
        public void RemoveStatusAlarm(int statusAlarmId) {
            RemoveStatusAlarmRequest inValue = new RemoveStatusAlarmRequest();
            inValue.statusAlarmId = statusAlarmId;
            ((UCSService)(this)).RemoveStatusAlarm(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetStatusAlarmsResponse UCSService.GetStatusAlarms(GetStatusAlarmsRequest request) {
            return base.Channel.GetStatusAlarms(request);
        }
        
        public Elderix.Communicator.Models.StatusAlarms GetStatusAlarms(string timezone) {
            GetStatusAlarmsRequest inValue = new GetStatusAlarmsRequest();
            inValue.timezone = timezone;
            GetStatusAlarmsResponse retVal = ((UCSService)(this)).GetStatusAlarms(inValue);
            return retVal.statusAlarms;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        AddCorpContactGroupResponse UCSService.AddCorpContactGroup(AddCorpContactGroupRequest request) {
            return base.Channel.AddCorpContactGroup(request);
        }
        
        public void AddCorpContactGroup(ref Elderix.Communicator.Models.CorpContactGroup corpContactGroup) {
            AddCorpContactGroupRequest inValue = new AddCorpContactGroupRequest();
            inValue.corpContactGroup = corpContactGroup;
            AddCorpContactGroupResponse retVal = ((UCSService)(this)).AddCorpContactGroup(inValue);
            corpContactGroup = retVal.corpContactGroup;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        EditCorpContactGroupResponse UCSService.EditCorpContactGroup(EditCorpContactGroupRequest request) {
            return base.Channel.EditCorpContactGroup(request);
        }
        
        public void EditCorpContactGroup(ref Elderix.Communicator.Models.CorpContactGroup corpContactGroup) {
            EditCorpContactGroupRequest inValue = new EditCorpContactGroupRequest();
            inValue.corpContactGroup = corpContactGroup;
            EditCorpContactGroupResponse retVal = ((UCSService)(this)).EditCorpContactGroup(inValue);
            corpContactGroup = retVal.corpContactGroup;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetCorpContactGroupResponse UCSService.GetCorpContactGroup(GetCorpContactGroupRequest request) {
            return base.Channel.GetCorpContactGroup(request);
        }
        
        public Elderix.Communicator.Models.CorpContactGroup GetCorpContactGroup(long corpGroupId) {
            GetCorpContactGroupRequest inValue = new GetCorpContactGroupRequest();
            inValue.corpGroupId = corpGroupId;
            GetCorpContactGroupResponse retVal = ((UCSService)(this)).GetCorpContactGroup(inValue);
            return retVal.corpContactGroup;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetCorpContactGroupsByTypeResponse UCSService.GetCorpContactGroupsByType(GetCorpContactGroupsByTypeRequest request) {
            return base.Channel.GetCorpContactGroupsByType(request);
        }
        
        public Elderix.Communicator.Models.CorpContactGroups GetCorpContactGroupsByType(CorpContactGroupType corpGroupType) {
            GetCorpContactGroupsByTypeRequest inValue = new GetCorpContactGroupsByTypeRequest();
            inValue.corpGroupType = corpGroupType;
            GetCorpContactGroupsByTypeResponse retVal = ((UCSService)(this)).GetCorpContactGroupsByType(inValue);
            return retVal.corpContactGroups;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetCorpContactGroupsByTypeResponse UCSService.GetCorpContactGroups(GetCorpContactGroupsRequest request) {
            return base.Channel.GetCorpContactGroups(request);
        }
        
        public Elderix.Communicator.Models.CorpContactGroups GetCorpContactGroups() {
            GetCorpContactGroupsRequest inValue = new GetCorpContactGroupsRequest();
            GetCorpContactGroupsByTypeResponse retVal = ((UCSService)(this)).GetCorpContactGroups(inValue);
            return retVal.corpContactGroups;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        RemoveCorpContactGroupResponse UCSService.RemoveCorpContactGroup(RemoveCorpContactGroupRequest request) {
            return base.Channel.RemoveCorpContactGroup(request);
        }
        
        public void RemoveCorpContactGroup(long corpGroupId) {
            RemoveCorpContactGroupRequest inValue = new RemoveCorpContactGroupRequest();
            inValue.corpGroupId = corpGroupId;
            ((UCSService)(this)).RemoveCorpContactGroup(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        AddCorpContactGroupMemberResponse UCSService.AddCorpContactGroupMember(AddCorpContactGroupMemberRequest request) {
            return base.Channel.AddCorpContactGroupMember(request);
        }
        
        public void AddCorpContactGroupMember(long corpGroupId, Elderix.Communicator.Models.CorpContactGroupMember corpContactGroupMember) {
            AddCorpContactGroupMemberRequest inValue = new AddCorpContactGroupMemberRequest();
            inValue.corpGroupId = corpGroupId;
            inValue.corpContactGroupMember = corpContactGroupMember;
            ((UCSService)(this)).AddCorpContactGroupMember(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        RemoveCorpContactGroupMemberResponse UCSService.RemoveCorpContactGroupMember(RemoveCorpContactGroupMemberRequest request) {
            return base.Channel.RemoveCorpContactGroupMember(request);
        }
        
        public void RemoveCorpContactGroupMember(long corpGroupId, Elderix.Communicator.Models.CorpContactGroupMember corpContactGroupMember) {
            RemoveCorpContactGroupMemberRequest inValue = new RemoveCorpContactGroupMemberRequest();
            inValue.corpGroupId = corpGroupId;
            inValue.corpContactGroupMember = corpContactGroupMember;
            ((UCSService)(this)).RemoveCorpContactGroupMember(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        EditCorpContactGroupMembershipResponse UCSService.EditCorpContactGroupMembership(EditCorpContactGroupMembershipRequest request) {
            return base.Channel.EditCorpContactGroupMembership(request);
        }
        
        public Elderix.Communicator.Models.CorpContactGroupMembers EditCorpContactGroupMembership(long corpGroupId, Elderix.Communicator.Models.CorpContactGroupMembers addMembers, Elderix.Communicator.Models.CorpContactGroupMembers removeMembers) {
            EditCorpContactGroupMembershipRequest inValue = new EditCorpContactGroupMembershipRequest();
            inValue.corpGroupId = corpGroupId;
            inValue.addMembers = addMembers;
            inValue.removeMembers = removeMembers;
            EditCorpContactGroupMembershipResponse retVal = ((UCSService)(this)).EditCorpContactGroupMembership(inValue);
            return retVal.corpContactGroupMembers;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetCorpContactGroupMembersResponse UCSService.GetCorpContactGroupMembers(GetCorpContactGroupMembersRequest request) {
            return base.Channel.GetCorpContactGroupMembers(request);
        }
        
        public Elderix.Communicator.Models.CorpContactGroupMembers GetCorpContactGroupMembers(long corpGroupId) {
            GetCorpContactGroupMembersRequest inValue = new GetCorpContactGroupMembersRequest();
            inValue.corpGroupId = corpGroupId;
            GetCorpContactGroupMembersResponse retVal = ((UCSService)(this)).GetCorpContactGroupMembers(inValue);
            return retVal.corpContactGroupMembers;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        HotdeskLoginRequestResponse UCSService.HotdeskLoginRequest(HotdeskLoginRequestRequest request) {
            return base.Channel.HotdeskLoginRequest(request);
        }
        
        public Elderix.Communicator.Models.ResponseInfo HotdeskLoginRequest(Elderix.Communicator.Models.LoginInfo loginDetails) {
            HotdeskLoginRequestRequest inValue = new HotdeskLoginRequestRequest();
            inValue.loginDetails = loginDetails;
            HotdeskLoginRequestResponse retVal = ((UCSService)(this)).HotdeskLoginRequest(inValue);
            return retVal.response;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        HotdeskLogoutRequestResponse UCSService.HotdeskLogoutRequest(HotdeskLogoutRequestRequest request) {
            return base.Channel.HotdeskLogoutRequest(request);
        }
        
        public Elderix.Communicator.Models.ResponseInfo HotdeskLogoutRequest(Elderix.Communicator.Models.LogoutInfo logoutDetails) {
            HotdeskLogoutRequestRequest inValue = new HotdeskLogoutRequestRequest();
            inValue.logoutDetails = logoutDetails;
            HotdeskLogoutRequestResponse retVal = ((UCSService)(this)).HotdeskLogoutRequest(inValue);
            return retVal.response;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        MakeSipRegistrationClaimResponse UCSService.MakeSipRegistrationClaim(MakeSipRegistrationClaimRequest request) {
            return base.Channel.MakeSipRegistrationClaim(request);
        }
        
        public string MakeSipRegistrationClaim(Elderix.Communicator.Models.SipRegistrationClaim sipRegistrationClaim) {
            MakeSipRegistrationClaimRequest inValue = new MakeSipRegistrationClaimRequest();
            inValue.sipRegistrationClaim = sipRegistrationClaim;
            MakeSipRegistrationClaimResponse retVal = ((UCSService)(this)).MakeSipRegistrationClaim(inValue);
            return retVal.guid;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        SendFeatureCodeResponse UCSService.SendFeatureCode(SendFeatureCodeRequest request) {
            return base.Channel.SendFeatureCode(request);
        }
        
        public Elderix.Communicator.Models.FeatureCodeResponseInfo SendFeatureCode(Elderix.Communicator.Models.FeatureCodeInfo featureCodeDetails) {
            SendFeatureCodeRequest inValue = new SendFeatureCodeRequest();
            inValue.featureCodeDetails = featureCodeDetails;
            SendFeatureCodeResponse retVal = ((UCSService)(this)).SendFeatureCode(inValue);
            return retVal.response;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        UpdateDestinationInUseResponse UCSService.UpdateDestinationInUse(UpdateDestinationInUseRequest request) {
            return base.Channel.UpdateDestinationInUse(request);
        }
        
        public Elderix.Communicator.Models.DestInUseResponse UpdateDestinationInUse(Elderix.Communicator.Models.DestinationInUse destInUse) {
            UpdateDestinationInUseRequest inValue = new UpdateDestinationInUseRequest();
            inValue.destInUse = destInUse;
            UpdateDestinationInUseResponse retVal = ((UCSService)(this)).UpdateDestinationInUse(inValue);
            return retVal.response;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        UpdatePinResponse UCSService.UpdatePin(UpdatePinRequest request) {
            return base.Channel.UpdatePin(request);
        }
        
        public Elderix.Communicator.Models.changePinResponse UpdatePin(string pin, long destid) {
            UpdatePinRequest inValue = new UpdatePinRequest();
            inValue.pin = pin;
            inValue.destid = destid;
            UpdatePinResponse retVal = ((UCSService)(this)).UpdatePin(inValue);
            return retVal.response;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        UpdateVideoPresenceResponse UCSService.UpdateVideoPresence(UpdateVideoPresenceRequest request) {
            return base.Channel.UpdateVideoPresence(request);
        }
        
        public Elderix.Communicator.Models.ChangeVideoPresResponse UpdateVideoPresence(Elderix.Communicator.Models.VideoPresence videoPresence) {
            UpdateVideoPresenceRequest inValue = new UpdateVideoPresenceRequest();
            inValue.videoPresence = videoPresence;
            UpdateVideoPresenceResponse retVal = ((UCSService)(this)).UpdateVideoPresence(inValue);
            return retVal.response;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        UpdateDestinationInUseResponse UCSService.SetDestinationInUseByMultipleClients(SetDestinationInUseByMultipleClientsRequest request) {
            return base.Channel.SetDestinationInUseByMultipleClients(request);
        }
        
        public Elderix.Communicator.Models.DestInUseResponse SetDestinationInUseByMultipleClients(Elderix.Communicator.Models.DestinationInUseByMultipleClients destInUse) {
            SetDestinationInUseByMultipleClientsRequest inValue = new SetDestinationInUseByMultipleClientsRequest();
            inValue.destInUse = destInUse;
            UpdateDestinationInUseResponse retVal = ((UCSService)(this)).SetDestinationInUseByMultipleClients(inValue);
            return retVal.response;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        UpdateDestinationInUseResponse UCSService.SetDestinationIsVideoCapable(SetDestinationIsVideoCapableRequest request) {
            return base.Channel.SetDestinationIsVideoCapable(request);
        }
        
        public Elderix.Communicator.Models.DestInUseResponse SetDestinationIsVideoCapable(Elderix.Communicator.Models.DestinationIsVideoCapable destIsVideoCapable) {
            SetDestinationIsVideoCapableRequest inValue = new SetDestinationIsVideoCapableRequest();
            inValue.destIsVideoCapable = destIsVideoCapable;
            UpdateDestinationInUseResponse retVal = ((UCSService)(this)).SetDestinationIsVideoCapable(inValue);
            return retVal.response;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        SetAccountIsMCAVideoCapableResponse UCSService.SetAccountIsMCAVideoCapable(SetAccountIsMCAVideoCapableRequest request) {
            return base.Channel.SetAccountIsMCAVideoCapable(request);
        }
        
        public Elderix.Communicator.Models.CommonResponse SetAccountIsMCAVideoCapable(Elderix.Communicator.Models.AccountIsMCAVideoCapable acctIsMCAVideoCapable) {
            SetAccountIsMCAVideoCapableRequest inValue = new SetAccountIsMCAVideoCapableRequest();
            inValue.acctIsMCAVideoCapable = acctIsMCAVideoCapable;
            SetAccountIsMCAVideoCapableResponse retVal = ((UCSService)(this)).SetAccountIsMCAVideoCapable(inValue);
            return retVal.response;
        }
    }
}
