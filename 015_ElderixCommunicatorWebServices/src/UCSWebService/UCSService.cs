namespace Elderix.Communicator.WebServices.UCSWebService
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="http://www.elderix.com/ucs/ws/service", ConfigurationName="UCSWebService.UCSService")]
    public interface UCSService {
        
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(ErrorValue), Action="", Name="ErrorValue", Namespace="http://www.elderix.com/ucs/ws/error")]
        GetDirectoryContactFileResponse GetDirectoryContactFile(GetDirectoryContactFileRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(ErrorValue), Action="", Name="ErrorValue", Namespace="http://www.elderix.com/ucs/ws/error")]
        MakeWebCallResponse MakeWebCall(MakeWebCallRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(ErrorValue), Action="", Name="ErrorValue", Namespace="http://www.elderix.com/ucs/ws/error")]
        CreateDefaultAccountStatusesForUCAMobileUserResponse CreateDefaultAccountStatusesForUCAMobileUser(CreateDefaultAccountStatusesForUCAMobileUserRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(ErrorValue), Action="", Name="ErrorValue", Namespace="http://www.elderix.com/ucs/ws/error")]
        CreateDefaultAccountStatusesForUCAMobileUserResponse_v2 CreateDefaultAccountStatusesForUCAMobileUser_v2(CreateDefaultAccountStatusesForUCAMobileUser_v2Request request);
        
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(ErrorValue), Action="", Name="ErrorValue", Namespace="http://www.elderix.com/ucs/ws/error")]
        EditAccountCredentialResponse EditAccountCredential(EditAccountCredentialRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(ErrorValue), Action="", Name="ErrorValue", Namespace="http://www.elderix.com/ucs/ws/error")]
        GetAccountInfoResponse GetAccountInfo(GetAccountInfoRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(ErrorValue), Action="", Name="ErrorValue", Namespace="http://www.elderix.com/ucs/ws/error")]
        SetAccountInfoResponse SetAccountInfo(SetAccountInfoRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(ErrorValue), Action="", Name="ErrorValue", Namespace="http://www.elderix.com/ucs/ws/error")]
        SetAccountPictureResponse SetAccountPicture(SetAccountPictureRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(ErrorValue), Action="", Name="ErrorValue", Namespace="http://www.elderix.com/ucs/ws/error")]
        SetActiveLocationResponse SetActiveLocation(SetActiveLocationRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(ErrorValue), Action="", Name="ErrorValue", Namespace="http://www.elderix.com/ucs/ws/error")]
        SetNATModeResponse SetNATMode(SetNATModeRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(ErrorValue), Action="", Name="ErrorValue", Namespace="http://www.elderix.com/ucs/ws/error")]
        GetDialDigitRegexResponse GetDialDigitRegex(GetDialDigitRegexRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(ErrorValue), Action="", Name="ErrorValue", Namespace="http://www.elderix.com/ucs/ws/error")]
        GetPeerDialPrefixFromPeerContactIdResponse GetPeerDialPrefixFromPeerContactId(GetPeerDialPrefixFromPeerContactIdRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(ErrorValue), Action="", Name="ErrorValue", Namespace="http://www.elderix.com/ucs/ws/error")]
        GetEnterprisePeerDialPrefixsResponse GetEnterprisePeerDialPrefixs(GetEnterprisePeerDialPrefixsRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(ErrorValue), Action="", Name="ErrorValue", Namespace="http://www.elderix.com/ucs/ws/error")]
        GetDirectoryContactsResponse GetDirectoryContacts(GetDirectoryContactsRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(ErrorValue), Action="", Name="ErrorValue", Namespace="http://www.elderix.com/ucs/ws/error")]
        SynchronizeDirectoryContactsResponse SynchronizeDirectoryContacts(SynchronizeDirectoryContactsRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(ErrorValue), Action="", Name="ErrorValue", Namespace="http://www.elderix.com/ucs/ws/error")]
        AddDestinationResponse AddDestination(AddDestinationRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(ErrorValue), Action="", Name="ErrorValue", Namespace="http://www.elderix.com/ucs/ws/error")]
        GetDestinationResponse GetDestination(GetDestinationRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(ErrorValue), Action="", Name="ErrorValue", Namespace="http://www.elderix.com/ucs/ws/error")]
        EditDestinationResponse EditDestination(EditDestinationRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(ErrorValue), Action="", Name="ErrorValue", Namespace="http://www.elderix.com/ucs/ws/error")]
        RemoveDestinationResponse RemoveDestination(RemoveDestinationRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(ErrorValue), Action="", Name="ErrorValue", Namespace="http://www.elderix.com/ucs/ws/error")]
        GetDestinationsResponse GetDestinations(GetDestinationsRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(ErrorValue), Action="", Name="ErrorValue", Namespace="http://www.elderix.com/ucs/ws/error")]
        GetFeaturesResponse GetFeatures(GetFeaturesRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(ErrorValue), Action="", Name="ErrorValue", Namespace="http://www.elderix.com/ucs/ws/error")]
        GetFeatures_v2Response GetFeatures_v2(GetFeatures_v2Request request);
        
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(ErrorValue), Action="", Name="ErrorValue", Namespace="http://www.elderix.com/ucs/ws/error")]
        AddStatusResponse AddStatus(AddStatusRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(ErrorValue), Action="", Name="ErrorValue", Namespace="http://www.elderix.com/ucs/ws/error")]
        GetStatusResponse GetStatus(GetStatusRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(ErrorValue), Action="", Name="ErrorValue", Namespace="http://www.elderix.com/ucs/ws/error")]
        EditStatusResponse EditStatus(EditStatusRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(ErrorValue), Action="", Name="ErrorValue", Namespace="http://www.elderix.com/ucs/ws/error")]
        RemoveStatusResponse RemoveStatus(RemoveStatusRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(ErrorValue), Action="", Name="ErrorValue", Namespace="http://www.elderix.com/ucs/ws/error")]
        GetStatusesResponse GetStatuses(GetStatusesRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(ErrorValue), Action="", Name="ErrorValue", Namespace="http://www.elderix.com/ucs/ws/error")]
        GetStatusSnapShotResponse GetStatusSnapShot(GetStatusSnapShotRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(ErrorValue), Action="", Name="ErrorValue", Namespace="http://www.elderix.com/ucs/ws/error")]
        GetCurrentStatusResponse GetCurrentStatus(GetCurrentStatusRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(ErrorValue), Action="", Name="ErrorValue", Namespace="http://www.elderix.com/ucs/ws/error")]
        SetCurrentStatusResponse SetCurrentStatus(SetCurrentStatusRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(ErrorValue), Action="", Name="ErrorValue", Namespace="http://www.elderix.com/ucs/ws/error")]
        SetCurrentStatusIdResponse SetCurrentStatusId(SetCurrentStatusIdRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(ErrorValue), Action="", Name="ErrorValue", Namespace="http://www.elderix.com/ucs/ws/error")]
        SetCurrentStatusIMStatusResponse SetCurrentStatusIMStatus(SetCurrentStatusIMStatusRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(ErrorValue), Action="", Name="ErrorValue", Namespace="http://www.elderix.com/ucs/ws/error")]
        SetCurrentStatusIMInlineTextResponse SetCurrentStatusIMInlineText(SetCurrentStatusIMInlineTextRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(ErrorValue), Action="", Name="ErrorValue", Namespace="http://www.elderix.com/ucs/ws/error")]
        SetCurrentStatusCalendarAdvisoryResponse SetCurrentStatusCalendarAdvisory(SetCurrentStatusCalendarAdvisoryRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(ErrorValue), Action="", Name="ErrorValue", Namespace="http://www.elderix.com/ucs/ws/error")]
        UploadFileResponse UploadFile(UploadFileRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(ErrorValue), Action="", Name="ErrorValue", Namespace="http://www.elderix.com/ucs/ws/error")]
        GetVersionResponse GetVersion(GetVersionRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(ErrorValue), Action="", Name="ErrorValue", Namespace="http://www.elderix.com/ucs/ws/error")]
        GetAccountCodesResponse GetAccountCodes(GetAccountCodesRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(ErrorValue), Action="", Name="ErrorValue", Namespace="http://www.elderix.com/ucs/ws/error")]
        GetBusyReasonsResponse GetBusyReasons(GetBusyReasonsRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(ErrorValue), Action="", Name="ErrorValue", Namespace="http://www.elderix.com/ucs/ws/error")]
        GetGroupsResponse GetGroups(GetGroupsRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(ErrorValue), Action="", Name="ErrorValue", Namespace="http://www.elderix.com/ucs/ws/error")]
        GetServerInfoResponse GetServerInfo(GetServerInfoRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(ErrorValue), Action="", Name="ErrorValue", Namespace="http://www.elderix.com/ucs/ws/error")]
        GetPasswordStrengthDetailsResponse GetPasswordStrengthDetails(GetPasswordStrengthDetailsRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(ErrorValue), Action="", Name="ErrorValue", Namespace="http://www.elderix.com/ucs/ws/error")]
        GetRuleActionResponse GetRuleAction(GetRuleActionRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(ErrorValue), Action="", Name="ErrorValue", Namespace="http://www.elderix.com/ucs/ws/error")]
        GetRuleActionsResponse GetRuleActions(GetRuleActionsRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(ErrorValue), Action="", Name="ErrorValue", Namespace="http://www.elderix.com/ucs/ws/error")]
        AddRuleActionResponse AddRuleAction(AddRuleActionRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(ErrorValue), Action="", Name="ErrorValue", Namespace="http://www.elderix.com/ucs/ws/error")]
        EditRuleActionResponse EditRuleAction(EditRuleActionRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(ErrorValue), Action="", Name="ErrorValue", Namespace="http://www.elderix.com/ucs/ws/error")]
        RemoveRuleActionResponse RemoveRuleAction(RemoveRuleActionRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(ErrorValue), Action="", Name="ErrorValue", Namespace="http://www.elderix.com/ucs/ws/error")]
        AddEmailResponse AddEmail(AddEmailRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(ErrorValue), Action="", Name="ErrorValue", Namespace="http://www.elderix.com/ucs/ws/error")]
        GetEmailResponse GetEmail(GetEmailRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(ErrorValue), Action="", Name="ErrorValue", Namespace="http://www.elderix.com/ucs/ws/error")]
        EditEmailResponse EditEmail(EditEmailRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(ErrorValue), Action="", Name="ErrorValue", Namespace="http://www.elderix.com/ucs/ws/error")]
        RemoveEmailResponse RemoveEmail(RemoveEmailRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(ErrorValue), Action="", Name="ErrorValue", Namespace="http://www.elderix.com/ucs/ws/error")]
        GetEmailsResponse GetEmails(GetEmailsRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(ErrorValue), Action="", Name="ErrorValue", Namespace="http://www.elderix.com/ucs/ws/error")]
        AddPresenceResponse AddPresence(AddPresenceRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(ErrorValue), Action="", Name="ErrorValue", Namespace="http://www.elderix.com/ucs/ws/error")]
        GetPresenceResponse GetPresence(GetPresenceRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(ErrorValue), Action="", Name="ErrorValue", Namespace="http://www.elderix.com/ucs/ws/error")]
        EditPresenceResponse EditPresence(EditPresenceRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(ErrorValue), Action="", Name="ErrorValue", Namespace="http://www.elderix.com/ucs/ws/error")]
        RemovePresenceResponse RemovePresence(RemovePresenceRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(ErrorValue), Action="", Name="ErrorValue", Namespace="http://www.elderix.com/ucs/ws/error")]
        GetPresencesResponse GetPresences(GetPresencesRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(ErrorValue), Action="", Name="ErrorValue", Namespace="http://www.elderix.com/ucs/ws/error")]
        GetCallLogResponse GetCallLog(GetCallLogRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(ErrorValue), Action="", Name="ErrorValue", Namespace="http://www.elderix.com/ucs/ws/error")]
        GetCallLogsResponse GetCallLogs(GetCallLogsRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(ErrorValue), Action="", Name="ErrorValue", Namespace="http://www.elderix.com/ucs/ws/error")]
        GetCallLogsByDateResponse GetCallLogsByDate(GetCallLogsByDateRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(ErrorValue), Action="", Name="ErrorValue", Namespace="http://www.elderix.com/ucs/ws/error")]
        AddUsbDeviceResponse AddUsbDevice(AddUsbDeviceRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(ErrorValue), Action="", Name="ErrorValue", Namespace="http://www.elderix.com/ucs/ws/error")]
        GetUsbDeviceResponse GetUsbDevice(GetUsbDeviceRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(ErrorValue), Action="", Name="ErrorValue", Namespace="http://www.elderix.com/ucs/ws/error")]
        EditUsbDeviceResponse EditUsbDevice(EditUsbDeviceRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(ErrorValue), Action="", Name="ErrorValue", Namespace="http://www.elderix.com/ucs/ws/error")]
        RemoveUsbDeviceResponse RemoveUsbDevice(RemoveUsbDeviceRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(ErrorValue), Action="", Name="ErrorValue", Namespace="http://www.elderix.com/ucs/ws/error")]
        GetUsbDevicesResponse GetUsbDevices(GetUsbDevicesRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(ErrorValue), Action="", Name="ErrorValue", Namespace="http://www.elderix.com/ucs/ws/error")]
        AddLaunchPadResponse AddLaunchPad(AddLaunchPadRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(ErrorValue), Action="", Name="ErrorValue", Namespace="http://www.elderix.com/ucs/ws/error")]
        GetLaunchPadResponse GetLaunchPad(GetLaunchPadRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(ErrorValue), Action="", Name="ErrorValue", Namespace="http://www.elderix.com/ucs/ws/error")]
        EditLaunchPadResponse EditLaunchPad(EditLaunchPadRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(ErrorValue), Action="", Name="ErrorValue", Namespace="http://www.elderix.com/ucs/ws/error")]
        RemoveLaunchPadResponse RemoveLaunchPad(RemoveLaunchPadRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(ErrorValue), Action="", Name="ErrorValue", Namespace="http://www.elderix.com/ucs/ws/error")]
        GetLaunchPadsResponse GetLaunchPads(GetLaunchPadsRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(ErrorValue), Action="", Name="ErrorValue", Namespace="http://www.elderix.com/ucs/ws/error")]
        AddCorporateLocationResponse AddCorporateLocation(AddCorporateLocationRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(ErrorValue), Action="", Name="ErrorValue", Namespace="http://www.elderix.com/ucs/ws/error")]
        GetCorporateLocationResponse GetCorporateLocation(GetCorporateLocationRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(ErrorValue), Action="", Name="ErrorValue", Namespace="http://www.elderix.com/ucs/ws/error")]
        EditCorporateLocationResponse EditCorporateLocation(EditCorporateLocationRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(ErrorValue), Action="", Name="ErrorValue", Namespace="http://www.elderix.com/ucs/ws/error")]
        RemoveCorporateLocationResponse RemoveCorporateLocation(RemoveCorporateLocationRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(ErrorValue), Action="", Name="ErrorValue", Namespace="http://www.elderix.com/ucs/ws/error")]
        GetCorporateLocationsResponse GetCorporateLocations(GetCorporateLocationsRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(ErrorValue), Action="", Name="ErrorValue", Namespace="http://www.elderix.com/ucs/ws/error")]
        AddStatusAlarmResponse AddStatusAlarm(AddStatusAlarmRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(ErrorValue), Action="", Name="ErrorValue", Namespace="http://www.elderix.com/ucs/ws/error")]
        GetStatusAlarmResponse GetStatusAlarm(GetStatusAlarmRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(ErrorValue), Action="", Name="ErrorValue", Namespace="http://www.elderix.com/ucs/ws/error")]
        EditStatusAlarmResponse EditStatusAlarm(EditStatusAlarmRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(ErrorValue), Action="", Name="ErrorValue", Namespace="http://www.elderix.com/ucs/ws/error")]
        RemoveStatusAlarmResponse RemoveStatusAlarm(RemoveStatusAlarmRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(ErrorValue), Action="", Name="ErrorValue", Namespace="http://www.elderix.com/ucs/ws/error")]
        GetStatusAlarmsResponse GetStatusAlarms(GetStatusAlarmsRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(ErrorValue), Action="", Name="ErrorValue", Namespace="http://www.elderix.com/ucs/ws/error")]
        AddCorpContactGroupResponse AddCorpContactGroup(AddCorpContactGroupRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(ErrorValue), Action="", Name="ErrorValue", Namespace="http://www.elderix.com/ucs/ws/error")]
        EditCorpContactGroupResponse EditCorpContactGroup(EditCorpContactGroupRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(ErrorValue), Action="", Name="ErrorValue", Namespace="http://www.elderix.com/ucs/ws/error")]
        GetCorpContactGroupResponse GetCorpContactGroup(GetCorpContactGroupRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(ErrorValue), Action="", Name="ErrorValue", Namespace="http://www.elderix.com/ucs/ws/error")]
        GetCorpContactGroupsByTypeResponse GetCorpContactGroupsByType(GetCorpContactGroupsByTypeRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(ErrorValue), Action="", Name="ErrorValue", Namespace="http://www.elderix.com/ucs/ws/error")]
        GetCorpContactGroupsByTypeResponse GetCorpContactGroups(GetCorpContactGroupsRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(ErrorValue), Action="", Name="ErrorValue", Namespace="http://www.elderix.com/ucs/ws/error")]
        RemoveCorpContactGroupResponse RemoveCorpContactGroup(RemoveCorpContactGroupRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(ErrorValue), Action="", Name="ErrorValue", Namespace="http://www.elderix.com/ucs/ws/error")]
        AddCorpContactGroupMemberResponse AddCorpContactGroupMember(AddCorpContactGroupMemberRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(ErrorValue), Action="", Name="ErrorValue", Namespace="http://www.elderix.com/ucs/ws/error")]
        RemoveCorpContactGroupMemberResponse RemoveCorpContactGroupMember(RemoveCorpContactGroupMemberRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(ErrorValue), Action="", Name="ErrorValue", Namespace="http://www.elderix.com/ucs/ws/error")]
        EditCorpContactGroupMembershipResponse EditCorpContactGroupMembership(EditCorpContactGroupMembershipRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(ErrorValue), Action="", Name="ErrorValue", Namespace="http://www.elderix.com/ucs/ws/error")]
        GetCorpContactGroupMembersResponse GetCorpContactGroupMembers(GetCorpContactGroupMembersRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(ErrorValue), Action="", Name="ErrorValue", Namespace="http://www.elderix.com/ucs/ws/error")]
        HotdeskLoginRequestResponse HotdeskLoginRequest(HotdeskLoginRequestRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(ErrorValue), Action="", Name="ErrorValue", Namespace="http://www.elderix.com/ucs/ws/error")]
        HotdeskLogoutRequestResponse HotdeskLogoutRequest(HotdeskLogoutRequestRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(ErrorValue), Action="", Name="ErrorValue", Namespace="http://www.elderix.com/ucs/ws/error")]
        MakeSipRegistrationClaimResponse MakeSipRegistrationClaim(MakeSipRegistrationClaimRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(ErrorValue), Action="", Name="ErrorValue", Namespace="http://www.elderix.com/ucs/ws/error")]
        SendFeatureCodeResponse SendFeatureCode(SendFeatureCodeRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(ErrorValue), Action="", Name="ErrorValue", Namespace="http://www.elderix.com/ucs/ws/error")]
        UpdateDestinationInUseResponse UpdateDestinationInUse(UpdateDestinationInUseRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(ErrorValue), Action="", Name="ErrorValue", Namespace="http://www.elderix.com/ucs/ws/error")]
        UpdatePinResponse UpdatePin(UpdatePinRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(ErrorValue), Action="", Name="ErrorValue", Namespace="http://www.elderix.com/ucs/ws/error")]
        UpdateVideoPresenceResponse UpdateVideoPresence(UpdateVideoPresenceRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(ErrorValue), Action="", Name="ErrorValue", Namespace="http://www.elderix.com/ucs/ws/error")]
        UpdateDestinationInUseResponse SetDestinationInUseByMultipleClients(SetDestinationInUseByMultipleClientsRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(ErrorValue), Action="", Name="ErrorValue", Namespace="http://www.elderix.com/ucs/ws/error")]
        UpdateDestinationInUseResponse SetDestinationIsVideoCapable(SetDestinationIsVideoCapableRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(ErrorValue), Action="", Name="ErrorValue", Namespace="http://www.elderix.com/ucs/ws/error")]
        SetAccountIsMCAVideoCapableResponse SetAccountIsMCAVideoCapable(SetAccountIsMCAVideoCapableRequest request);
    }
}
