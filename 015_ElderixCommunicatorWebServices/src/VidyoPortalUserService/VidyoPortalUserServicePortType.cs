namespace Elderix.Communicator.WebServices.VidyoPortalUserService {
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="http://portal.vidyo.com/user/v1_1", ConfigurationName="VidyoPortalUserService.VidyoPortalUserServicePortType")]
    public interface VidyoPortalUserServicePortType {
        
        [System.ServiceModel.OperationContractAttribute(Action="logIn", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(NotLicensedFault), Action="logIn", Name="NotLicensedFault")]
        [System.ServiceModel.FaultContractAttribute(typeof(InvalidArgumentFault), Action="logIn", Name="InvalidArgumentFault")]
        [System.ServiceModel.FaultContractAttribute(typeof(GeneralFault), Action="logIn", Name="GeneralFault")]
        [System.ServiceModel.FaultContractAttribute(typeof(SeatLicenseExpiredFault), Action="logIn", Name="SeatLicenseExpiredFault")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        logInResponse1 logIn(logInRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="linkEndpoint", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(NotLicensedFault), Action="linkEndpoint", Name="NotLicensedFault")]
        [System.ServiceModel.FaultContractAttribute(typeof(InvalidArgumentFault), Action="linkEndpoint", Name="InvalidArgumentFault")]
        [System.ServiceModel.FaultContractAttribute(typeof(GeneralFault), Action="linkEndpoint", Name="GeneralFault")]
        [System.ServiceModel.FaultContractAttribute(typeof(SeatLicenseExpiredFault), Action="linkEndpoint", Name="SeatLicenseExpiredFault")]
        [System.ServiceModel.FaultContractAttribute(typeof(AccessRestrictedFault), Action="linkEndpoint", Name="AccessRestrictedFault")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        linkEndpointResponse1 linkEndpoint(linkEndpointRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="logOut", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(NotLicensedFault), Action="logOut", Name="NotLicensedFault")]
        [System.ServiceModel.FaultContractAttribute(typeof(InvalidArgumentFault), Action="logOut", Name="InvalidArgumentFault")]
        [System.ServiceModel.FaultContractAttribute(typeof(GeneralFault), Action="logOut", Name="GeneralFault")]
        [System.ServiceModel.FaultContractAttribute(typeof(SeatLicenseExpiredFault), Action="logOut", Name="SeatLicenseExpiredFault")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        logOutResponse1 logOut(logOutRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="myEndpointStatus", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(NotLicensedFault), Action="myEndpointStatus", Name="NotLicensedFault")]
        [System.ServiceModel.FaultContractAttribute(typeof(InvalidArgumentFault), Action="myEndpointStatus", Name="InvalidArgumentFault")]
        [System.ServiceModel.FaultContractAttribute(typeof(GeneralFault), Action="myEndpointStatus", Name="GeneralFault")]
        [System.ServiceModel.FaultContractAttribute(typeof(SeatLicenseExpiredFault), Action="myEndpointStatus", Name="SeatLicenseExpiredFault")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        myEndpointStatusResponse1 myEndpointStatus(myEndpointStatusRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="searchMyContacts", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(NotLicensedFault), Action="searchMyContacts", Name="NotLicensedFault")]
        [System.ServiceModel.FaultContractAttribute(typeof(InvalidArgumentFault), Action="searchMyContacts", Name="InvalidArgumentFault")]
        [System.ServiceModel.FaultContractAttribute(typeof(GeneralFault), Action="searchMyContacts", Name="GeneralFault")]
        [System.ServiceModel.FaultContractAttribute(typeof(SeatLicenseExpiredFault), Action="searchMyContacts", Name="SeatLicenseExpiredFault")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        searchMyContactsResponse1 searchMyContacts(searchMyContactsRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="addToMyContacts", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(NotLicensedFault), Action="addToMyContacts", Name="NotLicensedFault")]
        [System.ServiceModel.FaultContractAttribute(typeof(InvalidArgumentFault), Action="addToMyContacts", Name="InvalidArgumentFault")]
        [System.ServiceModel.FaultContractAttribute(typeof(GeneralFault), Action="addToMyContacts", Name="GeneralFault")]
        [System.ServiceModel.FaultContractAttribute(typeof(SeatLicenseExpiredFault), Action="addToMyContacts", Name="SeatLicenseExpiredFault")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        addToMyContactsResponse1 addToMyContacts(addToMyContactsRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="removeFromMyContacts", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(NotLicensedFault), Action="removeFromMyContacts", Name="NotLicensedFault")]
        [System.ServiceModel.FaultContractAttribute(typeof(InvalidArgumentFault), Action="removeFromMyContacts", Name="InvalidArgumentFault")]
        [System.ServiceModel.FaultContractAttribute(typeof(GeneralFault), Action="removeFromMyContacts", Name="GeneralFault")]
        [System.ServiceModel.FaultContractAttribute(typeof(SeatLicenseExpiredFault), Action="removeFromMyContacts", Name="SeatLicenseExpiredFault")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        removeFromMyContactsResponse1 removeFromMyContacts(removeFromMyContactsRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="search", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(NotLicensedFault), Action="search", Name="NotLicensedFault")]
        [System.ServiceModel.FaultContractAttribute(typeof(InvalidArgumentFault), Action="search", Name="InvalidArgumentFault")]
        [System.ServiceModel.FaultContractAttribute(typeof(GeneralFault), Action="search", Name="GeneralFault")]
        [System.ServiceModel.FaultContractAttribute(typeof(SeatLicenseExpiredFault), Action="search", Name="SeatLicenseExpiredFault")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        searchResponse1 search(searchRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="searchByEntityID", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(NotLicensedFault), Action="searchByEntityID", Name="NotLicensedFault")]
        [System.ServiceModel.FaultContractAttribute(typeof(InvalidArgumentFault), Action="searchByEntityID", Name="InvalidArgumentFault")]
        [System.ServiceModel.FaultContractAttribute(typeof(GeneralFault), Action="searchByEntityID", Name="GeneralFault")]
        [System.ServiceModel.FaultContractAttribute(typeof(SeatLicenseExpiredFault), Action="searchByEntityID", Name="SeatLicenseExpiredFault")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        searchByEntityIDResponse1 searchByEntityID(searchByEntityIDRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="searchByEmail", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(NotLicensedFault), Action="searchByEmail", Name="NotLicensedFault")]
        [System.ServiceModel.FaultContractAttribute(typeof(InvalidArgumentFault), Action="searchByEmail", Name="InvalidArgumentFault")]
        [System.ServiceModel.FaultContractAttribute(typeof(GeneralFault), Action="searchByEmail", Name="GeneralFault")]
        [System.ServiceModel.FaultContractAttribute(typeof(SeatLicenseExpiredFault), Action="searchByEmail", Name="SeatLicenseExpiredFault")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        searchByEmailResponse1 searchByEmail(searchByEmailRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="getEntityByEntityID", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(NotLicensedFault), Action="getEntityByEntityID", Name="NotLicensedFault")]
        [System.ServiceModel.FaultContractAttribute(typeof(InvalidArgumentFault), Action="getEntityByEntityID", Name="InvalidArgumentFault")]
        [System.ServiceModel.FaultContractAttribute(typeof(GeneralFault), Action="getEntityByEntityID", Name="GeneralFault")]
        [System.ServiceModel.FaultContractAttribute(typeof(SeatLicenseExpiredFault), Action="getEntityByEntityID", Name="SeatLicenseExpiredFault")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        getEntityByEntityIDResponse1 getEntityByEntityID(getEntityByEntityIDRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="getEntityByRoomKey", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(NotLicensedFault), Action="getEntityByRoomKey", Name="NotLicensedFault")]
        [System.ServiceModel.FaultContractAttribute(typeof(InvalidArgumentFault), Action="getEntityByRoomKey", Name="InvalidArgumentFault")]
        [System.ServiceModel.FaultContractAttribute(typeof(GeneralFault), Action="getEntityByRoomKey", Name="GeneralFault")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        getEntityByRoomKeyResponse1 getEntityByRoomKey(getEntityByRoomKeyRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="inviteToConference", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(NotLicensedFault), Action="inviteToConference", Name="NotLicensedFault")]
        [System.ServiceModel.FaultContractAttribute(typeof(InvalidArgumentFault), Action="inviteToConference", Name="InvalidArgumentFault")]
        [System.ServiceModel.FaultContractAttribute(typeof(GeneralFault), Action="inviteToConference", Name="GeneralFault")]
        [System.ServiceModel.FaultContractAttribute(typeof(ControlMeetingFault), Action="inviteToConference", Name="ControlMeetingFault")]
        [System.ServiceModel.FaultContractAttribute(typeof(SeatLicenseExpiredFault), Action="inviteToConference", Name="SeatLicenseExpiredFault")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        inviteToConferenceResponse1 inviteToConference(inviteToConferenceRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="cancelOutboundCall", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(NotLicensedFault), Action="cancelOutboundCall", Name="NotLicensedFault")]
        [System.ServiceModel.FaultContractAttribute(typeof(InvalidArgumentFault), Action="cancelOutboundCall", Name="InvalidArgumentFault")]
        [System.ServiceModel.FaultContractAttribute(typeof(GeneralFault), Action="cancelOutboundCall", Name="GeneralFault")]
        [System.ServiceModel.FaultContractAttribute(typeof(ControlMeetingFault), Action="cancelOutboundCall", Name="ControlMeetingFault")]
        [System.ServiceModel.FaultContractAttribute(typeof(SeatLicenseExpiredFault), Action="cancelOutboundCall", Name="SeatLicenseExpiredFault")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        cancelOutboundCallResponse1 cancelOutboundCall(cancelOutboundCallRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="joinConference", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(NotLicensedFault), Action="joinConference", Name="NotLicensedFault")]
        [System.ServiceModel.FaultContractAttribute(typeof(InvalidArgumentFault), Action="joinConference", Name="InvalidArgumentFault")]
        [System.ServiceModel.FaultContractAttribute(typeof(GeneralFault), Action="joinConference", Name="GeneralFault")]
        [System.ServiceModel.FaultContractAttribute(typeof(ConferenceLockedFault), Action="joinConference", Name="ConferenceLockedFault")]
        [System.ServiceModel.FaultContractAttribute(typeof(SeatLicenseExpiredFault), Action="joinConference", Name="SeatLicenseExpiredFault")]
        [System.ServiceModel.FaultContractAttribute(typeof(WrongPINFault), Action="joinConference", Name="WrongPINFault")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        joinConferenceResponse1 joinConference(joinConferenceRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="joinIPCConference", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(NotLicensedFault), Action="joinIPCConference", Name="NotLicensedFault")]
        [System.ServiceModel.FaultContractAttribute(typeof(InvalidArgumentFault), Action="joinIPCConference", Name="InvalidArgumentFault")]
        [System.ServiceModel.FaultContractAttribute(typeof(GeneralFault), Action="joinIPCConference", Name="GeneralFault")]
        [System.ServiceModel.FaultContractAttribute(typeof(ConferenceLockedFault), Action="joinIPCConference", Name="ConferenceLockedFault")]
        [System.ServiceModel.FaultContractAttribute(typeof(SeatLicenseExpiredFault), Action="joinIPCConference", Name="SeatLicenseExpiredFault")]
        [System.ServiceModel.FaultContractAttribute(typeof(WrongPINFault), Action="joinIPCConference", Name="WrongPINFault")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        joinIPCConferenceResponse1 joinIPCConference(joinIPCConferenceRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="directCall", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(NotLicensedFault), Action="directCall", Name="NotLicensedFault")]
        [System.ServiceModel.FaultContractAttribute(typeof(InvalidArgumentFault), Action="directCall", Name="InvalidArgumentFault")]
        [System.ServiceModel.FaultContractAttribute(typeof(GeneralFault), Action="directCall", Name="GeneralFault")]
        [System.ServiceModel.FaultContractAttribute(typeof(SeatLicenseExpiredFault), Action="directCall", Name="SeatLicenseExpiredFault")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        directCallResponse1 directCall(directCallRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="getParticipants", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(NotLicensedFault), Action="getParticipants", Name="NotLicensedFault")]
        [System.ServiceModel.FaultContractAttribute(typeof(InvalidArgumentFault), Action="getParticipants", Name="InvalidArgumentFault")]
        [System.ServiceModel.FaultContractAttribute(typeof(GeneralFault), Action="getParticipants", Name="GeneralFault")]
        [System.ServiceModel.FaultContractAttribute(typeof(ControlMeetingFault), Action="getParticipants", Name="ControlMeetingFault")]
        [System.ServiceModel.FaultContractAttribute(typeof(SeatLicenseExpiredFault), Action="getParticipants", Name="SeatLicenseExpiredFault")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        getParticipantsResponse1 getParticipants(getParticipantsRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="getLectureModeParticipants", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(NotLicensedFault), Action="getLectureModeParticipants", Name="NotLicensedFault")]
        [System.ServiceModel.FaultContractAttribute(typeof(InvalidArgumentFault), Action="getLectureModeParticipants", Name="InvalidArgumentFault")]
        [System.ServiceModel.FaultContractAttribute(typeof(GeneralFault), Action="getLectureModeParticipants", Name="GeneralFault")]
        [System.ServiceModel.FaultContractAttribute(typeof(ControlMeetingFault), Action="getLectureModeParticipants", Name="ControlMeetingFault")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        getLectureModeParticipantsResponse1 getLectureModeParticipants(getLectureModeParticipantsRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="leaveConference", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(NotLicensedFault), Action="leaveConference", Name="NotLicensedFault")]
        [System.ServiceModel.FaultContractAttribute(typeof(InvalidArgumentFault), Action="leaveConference", Name="InvalidArgumentFault")]
        [System.ServiceModel.FaultContractAttribute(typeof(GeneralFault), Action="leaveConference", Name="GeneralFault")]
        [System.ServiceModel.FaultContractAttribute(typeof(ControlMeetingFault), Action="leaveConference", Name="ControlMeetingFault")]
        [System.ServiceModel.FaultContractAttribute(typeof(SeatLicenseExpiredFault), Action="leaveConference", Name="SeatLicenseExpiredFault")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        leaveConferenceResponse1 leaveConference(leaveConferenceRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="muteAudio", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(NotLicensedFault), Action="muteAudio", Name="NotLicensedFault")]
        [System.ServiceModel.FaultContractAttribute(typeof(InvalidArgumentFault), Action="muteAudio", Name="InvalidArgumentFault")]
        [System.ServiceModel.FaultContractAttribute(typeof(GeneralFault), Action="muteAudio", Name="GeneralFault")]
        [System.ServiceModel.FaultContractAttribute(typeof(ControlMeetingFault), Action="muteAudio", Name="ControlMeetingFault")]
        [System.ServiceModel.FaultContractAttribute(typeof(SeatLicenseExpiredFault), Action="muteAudio", Name="SeatLicenseExpiredFault")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        muteAudioResponse1 muteAudio(muteAudioRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="unmuteAudio", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(NotLicensedFault), Action="unmuteAudio", Name="NotLicensedFault")]
        [System.ServiceModel.FaultContractAttribute(typeof(InvalidArgumentFault), Action="unmuteAudio", Name="InvalidArgumentFault")]
        [System.ServiceModel.FaultContractAttribute(typeof(GeneralFault), Action="unmuteAudio", Name="GeneralFault")]
        [System.ServiceModel.FaultContractAttribute(typeof(ControlMeetingFault), Action="unmuteAudio", Name="ControlMeetingFault")]
        [System.ServiceModel.FaultContractAttribute(typeof(SeatLicenseExpiredFault), Action="unmuteAudio", Name="SeatLicenseExpiredFault")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        unmuteAudioResponse1 unmuteAudio(unmuteAudioRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="startVideo", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(NotLicensedFault), Action="startVideo", Name="NotLicensedFault")]
        [System.ServiceModel.FaultContractAttribute(typeof(InvalidArgumentFault), Action="startVideo", Name="InvalidArgumentFault")]
        [System.ServiceModel.FaultContractAttribute(typeof(GeneralFault), Action="startVideo", Name="GeneralFault")]
        [System.ServiceModel.FaultContractAttribute(typeof(ControlMeetingFault), Action="startVideo", Name="ControlMeetingFault")]
        [System.ServiceModel.FaultContractAttribute(typeof(SeatLicenseExpiredFault), Action="startVideo", Name="SeatLicenseExpiredFault")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        startVideoResponse1 startVideo(startVideoRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="stopVideo", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(NotLicensedFault), Action="stopVideo", Name="NotLicensedFault")]
        [System.ServiceModel.FaultContractAttribute(typeof(InvalidArgumentFault), Action="stopVideo", Name="InvalidArgumentFault")]
        [System.ServiceModel.FaultContractAttribute(typeof(GeneralFault), Action="stopVideo", Name="GeneralFault")]
        [System.ServiceModel.FaultContractAttribute(typeof(ControlMeetingFault), Action="stopVideo", Name="ControlMeetingFault")]
        [System.ServiceModel.FaultContractAttribute(typeof(SeatLicenseExpiredFault), Action="stopVideo", Name="SeatLicenseExpiredFault")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        stopVideoResponse1 stopVideo(stopVideoRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="myAccount", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(NotLicensedFault), Action="myAccount", Name="NotLicensedFault")]
        [System.ServiceModel.FaultContractAttribute(typeof(InvalidArgumentFault), Action="myAccount", Name="InvalidArgumentFault")]
        [System.ServiceModel.FaultContractAttribute(typeof(GeneralFault), Action="myAccount", Name="GeneralFault")]
        [System.ServiceModel.FaultContractAttribute(typeof(SeatLicenseExpiredFault), Action="myAccount", Name="SeatLicenseExpiredFault")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        myAccountResponse1 myAccount(myAccountRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="createRoomURL", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(NotLicensedFault), Action="createRoomURL", Name="NotLicensedFault")]
        [System.ServiceModel.FaultContractAttribute(typeof(InvalidArgumentFault), Action="createRoomURL", Name="InvalidArgumentFault")]
        [System.ServiceModel.FaultContractAttribute(typeof(GeneralFault), Action="createRoomURL", Name="GeneralFault")]
        [System.ServiceModel.FaultContractAttribute(typeof(SeatLicenseExpiredFault), Action="createRoomURL", Name="SeatLicenseExpiredFault")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        createRoomURLResponse1 createRoomURL(createRoomURLRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="removeRoomURL", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(NotLicensedFault), Action="removeRoomURL", Name="NotLicensedFault")]
        [System.ServiceModel.FaultContractAttribute(typeof(InvalidArgumentFault), Action="removeRoomURL", Name="InvalidArgumentFault")]
        [System.ServiceModel.FaultContractAttribute(typeof(GeneralFault), Action="removeRoomURL", Name="GeneralFault")]
        [System.ServiceModel.FaultContractAttribute(typeof(SeatLicenseExpiredFault), Action="removeRoomURL", Name="SeatLicenseExpiredFault")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        removeRoomURLResponse1 removeRoomURL(removeRoomURLRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="createRoomPIN", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(NotLicensedFault), Action="createRoomPIN", Name="NotLicensedFault")]
        [System.ServiceModel.FaultContractAttribute(typeof(InvalidArgumentFault), Action="createRoomPIN", Name="InvalidArgumentFault")]
        [System.ServiceModel.FaultContractAttribute(typeof(GeneralFault), Action="createRoomPIN", Name="GeneralFault")]
        [System.ServiceModel.FaultContractAttribute(typeof(SeatLicenseExpiredFault), Action="createRoomPIN", Name="SeatLicenseExpiredFault")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        createRoomPINResponse1 createRoomPIN(createRoomPINRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="removeRoomPIN", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(NotLicensedFault), Action="removeRoomPIN", Name="NotLicensedFault")]
        [System.ServiceModel.FaultContractAttribute(typeof(InvalidArgumentFault), Action="removeRoomPIN", Name="InvalidArgumentFault")]
        [System.ServiceModel.FaultContractAttribute(typeof(GeneralFault), Action="removeRoomPIN", Name="GeneralFault")]
        [System.ServiceModel.FaultContractAttribute(typeof(SeatLicenseExpiredFault), Action="removeRoomPIN", Name="SeatLicenseExpiredFault")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        removeRoomPINResponse1 removeRoomPIN(removeRoomPINRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="createRoom", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(NotLicensedFault), Action="createRoom", Name="NotLicensedFault")]
        [System.ServiceModel.FaultContractAttribute(typeof(InvalidArgumentFault), Action="createRoom", Name="InvalidArgumentFault")]
        [System.ServiceModel.FaultContractAttribute(typeof(GeneralFault), Action="createRoom", Name="GeneralFault")]
        [System.ServiceModel.FaultContractAttribute(typeof(SeatLicenseExpiredFault), Action="createRoom", Name="SeatLicenseExpiredFault")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        createRoomResponse1 createRoom(createRoomRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="deleteRoom", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(NotLicensedFault), Action="deleteRoom", Name="NotLicensedFault")]
        [System.ServiceModel.FaultContractAttribute(typeof(InvalidArgumentFault), Action="deleteRoom", Name="InvalidArgumentFault")]
        [System.ServiceModel.FaultContractAttribute(typeof(GeneralFault), Action="deleteRoom", Name="GeneralFault")]
        [System.ServiceModel.FaultContractAttribute(typeof(SeatLicenseExpiredFault), Action="deleteRoom", Name="SeatLicenseExpiredFault")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        deleteRoomResponse1 deleteRoom(deleteRoomRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="updatePassword", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(NotLicensedFault), Action="updatePassword", Name="NotLicensedFault")]
        [System.ServiceModel.FaultContractAttribute(typeof(InvalidArgumentFault), Action="updatePassword", Name="InvalidArgumentFault")]
        [System.ServiceModel.FaultContractAttribute(typeof(GeneralFault), Action="updatePassword", Name="GeneralFault")]
        [System.ServiceModel.FaultContractAttribute(typeof(SeatLicenseExpiredFault), Action="updatePassword", Name="SeatLicenseExpiredFault")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        updatePasswordResponse1 updatePassword(updatePasswordRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="updateLanguage", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(NotLicensedFault), Action="updateLanguage", Name="NotLicensedFault")]
        [System.ServiceModel.FaultContractAttribute(typeof(InvalidArgumentFault), Action="updateLanguage", Name="InvalidArgumentFault")]
        [System.ServiceModel.FaultContractAttribute(typeof(GeneralFault), Action="updateLanguage", Name="GeneralFault")]
        [System.ServiceModel.FaultContractAttribute(typeof(SeatLicenseExpiredFault), Action="updateLanguage", Name="SeatLicenseExpiredFault")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        updateLanguageResponse1 updateLanguage(updateLanguageRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="lockRoom", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(NotLicensedFault), Action="lockRoom", Name="NotLicensedFault")]
        [System.ServiceModel.FaultContractAttribute(typeof(InvalidArgumentFault), Action="lockRoom", Name="InvalidArgumentFault")]
        [System.ServiceModel.FaultContractAttribute(typeof(GeneralFault), Action="lockRoom", Name="GeneralFault")]
        [System.ServiceModel.FaultContractAttribute(typeof(ControlMeetingFault), Action="lockRoom", Name="ControlMeetingFault")]
        [System.ServiceModel.FaultContractAttribute(typeof(SeatLicenseExpiredFault), Action="lockRoom", Name="SeatLicenseExpiredFault")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        lockRoomResponse1 lockRoom(lockRoomRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="unlockRoom", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(NotLicensedFault), Action="unlockRoom", Name="NotLicensedFault")]
        [System.ServiceModel.FaultContractAttribute(typeof(InvalidArgumentFault), Action="unlockRoom", Name="InvalidArgumentFault")]
        [System.ServiceModel.FaultContractAttribute(typeof(GeneralFault), Action="unlockRoom", Name="GeneralFault")]
        [System.ServiceModel.FaultContractAttribute(typeof(ControlMeetingFault), Action="unlockRoom", Name="ControlMeetingFault")]
        [System.ServiceModel.FaultContractAttribute(typeof(SeatLicenseExpiredFault), Action="unlockRoom", Name="SeatLicenseExpiredFault")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        unlockRoomResponse1 unlockRoom(unlockRoomRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="setMemberMode", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(NotLicensedFault), Action="setMemberMode", Name="NotLicensedFault")]
        [System.ServiceModel.FaultContractAttribute(typeof(InvalidArgumentFault), Action="setMemberMode", Name="InvalidArgumentFault")]
        [System.ServiceModel.FaultContractAttribute(typeof(GeneralFault), Action="setMemberMode", Name="GeneralFault")]
        [System.ServiceModel.FaultContractAttribute(typeof(SeatLicenseExpiredFault), Action="setMemberMode", Name="SeatLicenseExpiredFault")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        setMemberModeResponse1 setMemberMode(setMemberModeRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="getRecordingProfiles", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(NotLicensedFault), Action="getRecordingProfiles", Name="NotLicensedFault")]
        [System.ServiceModel.FaultContractAttribute(typeof(InvalidArgumentFault), Action="getRecordingProfiles", Name="InvalidArgumentFault")]
        [System.ServiceModel.FaultContractAttribute(typeof(GeneralFault), Action="getRecordingProfiles", Name="GeneralFault")]
        [System.ServiceModel.FaultContractAttribute(typeof(SeatLicenseExpiredFault), Action="getRecordingProfiles", Name="SeatLicenseExpiredFault")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        getRecordingProfilesResponse1 getRecordingProfiles(getRecordingProfilesRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="startRecording", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(NotLicensedFault), Action="startRecording", Name="NotLicensedFault")]
        [System.ServiceModel.FaultContractAttribute(typeof(InvalidArgumentFault), Action="startRecording", Name="InvalidArgumentFault")]
        [System.ServiceModel.FaultContractAttribute(typeof(ResourceNotAvailableFault), Action="startRecording", Name="ResourceNotAvailableFault")]
        [System.ServiceModel.FaultContractAttribute(typeof(GeneralFault), Action="startRecording", Name="GeneralFault")]
        [System.ServiceModel.FaultContractAttribute(typeof(ControlMeetingFault), Action="startRecording", Name="ControlMeetingFault")]
        [System.ServiceModel.FaultContractAttribute(typeof(SeatLicenseExpiredFault), Action="startRecording", Name="SeatLicenseExpiredFault")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        startRecordingResponse1 startRecording(startRecordingRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="getPortalVersion", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(NotLicensedFault), Action="getPortalVersion", Name="NotLicensedFault")]
        [System.ServiceModel.FaultContractAttribute(typeof(InvalidArgumentFault), Action="getPortalVersion", Name="InvalidArgumentFault")]
        [System.ServiceModel.FaultContractAttribute(typeof(GeneralFault), Action="getPortalVersion", Name="GeneralFault")]
        [System.ServiceModel.FaultContractAttribute(typeof(SeatLicenseExpiredFault), Action="getPortalVersion", Name="SeatLicenseExpiredFault")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        getPortalVersionResponse1 getPortalVersion(getPortalVersionRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="pauseRecording", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(NotLicensedFault), Action="pauseRecording", Name="NotLicensedFault")]
        [System.ServiceModel.FaultContractAttribute(typeof(InvalidArgumentFault), Action="pauseRecording", Name="InvalidArgumentFault")]
        [System.ServiceModel.FaultContractAttribute(typeof(GeneralFault), Action="pauseRecording", Name="GeneralFault")]
        [System.ServiceModel.FaultContractAttribute(typeof(ControlMeetingFault), Action="pauseRecording", Name="ControlMeetingFault")]
        [System.ServiceModel.FaultContractAttribute(typeof(SeatLicenseExpiredFault), Action="pauseRecording", Name="SeatLicenseExpiredFault")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        pauseRecordingResponse1 pauseRecording(pauseRecordingRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="resumeRecording", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(NotLicensedFault), Action="resumeRecording", Name="NotLicensedFault")]
        [System.ServiceModel.FaultContractAttribute(typeof(InvalidArgumentFault), Action="resumeRecording", Name="InvalidArgumentFault")]
        [System.ServiceModel.FaultContractAttribute(typeof(GeneralFault), Action="resumeRecording", Name="GeneralFault")]
        [System.ServiceModel.FaultContractAttribute(typeof(ControlMeetingFault), Action="resumeRecording", Name="ControlMeetingFault")]
        [System.ServiceModel.FaultContractAttribute(typeof(SeatLicenseExpiredFault), Action="resumeRecording", Name="SeatLicenseExpiredFault")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        resumeRecordingResponse1 resumeRecording(resumeRecordingRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="stopRecording", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(NotLicensedFault), Action="stopRecording", Name="NotLicensedFault")]
        [System.ServiceModel.FaultContractAttribute(typeof(InvalidArgumentFault), Action="stopRecording", Name="InvalidArgumentFault")]
        [System.ServiceModel.FaultContractAttribute(typeof(GeneralFault), Action="stopRecording", Name="GeneralFault")]
        [System.ServiceModel.FaultContractAttribute(typeof(ControlMeetingFault), Action="stopRecording", Name="ControlMeetingFault")]
        [System.ServiceModel.FaultContractAttribute(typeof(SeatLicenseExpiredFault), Action="stopRecording", Name="SeatLicenseExpiredFault")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        stopRecordingResponse1 stopRecording(stopRecordingRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="createWebcastURL", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(NotLicensedFault), Action="createWebcastURL", Name="NotLicensedFault")]
        [System.ServiceModel.FaultContractAttribute(typeof(InvalidArgumentFault), Action="createWebcastURL", Name="InvalidArgumentFault")]
        [System.ServiceModel.FaultContractAttribute(typeof(GeneralFault), Action="createWebcastURL", Name="GeneralFault")]
        [System.ServiceModel.FaultContractAttribute(typeof(SeatLicenseExpiredFault), Action="createWebcastURL", Name="SeatLicenseExpiredFault")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        createWebcastURLResponse1 createWebcastURL(createWebcastURLRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="createWebcastPIN", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(NotLicensedFault), Action="createWebcastPIN", Name="NotLicensedFault")]
        [System.ServiceModel.FaultContractAttribute(typeof(InvalidArgumentFault), Action="createWebcastPIN", Name="InvalidArgumentFault")]
        [System.ServiceModel.FaultContractAttribute(typeof(GeneralFault), Action="createWebcastPIN", Name="GeneralFault")]
        [System.ServiceModel.FaultContractAttribute(typeof(SeatLicenseExpiredFault), Action="createWebcastPIN", Name="SeatLicenseExpiredFault")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        createWebcastPINResponse1 createWebcastPIN(createWebcastPINRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="removeWebcastURL", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(NotLicensedFault), Action="removeWebcastURL", Name="NotLicensedFault")]
        [System.ServiceModel.FaultContractAttribute(typeof(InvalidArgumentFault), Action="removeWebcastURL", Name="InvalidArgumentFault")]
        [System.ServiceModel.FaultContractAttribute(typeof(GeneralFault), Action="removeWebcastURL", Name="GeneralFault")]
        [System.ServiceModel.FaultContractAttribute(typeof(SeatLicenseExpiredFault), Action="removeWebcastURL", Name="SeatLicenseExpiredFault")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        removeWebcastURLResponse1 removeWebcastURL(removeWebcastURLRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="removeWebcastPIN", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(NotLicensedFault), Action="removeWebcastPIN", Name="NotLicensedFault")]
        [System.ServiceModel.FaultContractAttribute(typeof(InvalidArgumentFault), Action="removeWebcastPIN", Name="InvalidArgumentFault")]
        [System.ServiceModel.FaultContractAttribute(typeof(GeneralFault), Action="removeWebcastPIN", Name="GeneralFault")]
        [System.ServiceModel.FaultContractAttribute(typeof(SeatLicenseExpiredFault), Action="removeWebcastPIN", Name="SeatLicenseExpiredFault")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        removeWebcastPINResponse1 removeWebcastPIN(removeWebcastPINRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="getWebcastURL", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(NotLicensedFault), Action="getWebcastURL", Name="NotLicensedFault")]
        [System.ServiceModel.FaultContractAttribute(typeof(InvalidArgumentFault), Action="getWebcastURL", Name="InvalidArgumentFault")]
        [System.ServiceModel.FaultContractAttribute(typeof(GeneralFault), Action="getWebcastURL", Name="GeneralFault")]
        [System.ServiceModel.FaultContractAttribute(typeof(SeatLicenseExpiredFault), Action="getWebcastURL", Name="SeatLicenseExpiredFault")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        getWebcastURLResponse1 getWebcastURL(getWebcastURLRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="getUserName", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(NotLicensedFault), Action="getUserName", Name="NotLicensedFault")]
        [System.ServiceModel.FaultContractAttribute(typeof(InvalidArgumentFault), Action="getUserName", Name="InvalidArgumentFault")]
        [System.ServiceModel.FaultContractAttribute(typeof(GeneralFault), Action="getUserName", Name="GeneralFault")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        getUserNameResponse1 getUserName(getUserNameRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="getInviteContent", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(NotLicensedFault), Action="getInviteContent", Name="NotLicensedFault")]
        [System.ServiceModel.FaultContractAttribute(typeof(InvalidArgumentFault), Action="getInviteContent", Name="InvalidArgumentFault")]
        [System.ServiceModel.FaultContractAttribute(typeof(GeneralFault), Action="getInviteContent", Name="GeneralFault")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        getInviteContentResponse1 getInviteContent(getInviteContentRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="getRoomProfiles", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(NotLicensedFault), Action="getRoomProfiles", Name="NotLicensedFault")]
        [System.ServiceModel.FaultContractAttribute(typeof(InvalidArgumentFault), Action="getRoomProfiles", Name="InvalidArgumentFault")]
        [System.ServiceModel.FaultContractAttribute(typeof(GeneralFault), Action="getRoomProfiles", Name="GeneralFault")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        getRoomProfilesResponse1 getRoomProfiles(getRoomProfilesRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="getRoomProfile", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(NotLicensedFault), Action="getRoomProfile", Name="NotLicensedFault")]
        [System.ServiceModel.FaultContractAttribute(typeof(InvalidArgumentFault), Action="getRoomProfile", Name="InvalidArgumentFault")]
        [System.ServiceModel.FaultContractAttribute(typeof(GeneralFault), Action="getRoomProfile", Name="GeneralFault")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        getRoomProfileResponse1 getRoomProfile(getRoomProfileRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="setRoomProfile", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(NotLicensedFault), Action="setRoomProfile", Name="NotLicensedFault")]
        [System.ServiceModel.FaultContractAttribute(typeof(InvalidArgumentFault), Action="setRoomProfile", Name="InvalidArgumentFault")]
        [System.ServiceModel.FaultContractAttribute(typeof(GeneralFault), Action="setRoomProfile", Name="GeneralFault")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        setRoomProfileResponse1 setRoomProfile(setRoomProfileRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="removeRoomProfile", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(NotLicensedFault), Action="removeRoomProfile", Name="NotLicensedFault")]
        [System.ServiceModel.FaultContractAttribute(typeof(InvalidArgumentFault), Action="removeRoomProfile", Name="InvalidArgumentFault")]
        [System.ServiceModel.FaultContractAttribute(typeof(GeneralFault), Action="removeRoomProfile", Name="GeneralFault")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        removeRoomProfileResponse1 removeRoomProfile(removeRoomProfileRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="createModeratorURL", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(NotLicensedFault), Action="createModeratorURL", Name="NotLicensedFault")]
        [System.ServiceModel.FaultContractAttribute(typeof(InvalidArgumentFault), Action="createModeratorURL", Name="InvalidArgumentFault")]
        [System.ServiceModel.FaultContractAttribute(typeof(GeneralFault), Action="createModeratorURL", Name="GeneralFault")]
        [System.ServiceModel.FaultContractAttribute(typeof(ControlMeetingFault), Action="createModeratorURL", Name="ControlMeetingFault")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        createModeratorURLResponse1 createModeratorURL(createModeratorURLRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="removeModeratorURL", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(NotLicensedFault), Action="removeModeratorURL", Name="NotLicensedFault")]
        [System.ServiceModel.FaultContractAttribute(typeof(InvalidArgumentFault), Action="removeModeratorURL", Name="InvalidArgumentFault")]
        [System.ServiceModel.FaultContractAttribute(typeof(GeneralFault), Action="removeModeratorURL", Name="GeneralFault")]
        [System.ServiceModel.FaultContractAttribute(typeof(ControlMeetingFault), Action="removeModeratorURL", Name="ControlMeetingFault")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        removeModeratorURLResponse1 removeModeratorURL(removeModeratorURLRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="getModeratorURL", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(NotLicensedFault), Action="getModeratorURL", Name="NotLicensedFault")]
        [System.ServiceModel.FaultContractAttribute(typeof(InvalidArgumentFault), Action="getModeratorURL", Name="InvalidArgumentFault")]
        [System.ServiceModel.FaultContractAttribute(typeof(GeneralFault), Action="getModeratorURL", Name="GeneralFault")]
        [System.ServiceModel.FaultContractAttribute(typeof(ControlMeetingFault), Action="getModeratorURL", Name="ControlMeetingFault")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        getModeratorURLResponse1 getModeratorURL(getModeratorURLRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="getModeratorURLWithToken", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(NotLicensedFault), Action="getModeratorURLWithToken", Name="NotLicensedFault")]
        [System.ServiceModel.FaultContractAttribute(typeof(InvalidArgumentFault), Action="getModeratorURLWithToken", Name="InvalidArgumentFault")]
        [System.ServiceModel.FaultContractAttribute(typeof(GeneralFault), Action="getModeratorURLWithToken", Name="GeneralFault")]
        [System.ServiceModel.FaultContractAttribute(typeof(ControlMeetingFault), Action="getModeratorURLWithToken", Name="ControlMeetingFault")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        getModeratorURLWithTokenResponse1 getModeratorURLWithToken(getModeratorURLWithTokenRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="createRoomModeratorPIN", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(NotLicensedFault), Action="createRoomModeratorPIN", Name="NotLicensedFault")]
        [System.ServiceModel.FaultContractAttribute(typeof(InvalidArgumentFault), Action="createRoomModeratorPIN", Name="InvalidArgumentFault")]
        [System.ServiceModel.FaultContractAttribute(typeof(GeneralFault), Action="createRoomModeratorPIN", Name="GeneralFault")]
        [System.ServiceModel.FaultContractAttribute(typeof(InvalidModeratorPINFormatFault), Action="createRoomModeratorPIN", Name="InvalidModeratorPINFormatFault")]
        [System.ServiceModel.FaultContractAttribute(typeof(ControlMeetingFault), Action="createRoomModeratorPIN", Name="ControlMeetingFault")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        createModeratorPINResponse1 createModeratorPIN(createModeratorPINRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="removeRoomModeratorPIN", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(NotLicensedFault), Action="removeRoomModeratorPIN", Name="NotLicensedFault")]
        [System.ServiceModel.FaultContractAttribute(typeof(InvalidArgumentFault), Action="removeRoomModeratorPIN", Name="InvalidArgumentFault")]
        [System.ServiceModel.FaultContractAttribute(typeof(GeneralFault), Action="removeRoomModeratorPIN", Name="GeneralFault")]
        [System.ServiceModel.FaultContractAttribute(typeof(ControlMeetingFault), Action="removeRoomModeratorPIN", Name="ControlMeetingFault")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        removeModeratorPINResponse1 removeModeratorPIN(removeModeratorPINRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="getConferenceID", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(NotLicensedFault), Action="getConferenceID", Name="NotLicensedFault")]
        [System.ServiceModel.FaultContractAttribute(typeof(InPointToPointCallFault), Action="getConferenceID", Name="InPointToPointCallFault")]
        [System.ServiceModel.FaultContractAttribute(typeof(GeneralFault), Action="getConferenceID", Name="GeneralFault")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        getConferenceIDResponse1 getConferenceID(getConferenceIDRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="generateAuthToken", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(EndpointNotBoundFault), Action="generateAuthToken", Name="EndpointNotBoundFault")]
        [System.ServiceModel.FaultContractAttribute(typeof(NotLicensedFault), Action="generateAuthToken", Name="NotLicensedFault")]
        [System.ServiceModel.FaultContractAttribute(typeof(InvalidArgumentFault), Action="generateAuthToken", Name="InvalidArgumentFault")]
        [System.ServiceModel.FaultContractAttribute(typeof(GeneralFault), Action="generateAuthToken", Name="GeneralFault")]
        [System.ServiceModel.FaultContractAttribute(typeof(SeatLicenseExpiredFault), Action="generateAuthToken", Name="SeatLicenseExpiredFault")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        generateAuthTokenResponse1 generateAuthToken(generateAuthTokenRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="createScheduledRoom", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(NotLicensedFault), Action="createScheduledRoom", Name="NotLicensedFault")]
        [System.ServiceModel.FaultContractAttribute(typeof(GeneralFault), Action="createScheduledRoom", Name="GeneralFault")]
        [System.ServiceModel.FaultContractAttribute(typeof(InvalidArgumentFault), Action="createScheduledRoom", Name="InvalidArgumentFault")]
        [System.ServiceModel.FaultContractAttribute(typeof(ScheduledRoomCreationFault), Action="createScheduledRoom", Name="ScheduledRoomCreationFault")]
        [System.ServiceModel.FaultContractAttribute(typeof(SeatLicenseExpiredFault), Action="createScheduledRoom", Name="SeatLicenseExpiredFault")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        createScheduledRoomResponse1 createScheduledRoom(createScheduledRoomRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="getPortalFeatures", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(NotLicensedFault), Action="getPortalFeatures", Name="NotLicensedFault")]
        [System.ServiceModel.FaultContractAttribute(typeof(GeneralFault), Action="getPortalFeatures", Name="GeneralFault")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        getPortalFeaturesResponse getPortalFeatures(getPortalFeaturesRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="setEndpointDetails", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(NotLicensedFault), Action="setEndpointDetails", Name="NotLicensedFault")]
        [System.ServiceModel.FaultContractAttribute(typeof(InvalidArgumentFault), Action="setEndpointDetails", Name="InvalidArgumentFault")]
        [System.ServiceModel.FaultContractAttribute(typeof(GeneralFault), Action="setEndpointDetails", Name="GeneralFault")]
        [System.ServiceModel.FaultContractAttribute(typeof(EndpointNotBoundFault), Action="setEndpointDetails", Name="EndpointNotBoundFault")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        setEndpointDetailsResponse1 setEndpointDetails(setEndpointDetailsRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="getActiveSessions", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(NotLicensedFault), Action="getActiveSessions", Name="NotLicensedFault")]
        [System.ServiceModel.FaultContractAttribute(typeof(GeneralFault), Action="getActiveSessions", Name="GeneralFault")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        getActiveSessionsResponse1 getActiveSessions(getActiveSessionsRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="logoutAllOtherSessions", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(NotLicensedFault), Action="logoutAllOtherSessions", Name="NotLicensedFault")]
        [System.ServiceModel.FaultContractAttribute(typeof(GeneralFault), Action="logoutAllOtherSessions", Name="GeneralFault")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        logoutAllOtherSessionsResponse1 logoutAllOtherSessions(logoutAllOtherSessionsRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="disconnectConferenceAll", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(NotLicensedFault), Action="disconnectConferenceAll", Name="NotLicensedFault")]
        [System.ServiceModel.FaultContractAttribute(typeof(InvalidArgumentFault), Action="disconnectConferenceAll", Name="InvalidArgumentFault")]
        [System.ServiceModel.FaultContractAttribute(typeof(GeneralFault), Action="disconnectConferenceAll", Name="GeneralFault")]
        [System.ServiceModel.FaultContractAttribute(typeof(ControlMeetingFault), Action="disconnectConferenceAll", Name="ControlMeetingFault")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        disconnectConferenceAllResponse1 disconnectConferenceAll(disconnectConferenceAllRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="muteAudioServerAll", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(NotLicensedFault), Action="muteAudioServerAll", Name="NotLicensedFault")]
        [System.ServiceModel.FaultContractAttribute(typeof(InvalidArgumentFault), Action="muteAudioServerAll", Name="InvalidArgumentFault")]
        [System.ServiceModel.FaultContractAttribute(typeof(GeneralFault), Action="muteAudioServerAll", Name="GeneralFault")]
        [System.ServiceModel.FaultContractAttribute(typeof(ControlMeetingFault), Action="muteAudioServerAll", Name="ControlMeetingFault")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        muteAudioServerAllResponse1 muteAudioServerAll(muteAudioServerAllRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="muteAudioClientAll", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(NotLicensedFault), Action="muteAudioClientAll", Name="NotLicensedFault")]
        [System.ServiceModel.FaultContractAttribute(typeof(InvalidArgumentFault), Action="muteAudioClientAll", Name="InvalidArgumentFault")]
        [System.ServiceModel.FaultContractAttribute(typeof(GeneralFault), Action="muteAudioClientAll", Name="GeneralFault")]
        [System.ServiceModel.FaultContractAttribute(typeof(ControlMeetingFault), Action="muteAudioClientAll", Name="ControlMeetingFault")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        muteAudioClientAllResponse1 muteAudioClientAll(muteAudioClientAllRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="muteVideoServerAll", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(NotLicensedFault), Action="muteVideoServerAll", Name="NotLicensedFault")]
        [System.ServiceModel.FaultContractAttribute(typeof(InvalidArgumentFault), Action="muteVideoServerAll", Name="InvalidArgumentFault")]
        [System.ServiceModel.FaultContractAttribute(typeof(GeneralFault), Action="muteVideoServerAll", Name="GeneralFault")]
        [System.ServiceModel.FaultContractAttribute(typeof(ControlMeetingFault), Action="muteVideoServerAll", Name="ControlMeetingFault")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        muteVideoServerAllResponse1 muteVideoServerAll(muteVideoServerAllRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="muteVideoClientAll", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(NotLicensedFault), Action="muteVideoClientAll", Name="NotLicensedFault")]
        [System.ServiceModel.FaultContractAttribute(typeof(InvalidArgumentFault), Action="muteVideoClientAll", Name="InvalidArgumentFault")]
        [System.ServiceModel.FaultContractAttribute(typeof(GeneralFault), Action="muteVideoClientAll", Name="GeneralFault")]
        [System.ServiceModel.FaultContractAttribute(typeof(ControlMeetingFault), Action="muteVideoClientAll", Name="ControlMeetingFault")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        muteVideoClientAllResponse1 muteVideoClientAll(muteVideoClientAllRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="getOnetimeAccessUrl", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(NotLicensedFault), Action="getOnetimeAccessUrl", Name="NotLicensedFault")]
        [System.ServiceModel.FaultContractAttribute(typeof(InvalidArgumentFault), Action="getOnetimeAccessUrl", Name="InvalidArgumentFault")]
        [System.ServiceModel.FaultContractAttribute(typeof(GeneralFault), Action="getOnetimeAccessUrl", Name="GeneralFault")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        getOnetimeAccessUrlResponse getOnetimeAccessUrl(getOnetimeAccessUrlRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="getRoomAccessOptions", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(NotLicensedFault), Action="getRoomAccessOptions", Name="NotLicensedFault")]
        [System.ServiceModel.FaultContractAttribute(typeof(InvalidArgumentFault), Action="getRoomAccessOptions", Name="InvalidArgumentFault")]
        [System.ServiceModel.FaultContractAttribute(typeof(GeneralFault), Action="getRoomAccessOptions", Name="GeneralFault")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        getRoomAccessOptionsResponse getRoomAccessOptions(getRoomAccessOptionsRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="getPortalPrefix", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(NotLicensedFault), Action="getPortalPrefix", Name="NotLicensedFault")]
        [System.ServiceModel.FaultContractAttribute(typeof(GeneralFault), Action="getPortalPrefix", Name="GeneralFault")]
        [System.ServiceModel.FaultContractAttribute(typeof(PrefixNotConfiguredFault), Action="getPortalPrefix", Name="PrefixNotConfiguredFault")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        getPortalPrefixResponse getPortalPrefix(getPortalPrefixRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="getLoginAndWelcomeBanner", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(NotLicensedFault), Action="getLoginAndWelcomeBanner", Name="NotLicensedFault")]
        [System.ServiceModel.FaultContractAttribute(typeof(GeneralFault), Action="getLoginAndWelcomeBanner", Name="GeneralFault")]
        [System.ServiceModel.FaultContractAttribute(typeof(FeatureNotAvailableFault), Action="getLoginAndWelcomeBanner", Name="FeatureNotAvailableFault")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        getLoginAndWelcomeBannerResponse1 getLoginAndWelcomeBanner(getLoginAndWelcomeBannerRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="getUserAccountType", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(NotLicensedFault), Action="getUserAccountType", Name="NotLicensedFault")]
        [System.ServiceModel.FaultContractAttribute(typeof(GeneralFault), Action="getUserAccountType", Name="GeneralFault")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        getUserAccountTypeResponse1 getUserAccountType(getUserAccountTypeRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="startLectureMode", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(NotLicensedFault), Action="startLectureMode", Name="NotLicensedFault")]
        [System.ServiceModel.FaultContractAttribute(typeof(InvalidArgumentFault), Action="startLectureMode", Name="InvalidArgumentFault")]
        [System.ServiceModel.FaultContractAttribute(typeof(GeneralFault), Action="startLectureMode", Name="GeneralFault")]
        [System.ServiceModel.FaultContractAttribute(typeof(ControlMeetingFault), Action="startLectureMode", Name="ControlMeetingFault")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        startLectureModeResponse1 startLectureMode(startLectureModeRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="stopLectureMode", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(NotLicensedFault), Action="stopLectureMode", Name="NotLicensedFault")]
        [System.ServiceModel.FaultContractAttribute(typeof(InvalidArgumentFault), Action="stopLectureMode", Name="InvalidArgumentFault")]
        [System.ServiceModel.FaultContractAttribute(typeof(GeneralFault), Action="stopLectureMode", Name="GeneralFault")]
        [System.ServiceModel.FaultContractAttribute(typeof(ControlMeetingFault), Action="stopLectureMode", Name="ControlMeetingFault")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        stopLectureModeResponse1 stopLectureMode(stopLectureModeRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="raiseHand", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(NotLicensedFault), Action="raiseHand", Name="NotLicensedFault")]
        [System.ServiceModel.FaultContractAttribute(typeof(InvalidArgumentFault), Action="raiseHand", Name="InvalidArgumentFault")]
        [System.ServiceModel.FaultContractAttribute(typeof(GeneralFault), Action="raiseHand", Name="GeneralFault")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        raiseHandResponse1 raiseHand(raiseHandRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="unraiseHand", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(NotLicensedFault), Action="unraiseHand", Name="NotLicensedFault")]
        [System.ServiceModel.FaultContractAttribute(typeof(InvalidArgumentFault), Action="unraiseHand", Name="InvalidArgumentFault")]
        [System.ServiceModel.FaultContractAttribute(typeof(GeneralFault), Action="unraiseHand", Name="GeneralFault")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        unraiseHandResponse1 unraiseHand(unraiseHandRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="dismissRaisedHand", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(NotLicensedFault), Action="dismissRaisedHand", Name="NotLicensedFault")]
        [System.ServiceModel.FaultContractAttribute(typeof(InvalidArgumentFault), Action="dismissRaisedHand", Name="InvalidArgumentFault")]
        [System.ServiceModel.FaultContractAttribute(typeof(GeneralFault), Action="dismissRaisedHand", Name="GeneralFault")]
        [System.ServiceModel.FaultContractAttribute(typeof(ControlMeetingFault), Action="dismissRaisedHand", Name="ControlMeetingFault")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        dismissRaisedHandResponse1 dismissRaisedHand(dismissRaisedHandRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="dismissAllRaisedHand", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(NotLicensedFault), Action="dismissAllRaisedHand", Name="NotLicensedFault")]
        [System.ServiceModel.FaultContractAttribute(typeof(InvalidArgumentFault), Action="dismissAllRaisedHand", Name="InvalidArgumentFault")]
        [System.ServiceModel.FaultContractAttribute(typeof(GeneralFault), Action="dismissAllRaisedHand", Name="GeneralFault")]
        [System.ServiceModel.FaultContractAttribute(typeof(ControlMeetingFault), Action="dismissAllRaisedHand", Name="ControlMeetingFault")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        dismissAllRaisedHandResponse1 dismissAllRaisedHand(dismissAllRaisedHandRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="setPresenter", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(NotLicensedFault), Action="setPresenter", Name="NotLicensedFault")]
        [System.ServiceModel.FaultContractAttribute(typeof(InvalidArgumentFault), Action="setPresenter", Name="InvalidArgumentFault")]
        [System.ServiceModel.FaultContractAttribute(typeof(GeneralFault), Action="setPresenter", Name="GeneralFault")]
        [System.ServiceModel.FaultContractAttribute(typeof(ControlMeetingFault), Action="setPresenter", Name="ControlMeetingFault")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        setPresenterResponse1 setPresenter(setPresenterRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="removePresenter", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(NotLicensedFault), Action="removePresenter", Name="NotLicensedFault")]
        [System.ServiceModel.FaultContractAttribute(typeof(InvalidArgumentFault), Action="removePresenter", Name="InvalidArgumentFault")]
        [System.ServiceModel.FaultContractAttribute(typeof(GeneralFault), Action="removePresenter", Name="GeneralFault")]
        [System.ServiceModel.FaultContractAttribute(typeof(ControlMeetingFault), Action="removePresenter", Name="ControlMeetingFault")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        removePresenterResponse1 removePresenter(removePresenterRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="getVidyoReplayLibrary", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(VidyoReplayNotAvailableFault), Action="getVidyoReplayLibrary", Name="VidyoReplayNotAvailableFault")]
        [System.ServiceModel.FaultContractAttribute(typeof(NotLicensedFault), Action="getVidyoReplayLibrary", Name="NotLicensedFault")]
        [System.ServiceModel.FaultContractAttribute(typeof(GeneralFault), Action="getVidyoReplayLibrary", Name="GeneralFault")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        getVidyoReplayLibraryResponse1 getVidyoReplayLibrary(getVidyoReplayLibraryRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="whatIsMyIPAddress", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(NotLicensedFault), Action="whatIsMyIPAddress", Name="NotLicensedFault")]
        [System.ServiceModel.FaultContractAttribute(typeof(GeneralFault), Action="whatIsMyIPAddress", Name="GeneralFault")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        whatIsMyIPAddressResponse1 whatIsMyIPAddress(whatIsMyIPAddressRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="getChangePasswordHtmlUrlWithToken", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(NotLicensedFault), Action="getChangePasswordHtmlUrlWithToken", Name="NotLicensedFault")]
        [System.ServiceModel.FaultContractAttribute(typeof(GeneralFault), Action="getChangePasswordHtmlUrlWithToken", Name="GeneralFault")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        getChangePasswordHtmlUrlWithTokenResponse1 getChangePasswordHtmlUrlWithToken(getChangePasswordHtmlUrlWithTokenRequest1 request);
    }
}
