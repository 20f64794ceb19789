namespace Elderix.Communicator.WebServices.VidyoPortalUserService {
    using Elderix.Communicator.Settings;
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class VidyoPortalUserServicePortTypeClient : System.ServiceModel.ClientBase<VidyoPortalUserServicePortType>, VidyoPortalUserServicePortType {
        
        public VidyoPortalUserServicePortTypeClient() {
        }
        
        public VidyoPortalUserServicePortTypeClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public VidyoPortalUserServicePortTypeClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public VidyoPortalUserServicePortTypeClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public VidyoPortalUserServicePortTypeClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        logInResponse1 VidyoPortalUserServicePortType.logIn(logInRequest1 request) {
            return base.Channel.logIn(request);
        }
        
        public LogInResponse logIn(LogInRequest LogInRequest) {
            logInRequest1 inValue = new logInRequest1();
            inValue.LogInRequest = LogInRequest;
            logInResponse1 retVal = ((VidyoPortalUserServicePortType)(this)).logIn(inValue);
            return retVal.LogInResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        linkEndpointResponse1 VidyoPortalUserServicePortType.linkEndpoint(linkEndpointRequest1 request) {
            return base.Channel.linkEndpoint(request);
        }
        
        public LinkEndpointResponse linkEndpoint(LinkEndpointRequest LinkEndpointRequest) {
            linkEndpointRequest1 inValue = new linkEndpointRequest1();
            inValue.LinkEndpointRequest = LinkEndpointRequest;
            linkEndpointResponse1 retVal = ((VidyoPortalUserServicePortType)(this)).linkEndpoint(inValue);
            return retVal.LinkEndpointResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        logOutResponse1 VidyoPortalUserServicePortType.logOut(logOutRequest1 request) {
            return base.Channel.logOut(request);
        }
        
        public LogOutResponse logOut(LogOutRequest LogOutRequest) {
            logOutRequest1 inValue = new logOutRequest1();
            inValue.LogOutRequest = LogOutRequest;
            logOutResponse1 retVal = ((VidyoPortalUserServicePortType)(this)).logOut(inValue);
            return retVal.LogOutResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        myEndpointStatusResponse1 VidyoPortalUserServicePortType.myEndpointStatus(myEndpointStatusRequest1 request) {
            return base.Channel.myEndpointStatus(request);
        }
        
        public MyEndpointStatusResponse myEndpointStatus(MyEndpointStatusRequest MyEndpointStatusRequest) {
            myEndpointStatusRequest1 inValue = new myEndpointStatusRequest1();
            inValue.MyEndpointStatusRequest = MyEndpointStatusRequest;
            myEndpointStatusResponse1 retVal = ((VidyoPortalUserServicePortType)(this)).myEndpointStatus(inValue);
            return retVal.MyEndpointStatusResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        searchMyContactsResponse1 VidyoPortalUserServicePortType.searchMyContacts(searchMyContactsRequest1 request) {
            return base.Channel.searchMyContacts(request);
        }
        
        public SearchMyContactsResponse searchMyContacts(SearchMyContactsRequest SearchMyContactsRequest) {
            searchMyContactsRequest1 inValue = new searchMyContactsRequest1();
            inValue.SearchMyContactsRequest = SearchMyContactsRequest;
            searchMyContactsResponse1 retVal = ((VidyoPortalUserServicePortType)(this)).searchMyContacts(inValue);
            return retVal.SearchMyContactsResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        addToMyContactsResponse1 VidyoPortalUserServicePortType.addToMyContacts(addToMyContactsRequest1 request) {
            return base.Channel.addToMyContacts(request);
        }
        
        public AddToMyContactsResponse addToMyContacts(AddToMyContactsRequest AddToMyContactsRequest) {
            addToMyContactsRequest1 inValue = new addToMyContactsRequest1();
            inValue.AddToMyContactsRequest = AddToMyContactsRequest;
            addToMyContactsResponse1 retVal = ((VidyoPortalUserServicePortType)(this)).addToMyContacts(inValue);
            return retVal.AddToMyContactsResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        removeFromMyContactsResponse1 VidyoPortalUserServicePortType.removeFromMyContacts(removeFromMyContactsRequest1 request) {
            return base.Channel.removeFromMyContacts(request);
        }
        
        public RemoveFromMyContactsResponse removeFromMyContacts(RemoveFromMyContactsRequest RemoveFromMyContactsRequest) {
            removeFromMyContactsRequest1 inValue = new removeFromMyContactsRequest1();
            inValue.RemoveFromMyContactsRequest = RemoveFromMyContactsRequest;
            removeFromMyContactsResponse1 retVal = ((VidyoPortalUserServicePortType)(this)).removeFromMyContacts(inValue);
            return retVal.RemoveFromMyContactsResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        searchResponse1 VidyoPortalUserServicePortType.search(searchRequest1 request) {
            return base.Channel.search(request);
        }
        
        public SearchResponse search(SearchRequest SearchRequest) {
            searchRequest1 inValue = new searchRequest1();
            inValue.SearchRequest = SearchRequest;
            searchResponse1 retVal = ((VidyoPortalUserServicePortType)(this)).search(inValue);
            return retVal.SearchResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        searchByEntityIDResponse1 VidyoPortalUserServicePortType.searchByEntityID(searchByEntityIDRequest1 request) {
            return base.Channel.searchByEntityID(request);
        }
        
        public SearchByEntityIDResponse searchByEntityID(SearchByEntityIDRequest SearchByEntityIDRequest) {
            searchByEntityIDRequest1 inValue = new searchByEntityIDRequest1();
            inValue.SearchByEntityIDRequest = SearchByEntityIDRequest;
            searchByEntityIDResponse1 retVal = ((VidyoPortalUserServicePortType)(this)).searchByEntityID(inValue);
            return retVal.SearchByEntityIDResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        searchByEmailResponse1 VidyoPortalUserServicePortType.searchByEmail(searchByEmailRequest1 request) {
            return base.Channel.searchByEmail(request);
        }
        
        public SearchByEmailResponse searchByEmail(SearchByEmailRequest SearchByEmailRequest) {
            searchByEmailRequest1 inValue = new searchByEmailRequest1();
            inValue.SearchByEmailRequest = SearchByEmailRequest;
            searchByEmailResponse1 retVal = ((VidyoPortalUserServicePortType)(this)).searchByEmail(inValue);
            return retVal.SearchByEmailResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        getEntityByEntityIDResponse1 VidyoPortalUserServicePortType.getEntityByEntityID(getEntityByEntityIDRequest request) {
            return base.Channel.getEntityByEntityID(request);
        }
        
        public GetEntityByEntityIDResponse getEntityByEntityID(string[] GetEntityByEntityIDRequest1) {
            getEntityByEntityIDRequest inValue = new getEntityByEntityIDRequest();
            inValue.GetEntityByEntityIDRequest1 = GetEntityByEntityIDRequest1;
            getEntityByEntityIDResponse1 retVal = ((VidyoPortalUserServicePortType)(this)).getEntityByEntityID(inValue);
            return retVal.GetEntityByEntityIDResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        inviteToConferenceResponse1 VidyoPortalUserServicePortType.inviteToConference(inviteToConferenceRequest1 request) {
            return base.Channel.inviteToConference(request);
        }
        
        public InviteToConferenceResponse inviteToConference(InviteToConferenceRequest InviteToConferenceRequest) {
            inviteToConferenceRequest1 inValue = new inviteToConferenceRequest1();
            inValue.InviteToConferenceRequest = InviteToConferenceRequest;
            inviteToConferenceResponse1 retVal = ((VidyoPortalUserServicePortType)(this)).inviteToConference(inValue);
            return retVal.InviteToConferenceResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        cancelOutboundCallResponse1 VidyoPortalUserServicePortType.cancelOutboundCall(cancelOutboundCallRequest1 request) {
            return base.Channel.cancelOutboundCall(request);
        }
        
        public CancelOutboundCallResponse cancelOutboundCall(CancelOutboundCallRequest CancelOutboundCallRequest) {
            cancelOutboundCallRequest1 inValue = new cancelOutboundCallRequest1();
            inValue.CancelOutboundCallRequest = CancelOutboundCallRequest;
            cancelOutboundCallResponse1 retVal = ((VidyoPortalUserServicePortType)(this)).cancelOutboundCall(inValue);
            return retVal.CancelOutboundCallResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        joinConferenceResponse1 VidyoPortalUserServicePortType.joinConference(joinConferenceRequest1 request) {
            return base.Channel.joinConference(request);
        }
        
        public JoinConferenceResponse joinConference(JoinConferenceRequest JoinConferenceRequest) {
            joinConferenceRequest1 inValue = new joinConferenceRequest1();
            inValue.JoinConferenceRequest = JoinConferenceRequest;
            joinConferenceResponse1 retVal = ((VidyoPortalUserServicePortType)(this)).joinConference(inValue);
            return retVal.JoinConferenceResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        joinIPCConferenceResponse1 VidyoPortalUserServicePortType.joinIPCConference(joinIPCConferenceRequest1 request) {
            return base.Channel.joinIPCConference(request);
        }
        
        public JoinIPCConferenceResponse joinIPCConference(JoinIPCConferenceRequest JoinIPCConferenceRequest) {
            joinIPCConferenceRequest1 inValue = new joinIPCConferenceRequest1();
            inValue.JoinIPCConferenceRequest = JoinIPCConferenceRequest;
            joinIPCConferenceResponse1 retVal = ((VidyoPortalUserServicePortType)(this)).joinIPCConference(inValue);
            return retVal.JoinIPCConferenceResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        directCallResponse1 VidyoPortalUserServicePortType.directCall(directCallRequest1 request) {
            return base.Channel.directCall(request);
        }
        
        public DirectCallResponse directCall(DirectCallRequest DirectCallRequest) {
            directCallRequest1 inValue = new directCallRequest1();
            inValue.DirectCallRequest = DirectCallRequest;
            directCallResponse1 retVal = ((VidyoPortalUserServicePortType)(this)).directCall(inValue);
            return retVal.DirectCallResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        getParticipantsResponse1 VidyoPortalUserServicePortType.getParticipants(getParticipantsRequest1 request) {
            return base.Channel.getParticipants(request);
        }
        
        public GetParticipantsResponse getParticipants(GetParticipantsRequest GetParticipantsRequest) {
            getParticipantsRequest1 inValue = new getParticipantsRequest1();
            inValue.GetParticipantsRequest = GetParticipantsRequest;
            getParticipantsResponse1 retVal = ((VidyoPortalUserServicePortType)(this)).getParticipants(inValue);
            return retVal.GetParticipantsResponse;
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        getLectureModeParticipantsResponse1 VidyoPortalUserServicePortType.getLectureModeParticipants(getLectureModeParticipantsRequest1 request)
        {
            return base.Channel.getLectureModeParticipants(request);
        }

        public GetLectureModeParticipantsResponse getLectureModeParticipants(GetLectureModeParticipantsRequest GetLectureModeParticipantsRequest)
        {
            getLectureModeParticipantsRequest1 inValue = new getLectureModeParticipantsRequest1();
            inValue.GetLectureModeParticipantsRequest = GetLectureModeParticipantsRequest;
            getLectureModeParticipantsResponse1 retVal = ((VidyoPortalUserServicePortType)(this)).getLectureModeParticipants(inValue);
            return retVal.GetLectureModeParticipantsResponse;
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        leaveConferenceResponse1 VidyoPortalUserServicePortType.leaveConference(leaveConferenceRequest1 request) {
            return base.Channel.leaveConference(request);
        }
        
        public LeaveConferenceResponse leaveConference(LeaveConferenceRequest LeaveConferenceRequest) {
            leaveConferenceRequest1 inValue = new leaveConferenceRequest1();
            inValue.LeaveConferenceRequest = LeaveConferenceRequest;
            leaveConferenceResponse1 retVal = ((VidyoPortalUserServicePortType)(this)).leaveConference(inValue);
            return retVal.LeaveConferenceResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        muteAudioResponse1 VidyoPortalUserServicePortType.muteAudio(muteAudioRequest1 request) {
            return base.Channel.muteAudio(request);
        }
        
        public MuteAudioResponse muteAudio(MuteAudioRequest MuteAudioRequest) {
            muteAudioRequest1 inValue = new muteAudioRequest1();
            inValue.MuteAudioRequest = MuteAudioRequest;
            muteAudioResponse1 retVal = ((VidyoPortalUserServicePortType)(this)).muteAudio(inValue);
            return retVal.MuteAudioResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        unmuteAudioResponse1 VidyoPortalUserServicePortType.unmuteAudio(unmuteAudioRequest1 request) {
            return base.Channel.unmuteAudio(request);
        }
        
        public UnmuteAudioResponse unmuteAudio(UnmuteAudioRequest UnmuteAudioRequest) {
            unmuteAudioRequest1 inValue = new unmuteAudioRequest1();
            inValue.UnmuteAudioRequest = UnmuteAudioRequest;
            unmuteAudioResponse1 retVal = ((VidyoPortalUserServicePortType)(this)).unmuteAudio(inValue);
            return retVal.UnmuteAudioResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        startVideoResponse1 VidyoPortalUserServicePortType.startVideo(startVideoRequest1 request) {
            return base.Channel.startVideo(request);
        }
        
        public StartVideoResponse startVideo(StartVideoRequest StartVideoRequest) {
            startVideoRequest1 inValue = new startVideoRequest1();
            inValue.StartVideoRequest = StartVideoRequest;
            startVideoResponse1 retVal = ((VidyoPortalUserServicePortType)(this)).startVideo(inValue);
            return retVal.StartVideoResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        stopVideoResponse1 VidyoPortalUserServicePortType.stopVideo(stopVideoRequest1 request) {
            return base.Channel.stopVideo(request);
        }
        
        public StopVideoResponse stopVideo(StopVideoRequest StopVideoRequest) {
            stopVideoRequest1 inValue = new stopVideoRequest1();
            inValue.StopVideoRequest = StopVideoRequest;
            stopVideoResponse1 retVal = ((VidyoPortalUserServicePortType)(this)).stopVideo(inValue);
            return retVal.StopVideoResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        myAccountResponse1 VidyoPortalUserServicePortType.myAccount(myAccountRequest1 request) {
            return base.Channel.myAccount(request);
        }
        
        public MyAccountResponse myAccount(MyAccountRequest MyAccountRequest) {
            myAccountRequest1 inValue = new myAccountRequest1();
            inValue.MyAccountRequest = MyAccountRequest;
            myAccountResponse1 retVal = ((VidyoPortalUserServicePortType)(this)).myAccount(inValue);
            return retVal.MyAccountResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        createRoomURLResponse1 VidyoPortalUserServicePortType.createRoomURL(createRoomURLRequest1 request) {
            return base.Channel.createRoomURL(request);
        }
        
        public CreateRoomURLResponse createRoomURL(CreateRoomURLRequest CreateRoomURLRequest) {
            createRoomURLRequest1 inValue = new createRoomURLRequest1();
            inValue.CreateRoomURLRequest = CreateRoomURLRequest;
            createRoomURLResponse1 retVal = ((VidyoPortalUserServicePortType)(this)).createRoomURL(inValue);
            return retVal.CreateRoomURLResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        removeRoomURLResponse1 VidyoPortalUserServicePortType.removeRoomURL(removeRoomURLRequest1 request) {
            return base.Channel.removeRoomURL(request);
        }
        
        public RemoveRoomURLResponse removeRoomURL(RemoveRoomURLRequest RemoveRoomURLRequest) {
            removeRoomURLRequest1 inValue = new removeRoomURLRequest1();
            inValue.RemoveRoomURLRequest = RemoveRoomURLRequest;
            removeRoomURLResponse1 retVal = ((VidyoPortalUserServicePortType)(this)).removeRoomURL(inValue);
            return retVal.RemoveRoomURLResponse;
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        createRoomPINResponse1 VidyoPortalUserServicePortType.createRoomPIN(createRoomPINRequest1 request)
        {
            return base.Channel.createRoomPIN(request);
        }

        public CreateRoomPINResponse createRoomPIN(CreateRoomPINRequest CreateRoomPINRequest)
        {
            createRoomPINRequest1 inValue = new createRoomPINRequest1();
            inValue.CreateRoomPINRequest = CreateRoomPINRequest;
            createRoomPINResponse1 retVal = ((VidyoPortalUserServicePortType)(this)).createRoomPIN(inValue);
            return retVal.CreateRoomPINResponse;
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        removeRoomPINResponse1 VidyoPortalUserServicePortType.removeRoomPIN(removeRoomPINRequest1 request)
        {
            return base.Channel.removeRoomPIN(request);
        }

        public RemoveRoomPINResponse removeRoomPIN(RemoveRoomPINRequest RemoveRoomPINRequest)
        {
            removeRoomPINRequest1 inValue = new removeRoomPINRequest1();
            inValue.RemoveRoomPINRequest = RemoveRoomPINRequest;
            removeRoomPINResponse1 retVal = ((VidyoPortalUserServicePortType)(this)).removeRoomPIN(inValue);
            return retVal.RemoveRoomPINResponse;
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        createRoomResponse1 VidyoPortalUserServicePortType.createRoom(createRoomRequest1 request) {
            return base.Channel.createRoom(request);
        }
        
        public CreateRoomResponse createRoom(CreateRoomRequest CreateRoomRequest) {
            createRoomRequest1 inValue = new createRoomRequest1();
            inValue.CreateRoomRequest = CreateRoomRequest;
            createRoomResponse1 retVal = ((VidyoPortalUserServicePortType)(this)).createRoom(inValue);
            return retVal.CreateRoomResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        deleteRoomResponse1 VidyoPortalUserServicePortType.deleteRoom(deleteRoomRequest1 request) {
            return base.Channel.deleteRoom(request);
        }
        
        public DeleteRoomResponse deleteRoom(DeleteRoomRequest DeleteRoomRequest) {
            deleteRoomRequest1 inValue = new deleteRoomRequest1();
            inValue.DeleteRoomRequest = DeleteRoomRequest;
            deleteRoomResponse1 retVal = ((VidyoPortalUserServicePortType)(this)).deleteRoom(inValue);
            return retVal.DeleteRoomResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        updatePasswordResponse1 VidyoPortalUserServicePortType.updatePassword(updatePasswordRequest1 request) {
            return base.Channel.updatePassword(request);
        }
        
        public UpdatePasswordResponse updatePassword(UpdatePasswordRequest UpdatePasswordRequest) {
            updatePasswordRequest1 inValue = new updatePasswordRequest1();
            inValue.UpdatePasswordRequest = UpdatePasswordRequest;
            updatePasswordResponse1 retVal = ((VidyoPortalUserServicePortType)(this)).updatePassword(inValue);
            return retVal.UpdatePasswordResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        updateLanguageResponse1 VidyoPortalUserServicePortType.updateLanguage(updateLanguageRequest1 request) {
            return base.Channel.updateLanguage(request);
        }
        
        public UpdateLanguageResponse updateLanguage(UpdateLanguageRequest UpdateLanguageRequest) {
            updateLanguageRequest1 inValue = new updateLanguageRequest1();
            inValue.UpdateLanguageRequest = UpdateLanguageRequest;
            updateLanguageResponse1 retVal = ((VidyoPortalUserServicePortType)(this)).updateLanguage(inValue);
            return retVal.UpdateLanguageResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        lockRoomResponse1 VidyoPortalUserServicePortType.lockRoom(lockRoomRequest1 request) {
            return base.Channel.lockRoom(request);
        }
        
        public LockRoomResponse lockRoom(LockRoomRequest LockRoomRequest) {
            lockRoomRequest1 inValue = new lockRoomRequest1();
            inValue.LockRoomRequest = LockRoomRequest;
            lockRoomResponse1 retVal = ((VidyoPortalUserServicePortType)(this)).lockRoom(inValue);
            return retVal.LockRoomResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        unlockRoomResponse1 VidyoPortalUserServicePortType.unlockRoom(unlockRoomRequest1 request) {
            return base.Channel.unlockRoom(request);
        }
        
        public UnlockRoomResponse unlockRoom(UnlockRoomRequest UnlockRoomRequest) {
            unlockRoomRequest1 inValue = new unlockRoomRequest1();
            inValue.UnlockRoomRequest = UnlockRoomRequest;
            unlockRoomResponse1 retVal = ((VidyoPortalUserServicePortType)(this)).unlockRoom(inValue);
            return retVal.UnlockRoomResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        setMemberModeResponse1 VidyoPortalUserServicePortType.setMemberMode(setMemberModeRequest1 request) {
            return base.Channel.setMemberMode(request);
        }
        
        public SetMemberModeResponse setMemberMode(SetMemberModeRequest SetMemberModeRequest) {
            setMemberModeRequest1 inValue = new setMemberModeRequest1();
            inValue.SetMemberModeRequest = SetMemberModeRequest;
            setMemberModeResponse1 retVal = ((VidyoPortalUserServicePortType)(this)).setMemberMode(inValue);
            return retVal.SetMemberModeResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        getRecordingProfilesResponse1 VidyoPortalUserServicePortType.getRecordingProfiles(getRecordingProfilesRequest1 request) {
            return base.Channel.getRecordingProfiles(request);
        }
        
        public GetRecordingProfilesResponse getRecordingProfiles(GetRecordingProfilesRequest GetRecordingProfilesRequest) {
            getRecordingProfilesRequest1 inValue = new getRecordingProfilesRequest1();
            inValue.GetRecordingProfilesRequest = GetRecordingProfilesRequest;
            getRecordingProfilesResponse1 retVal = ((VidyoPortalUserServicePortType)(this)).getRecordingProfiles(inValue);
            return retVal.GetRecordingProfilesResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        startRecordingResponse1 VidyoPortalUserServicePortType.startRecording(startRecordingRequest1 request) {
            return base.Channel.startRecording(request);
        }
        
        public StartRecordingResponse startRecording(StartRecordingRequest StartRecordingRequest) {
            startRecordingRequest1 inValue = new startRecordingRequest1();
            inValue.StartRecordingRequest = StartRecordingRequest;
            startRecordingResponse1 retVal = ((VidyoPortalUserServicePortType)(this)).startRecording(inValue);
            return retVal.StartRecordingResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        getPortalVersionResponse1 VidyoPortalUserServicePortType.getPortalVersion(getPortalVersionRequest1 request) {
            return base.Channel.getPortalVersion(request);
        }
        
        public GetPortalVersionResponse getPortalVersion(GetPortalVersionRequest GetPortalVersionRequest) {
            getPortalVersionRequest1 inValue = new getPortalVersionRequest1();
            inValue.GetPortalVersionRequest = GetPortalVersionRequest;
            getPortalVersionResponse1 retVal = ((VidyoPortalUserServicePortType)(this)).getPortalVersion(inValue);
            return retVal.GetPortalVersionResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        pauseRecordingResponse1 VidyoPortalUserServicePortType.pauseRecording(pauseRecordingRequest1 request) {
            return base.Channel.pauseRecording(request);
        }
        
        public PauseRecordingResponse pauseRecording(PauseRecordingRequest PauseRecordingRequest) {
            pauseRecordingRequest1 inValue = new pauseRecordingRequest1();
            inValue.PauseRecordingRequest = PauseRecordingRequest;
            pauseRecordingResponse1 retVal = ((VidyoPortalUserServicePortType)(this)).pauseRecording(inValue);
            return retVal.PauseRecordingResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        resumeRecordingResponse1 VidyoPortalUserServicePortType.resumeRecording(resumeRecordingRequest1 request) {
            return base.Channel.resumeRecording(request);
        }
        
        public ResumeRecordingResponse resumeRecording(ResumeRecordingRequest ResumeRecordingRequest) {
            resumeRecordingRequest1 inValue = new resumeRecordingRequest1();
            inValue.ResumeRecordingRequest = ResumeRecordingRequest;
            resumeRecordingResponse1 retVal = ((VidyoPortalUserServicePortType)(this)).resumeRecording(inValue);
            return retVal.ResumeRecordingResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        stopRecordingResponse1 VidyoPortalUserServicePortType.stopRecording(stopRecordingRequest1 request) {
            return base.Channel.stopRecording(request);
        }
        
        public StopRecordingResponse stopRecording(StopRecordingRequest StopRecordingRequest) {
            stopRecordingRequest1 inValue = new stopRecordingRequest1();
            inValue.StopRecordingRequest = StopRecordingRequest;
            stopRecordingResponse1 retVal = ((VidyoPortalUserServicePortType)(this)).stopRecording(inValue);
            return retVal.StopRecordingResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        createWebcastURLResponse1 VidyoPortalUserServicePortType.createWebcastURL(createWebcastURLRequest1 request) {
            return base.Channel.createWebcastURL(request);
        }
        
        public CreateWebcastURLResponse createWebcastURL(CreateWebcastURLRequest CreateWebcastURLRequest) {
            createWebcastURLRequest1 inValue = new createWebcastURLRequest1();
            inValue.CreateWebcastURLRequest = CreateWebcastURLRequest;
            createWebcastURLResponse1 retVal = ((VidyoPortalUserServicePortType)(this)).createWebcastURL(inValue);
            return retVal.CreateWebcastURLResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        createWebcastPINResponse1 VidyoPortalUserServicePortType.createWebcastPIN(createWebcastPINRequest1 request) {
            return base.Channel.createWebcastPIN(request);
        }
        
        public CreateWebcastPINResponse createWebcastPIN(CreateWebcastPINRequest CreateWebcastPINRequest) {
            createWebcastPINRequest1 inValue = new createWebcastPINRequest1();
            inValue.CreateWebcastPINRequest = CreateWebcastPINRequest;
            createWebcastPINResponse1 retVal = ((VidyoPortalUserServicePortType)(this)).createWebcastPIN(inValue);
            return retVal.CreateWebcastPINResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        removeWebcastURLResponse1 VidyoPortalUserServicePortType.removeWebcastURL(removeWebcastURLRequest1 request) {
            return base.Channel.removeWebcastURL(request);
        }
        
        public RemoveWebcastURLResponse removeWebcastURL(RemoveWebcastURLRequest RemoveWebcastURLRequest) {
            removeWebcastURLRequest1 inValue = new removeWebcastURLRequest1();
            inValue.RemoveWebcastURLRequest = RemoveWebcastURLRequest;
            removeWebcastURLResponse1 retVal = ((VidyoPortalUserServicePortType)(this)).removeWebcastURL(inValue);
            return retVal.RemoveWebcastURLResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        removeWebcastPINResponse1 VidyoPortalUserServicePortType.removeWebcastPIN(removeWebcastPINRequest1 request) {
            return base.Channel.removeWebcastPIN(request);
        }
        
        public RemoveWebcastPINResponse removeWebcastPIN(RemoveWebcastPINRequest RemoveWebcastPINRequest) {
            removeWebcastPINRequest1 inValue = new removeWebcastPINRequest1();
            inValue.RemoveWebcastPINRequest = RemoveWebcastPINRequest;
            removeWebcastPINResponse1 retVal = ((VidyoPortalUserServicePortType)(this)).removeWebcastPIN(inValue);
            return retVal.RemoveWebcastPINResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        getWebcastURLResponse1 VidyoPortalUserServicePortType.getWebcastURL(getWebcastURLRequest1 request) {
            return base.Channel.getWebcastURL(request);
        }
        
        public GetWebcastURLResponse getWebcastURL(GetWebcastURLRequest GetWebcastURLRequest) {
            getWebcastURLRequest1 inValue = new getWebcastURLRequest1();
            inValue.GetWebcastURLRequest = GetWebcastURLRequest;
            getWebcastURLResponse1 retVal = ((VidyoPortalUserServicePortType)(this)).getWebcastURL(inValue);
            return retVal.GetWebcastURLResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        getUserNameResponse1 VidyoPortalUserServicePortType.getUserName(getUserNameRequest1 request) {
            return base.Channel.getUserName(request);
        }
        
        public GetUserNameResponse getUserName(GetUserNameRequest GetUserNameRequest) {
            getUserNameRequest1 inValue = new getUserNameRequest1();
            inValue.GetUserNameRequest = GetUserNameRequest;
            getUserNameResponse1 retVal = ((VidyoPortalUserServicePortType)(this)).getUserName(inValue);
            return retVal.GetUserNameResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        getEntityByRoomKeyResponse1 VidyoPortalUserServicePortType.getEntityByRoomKey(getEntityByRoomKeyRequest1 request) {
            return base.Channel.getEntityByRoomKey(request);
        }
        
        public GetEntityByRoomKeyResponse getEntityByRoomKey(GetEntityByRoomKeyRequest GetEntityByRoomKeyRequest) {
            getEntityByRoomKeyRequest1 inValue = new getEntityByRoomKeyRequest1();
            inValue.GetEntityByRoomKeyRequest = GetEntityByRoomKeyRequest;
            getEntityByRoomKeyResponse1 retVal = ((VidyoPortalUserServicePortType)(this)).getEntityByRoomKey(inValue);
            return retVal.GetEntityByRoomKeyResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        getInviteContentResponse1 VidyoPortalUserServicePortType.getInviteContent(getInviteContentRequest1 request) {
            return base.Channel.getInviteContent(request);
        }
        
        public GetInviteContentResponse getInviteContent(GetInviteContentRequest GetInviteContentRequest) {
            getInviteContentRequest1 inValue = new getInviteContentRequest1();
            inValue.GetInviteContentRequest = GetInviteContentRequest;
            getInviteContentResponse1 retVal = ((VidyoPortalUserServicePortType)(this)).getInviteContent(inValue);
            return retVal.GetInviteContentResponse;
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        getRoomProfilesResponse1 VidyoPortalUserServicePortType.getRoomProfiles(getRoomProfilesRequest request)
        {
            return base.Channel.getRoomProfiles(request);
        }

        public GetRoomProfilesResponse getRoomProfiles(object GetRoomProfilesRequest1)
        {
            getRoomProfilesRequest inValue = new getRoomProfilesRequest();
            inValue.GetRoomProfilesRequest1 = GetRoomProfilesRequest1;
            getRoomProfilesResponse1 retVal = ((VidyoPortalUserServicePortType)(this)).getRoomProfiles(inValue);
            return retVal.GetRoomProfilesResponse;
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        getRoomProfileResponse1 VidyoPortalUserServicePortType.getRoomProfile(getRoomProfileRequest1 request)
        {
            return base.Channel.getRoomProfile(request);
        }

        public GetRoomProfileResponse getRoomProfile(GetRoomProfileRequest GetRoomProfileRequest)
        {
            getRoomProfileRequest1 inValue = new getRoomProfileRequest1();
            inValue.GetRoomProfileRequest = GetRoomProfileRequest;
            getRoomProfileResponse1 retVal = ((VidyoPortalUserServicePortType)(this)).getRoomProfile(inValue);
            return retVal.GetRoomProfileResponse;
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        setRoomProfileResponse1 VidyoPortalUserServicePortType.setRoomProfile(setRoomProfileRequest1 request) {
            return base.Channel.setRoomProfile(request);
        }
        
        public SetRoomProfileResponse setRoomProfile(SetRoomProfileRequest SetRoomProfileRequest) {
            setRoomProfileRequest1 inValue = new setRoomProfileRequest1();
            inValue.SetRoomProfileRequest = SetRoomProfileRequest;
            setRoomProfileResponse1 retVal = ((VidyoPortalUserServicePortType)(this)).setRoomProfile(inValue);
            return retVal.SetRoomProfileResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        removeRoomProfileResponse1 VidyoPortalUserServicePortType.removeRoomProfile(removeRoomProfileRequest1 request) {
            return base.Channel.removeRoomProfile(request);
        }
        
        public RemoveRoomProfileResponse removeRoomProfile(RemoveRoomProfileRequest RemoveRoomProfileRequest) {
            removeRoomProfileRequest1 inValue = new removeRoomProfileRequest1();
            inValue.RemoveRoomProfileRequest = RemoveRoomProfileRequest;
            removeRoomProfileResponse1 retVal = ((VidyoPortalUserServicePortType)(this)).removeRoomProfile(inValue);
            return retVal.RemoveRoomProfileResponse;
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        createModeratorURLResponse1 VidyoPortalUserServicePortType.createModeratorURL(createModeratorURLRequest1 request)
        {
            return base.Channel.createModeratorURL(request);
        }

        public CreateModeratorURLResponse createModeratorURL(CreateModeratorURLRequest CreateModeratorURLRequest)
        {
            createModeratorURLRequest1 inValue = new createModeratorURLRequest1();
            inValue.CreateModeratorURLRequest = CreateModeratorURLRequest;
            createModeratorURLResponse1 retVal = ((VidyoPortalUserServicePortType)(this)).createModeratorURL(inValue);
            return retVal.CreateModeratorURLResponse;
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        removeModeratorURLResponse1 VidyoPortalUserServicePortType.removeModeratorURL(removeModeratorURLRequest1 request)
        {
            return base.Channel.removeModeratorURL(request);
        }

        public RemoveModeratorURLResponse removeModeratorURL(RemoveModeratorURLRequest RemoveModeratorURLRequest)
        {
            removeModeratorURLRequest1 inValue = new removeModeratorURLRequest1();
            inValue.RemoveModeratorURLRequest = RemoveModeratorURLRequest;
            removeModeratorURLResponse1 retVal = ((VidyoPortalUserServicePortType)(this)).removeModeratorURL(inValue);
            return retVal.RemoveModeratorURLResponse;
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        getModeratorURLResponse1 VidyoPortalUserServicePortType.getModeratorURL(getModeratorURLRequest1 request)
        {
            return base.Channel.getModeratorURL(request);
        }

        public GetModeratorURLResponse getModeratorURL(GetModeratorURLRequest GetModeratorURLRequest)
        {
            getModeratorURLRequest1 inValue = new getModeratorURLRequest1();
            inValue.GetModeratorURLRequest = GetModeratorURLRequest;
            getModeratorURLResponse1 retVal = ((VidyoPortalUserServicePortType)(this)).getModeratorURL(inValue);
            return retVal.GetModeratorURLResponse;
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        getModeratorURLWithTokenResponse1 VidyoPortalUserServicePortType.getModeratorURLWithToken(getModeratorURLWithTokenRequest1 request)
        {
            return base.Channel.getModeratorURLWithToken(request);
        }

        public GetModeratorURLWithTokenResponse getModeratorURLWithToken(GetModeratorURLWithTokenRequest GetModeratorURLWithTokenRequest)
        {
            getModeratorURLWithTokenRequest1 inValue = new getModeratorURLWithTokenRequest1();
            inValue.GetModeratorURLWithTokenRequest = GetModeratorURLWithTokenRequest;
            getModeratorURLWithTokenResponse1 retVal = ((VidyoPortalUserServicePortType)(this)).getModeratorURLWithToken(inValue);
            return retVal.GetModeratorURLWithTokenResponse;
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        createModeratorPINResponse1 VidyoPortalUserServicePortType.createModeratorPIN(createModeratorPINRequest1 request)
        {
            return base.Channel.createModeratorPIN(request);
        }

        public CreateModeratorPINResponse createModeratorPIN(CreateModeratorPINRequest CreateModeratorPINRequest)
        {
            createModeratorPINRequest1 inValue = new createModeratorPINRequest1();
            inValue.CreateModeratorPINRequest = CreateModeratorPINRequest;
            createModeratorPINResponse1 retVal = ((VidyoPortalUserServicePortType)(this)).createModeratorPIN(inValue);
            return retVal.CreateModeratorPINResponse;
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        removeModeratorPINResponse1 VidyoPortalUserServicePortType.removeModeratorPIN(removeModeratorPINRequest1 request)
        {
            return base.Channel.removeModeratorPIN(request);
        }

        public RemoveModeratorPINResponse removeModeratorPIN(RemoveModeratorPINRequest RemoveModeratorPINRequest)
        {
            removeModeratorPINRequest1 inValue = new removeModeratorPINRequest1();
            inValue.RemoveModeratorPINRequest = RemoveModeratorPINRequest;
            removeModeratorPINResponse1 retVal = ((VidyoPortalUserServicePortType)(this)).removeModeratorPIN(inValue);
            return retVal.RemoveModeratorPINResponse;
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        getConferenceIDResponse1 VidyoPortalUserServicePortType.getConferenceID(getConferenceIDRequest1 request) {
            return base.Channel.getConferenceID(request);
        }
        
        public GetConferenceIDResponse getConferenceID(GetConferenceIDRequest GetConferenceIDRequest) {
            getConferenceIDRequest1 inValue = new getConferenceIDRequest1();
            inValue.GetConferenceIDRequest = GetConferenceIDRequest;
            getConferenceIDResponse1 retVal = ((VidyoPortalUserServicePortType)(this)).getConferenceID(inValue);
            return retVal.GetConferenceIDResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        generateAuthTokenResponse1 VidyoPortalUserServicePortType.generateAuthToken(generateAuthTokenRequest1 request) {
            return base.Channel.generateAuthToken(request);
        }
        
        public GenerateAuthTokenResponse generateAuthToken(GenerateAuthTokenRequest GenerateAuthTokenRequest) {
            generateAuthTokenRequest1 inValue = new generateAuthTokenRequest1();
            inValue.GenerateAuthTokenRequest = GenerateAuthTokenRequest;
            generateAuthTokenResponse1 retVal = ((VidyoPortalUserServicePortType)(this)).generateAuthToken(inValue);
            return retVal.GenerateAuthTokenResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        createScheduledRoomResponse1 VidyoPortalUserServicePortType.createScheduledRoom(createScheduledRoomRequest1 request) {
            return base.Channel.createScheduledRoom(request);
        }
        
        public CreateScheduledRoomResponse createScheduledRoom(CreateScheduledRoomRequest CreateScheduledRoomRequest) {
            createScheduledRoomRequest1 inValue = new createScheduledRoomRequest1();
            inValue.CreateScheduledRoomRequest = CreateScheduledRoomRequest;
            createScheduledRoomResponse1 retVal = ((VidyoPortalUserServicePortType)(this)).createScheduledRoom(inValue);
            return retVal.CreateScheduledRoomResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        getPortalFeaturesResponse VidyoPortalUserServicePortType.getPortalFeatures(getPortalFeaturesRequest request) {
            return base.Channel.getPortalFeatures(request);
        }
        
        public PortalFeature[] getPortalFeatures(object GetPortalFeaturesRequest1) {
            getPortalFeaturesRequest inValue = new getPortalFeaturesRequest();
            inValue.GetPortalFeaturesRequest1 = GetPortalFeaturesRequest1;
            getPortalFeaturesResponse retVal = ((VidyoPortalUserServicePortType)(this)).getPortalFeatures(inValue);
            return retVal.GetPortalFeaturesResponse1;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        setEndpointDetailsResponse1 VidyoPortalUserServicePortType.setEndpointDetails(setEndpointDetailsRequest1 request) {
            return base.Channel.setEndpointDetails(request);
        }
        
        public SetEndpointDetailsResponse setEndpointDetails(SetEndpointDetailsRequest SetEndpointDetailsRequest) {
            setEndpointDetailsRequest1 inValue = new setEndpointDetailsRequest1();
            inValue.SetEndpointDetailsRequest = SetEndpointDetailsRequest;
            setEndpointDetailsResponse1 retVal = ((VidyoPortalUserServicePortType)(this)).setEndpointDetails(inValue);
            return retVal.SetEndpointDetailsResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        getActiveSessionsResponse1 VidyoPortalUserServicePortType.getActiveSessions(getActiveSessionsRequest request) {
            return base.Channel.getActiveSessions(request);
        }
        
        public GetActiveSessionsResponse getActiveSessions(object GetActiveSessionsRequest1) {
            getActiveSessionsRequest inValue = new getActiveSessionsRequest();
            inValue.GetActiveSessionsRequest1 = GetActiveSessionsRequest1;
            getActiveSessionsResponse1 retVal = ((VidyoPortalUserServicePortType)(this)).getActiveSessions(inValue);
            return retVal.GetActiveSessionsResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        logoutAllOtherSessionsResponse1 VidyoPortalUserServicePortType.logoutAllOtherSessions(logoutAllOtherSessionsRequest request) {
            return base.Channel.logoutAllOtherSessions(request);
        }
        
        public LogoutAllOtherSessionsResponse logoutAllOtherSessions(object LogoutAllOtherSessionsRequest1) {
            logoutAllOtherSessionsRequest inValue = new logoutAllOtherSessionsRequest();
            inValue.LogoutAllOtherSessionsRequest1 = LogoutAllOtherSessionsRequest1;
            logoutAllOtherSessionsResponse1 retVal = ((VidyoPortalUserServicePortType)(this)).logoutAllOtherSessions(inValue);
            return retVal.LogoutAllOtherSessionsResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        disconnectConferenceAllResponse1 VidyoPortalUserServicePortType.disconnectConferenceAll(disconnectConferenceAllRequest1 request) {
            return base.Channel.disconnectConferenceAll(request);
        }
        
        public disconnectConferenceAllResponse disconnectConferenceAll(disconnectConferenceAllRequest disconnectConferenceAllRequest) {
            disconnectConferenceAllRequest1 inValue = new disconnectConferenceAllRequest1();
            inValue.disconnectConferenceAllRequest = disconnectConferenceAllRequest;
            disconnectConferenceAllResponse1 retVal = ((VidyoPortalUserServicePortType)(this)).disconnectConferenceAll(inValue);
            return retVal.disconnectConferenceAllResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        muteAudioServerAllResponse1 VidyoPortalUserServicePortType.muteAudioServerAll(muteAudioServerAllRequest1 request) {
            return base.Channel.muteAudioServerAll(request);
        }
        
        public muteAudioServerAllResponse muteAudioServerAll(muteAudioServerAllRequest muteAudioServerAllRequest) {
            muteAudioServerAllRequest1 inValue = new muteAudioServerAllRequest1();
            inValue.muteAudioServerAllRequest = muteAudioServerAllRequest;
            muteAudioServerAllResponse1 retVal = ((VidyoPortalUserServicePortType)(this)).muteAudioServerAll(inValue);
            return retVal.muteAudioServerAllResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        muteAudioClientAllResponse1 VidyoPortalUserServicePortType.muteAudioClientAll(muteAudioClientAllRequest1 request) {
            return base.Channel.muteAudioClientAll(request);
        }
        
        public muteAudioClientAllResponse muteAudioClientAll(muteAudioClientAllRequest muteAudioClientAllRequest) {
            muteAudioClientAllRequest1 inValue = new muteAudioClientAllRequest1();
            inValue.muteAudioClientAllRequest = muteAudioClientAllRequest;
            muteAudioClientAllResponse1 retVal = ((VidyoPortalUserServicePortType)(this)).muteAudioClientAll(inValue);
            return retVal.muteAudioClientAllResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        muteVideoServerAllResponse1 VidyoPortalUserServicePortType.muteVideoServerAll(muteVideoServerAllRequest1 request) {
            return base.Channel.muteVideoServerAll(request);
        }
        
        public muteVideoServerAllResponse muteVideoServerAll(muteVideoServerAllRequest muteVideoServerAllRequest) {
            muteVideoServerAllRequest1 inValue = new muteVideoServerAllRequest1();
            inValue.muteVideoServerAllRequest = muteVideoServerAllRequest;
            muteVideoServerAllResponse1 retVal = ((VidyoPortalUserServicePortType)(this)).muteVideoServerAll(inValue);
            return retVal.muteVideoServerAllResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        muteVideoClientAllResponse1 VidyoPortalUserServicePortType.muteVideoClientAll(muteVideoClientAllRequest1 request) {
            return base.Channel.muteVideoClientAll(request);
        }
        
        public muteVideoClientAllResponse muteVideoClientAll(muteVideoClientAllRequest muteVideoClientAllRequest) {
            muteVideoClientAllRequest1 inValue = new muteVideoClientAllRequest1();
            inValue.muteVideoClientAllRequest = muteVideoClientAllRequest;
            muteVideoClientAllResponse1 retVal = ((VidyoPortalUserServicePortType)(this)).muteVideoClientAll(inValue);
            return retVal.muteVideoClientAllResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        getOnetimeAccessUrlResponse VidyoPortalUserServicePortType.getOnetimeAccessUrl(getOnetimeAccessUrlRequest request) {
            return base.Channel.getOnetimeAccessUrl(request);
        }
        
        public OnetimeAccessResponse getOnetimeAccessUrl(object OnetimeAccessRequest) {
            getOnetimeAccessUrlRequest inValue = new getOnetimeAccessUrlRequest();
            inValue.OnetimeAccessRequest = OnetimeAccessRequest;
            getOnetimeAccessUrlResponse retVal = ((VidyoPortalUserServicePortType)(this)).getOnetimeAccessUrl(inValue);
            return retVal.OnetimeAccessResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        getRoomAccessOptionsResponse VidyoPortalUserServicePortType.getRoomAccessOptions(getRoomAccessOptionsRequest request) {
            return base.Channel.getRoomAccessOptions(request);
        }
        
        public RoomAccessOption[] getRoomAccessOptions(RoomAccessOptionsRequest RoomAccessOptionsRequest) {
            getRoomAccessOptionsRequest inValue = new getRoomAccessOptionsRequest();
            inValue.RoomAccessOptionsRequest = RoomAccessOptionsRequest;
            getRoomAccessOptionsResponse retVal = ((VidyoPortalUserServicePortType)(this)).getRoomAccessOptions(inValue);
            return retVal.RoomAccessOptionsResponse;
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        getPortalPrefixResponse VidyoPortalUserServicePortType.getPortalPrefix(getPortalPrefixRequest request)
        {
            return base.Channel.getPortalPrefix(request);
        }

        public PortalPrefixResponse getPortalPrefix(object PortalPrefixRequest)
        {
            getPortalPrefixRequest inValue = new getPortalPrefixRequest();
            inValue.PortalPrefixRequest = PortalPrefixRequest;

            getPortalPrefixResponse retVal = ((VidyoPortalUserServicePortType)(this)).getPortalPrefix(inValue);
            return retVal.PortalPrefixResponse;
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        getLoginAndWelcomeBannerResponse1 VidyoPortalUserServicePortType.getLoginAndWelcomeBanner(getLoginAndWelcomeBannerRequest1 request)
        {
            return base.Channel.getLoginAndWelcomeBanner(request);
        }

        public getLoginAndWelcomeBannerResponse getLoginAndWelcomeBanner(getLoginAndWelcomeBannerRequest getLoginAndWelcomeBannerRequest)
        {
            getLoginAndWelcomeBannerRequest1 inValue = new getLoginAndWelcomeBannerRequest1();
            inValue.getLoginAndWelcomeBannerRequest = getLoginAndWelcomeBannerRequest;
            getLoginAndWelcomeBannerResponse1 retVal = ((VidyoPortalUserServicePortType)(this)).getLoginAndWelcomeBanner(inValue);
            return retVal.getLoginAndWelcomeBannerResponse;
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        getUserAccountTypeResponse1 VidyoPortalUserServicePortType.getUserAccountType(getUserAccountTypeRequest1 request)
        {
            return base.Channel.getUserAccountType(request);
        }

        public getUserAccountTypeResponse getUserAccountType(getUserAccountTypeRequest getUserAccountTypeRequest)
        {
            getUserAccountTypeRequest1 inValue = new getUserAccountTypeRequest1();
            inValue.getUserAccountTypeRequest = getUserAccountTypeRequest;
            getUserAccountTypeResponse1 retVal = ((VidyoPortalUserServicePortType)(this)).getUserAccountType(inValue);
            return retVal.getUserAccountTypeResponse;
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        startLectureModeResponse1 VidyoPortalUserServicePortType.startLectureMode(startLectureModeRequest1 request) {
            return base.Channel.startLectureMode(request);
        }
        
        public StartLectureModeResponse startLectureMode(StartLectureModeRequest StartLectureModeRequest) {
            startLectureModeRequest1 inValue = new startLectureModeRequest1();
            inValue.StartLectureModeRequest = StartLectureModeRequest;
            startLectureModeResponse1 retVal = ((VidyoPortalUserServicePortType)(this)).startLectureMode(inValue);
            return retVal.StartLectureModeResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        stopLectureModeResponse1 VidyoPortalUserServicePortType.stopLectureMode(stopLectureModeRequest1 request) {
            return base.Channel.stopLectureMode(request);
        }
        
        public StopLectureModeResponse stopLectureMode(StopLectureModeRequest StopLectureModeRequest) {
            stopLectureModeRequest1 inValue = new stopLectureModeRequest1();
            inValue.StopLectureModeRequest = StopLectureModeRequest;
            stopLectureModeResponse1 retVal = ((VidyoPortalUserServicePortType)(this)).stopLectureMode(inValue);
            return retVal.StopLectureModeResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        raiseHandResponse1 VidyoPortalUserServicePortType.raiseHand(raiseHandRequest request) {
            return base.Channel.raiseHand(request);
        }
        
        public RaiseHandResponse raiseHand(object RaiseHandRequest1) {
            raiseHandRequest inValue = new raiseHandRequest();
            inValue.RaiseHandRequest1 = RaiseHandRequest1;
            raiseHandResponse1 retVal = ((VidyoPortalUserServicePortType)(this)).raiseHand(inValue);
            return retVal.RaiseHandResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        unraiseHandResponse1 VidyoPortalUserServicePortType.unraiseHand(unraiseHandRequest request) {
            return base.Channel.unraiseHand(request);
        }
        
        public UnraiseHandResponse unraiseHand(object UnraiseHandRequest1) {
            unraiseHandRequest inValue = new unraiseHandRequest();
            inValue.UnraiseHandRequest1 = UnraiseHandRequest1;
            unraiseHandResponse1 retVal = ((VidyoPortalUserServicePortType)(this)).unraiseHand(inValue);
            return retVal.UnraiseHandResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        dismissRaisedHandResponse1 VidyoPortalUserServicePortType.dismissRaisedHand(dismissRaisedHandRequest1 request) {
            return base.Channel.dismissRaisedHand(request);
        }
        
        public DismissRaisedHandResponse dismissRaisedHand(DismissRaisedHandRequest DismissRaisedHandRequest) {
            dismissRaisedHandRequest1 inValue = new dismissRaisedHandRequest1();
            inValue.DismissRaisedHandRequest = DismissRaisedHandRequest;
            dismissRaisedHandResponse1 retVal = ((VidyoPortalUserServicePortType)(this)).dismissRaisedHand(inValue);
            return retVal.DismissRaisedHandResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        dismissAllRaisedHandResponse1 VidyoPortalUserServicePortType.dismissAllRaisedHand(dismissAllRaisedHandRequest1 request) {
            return base.Channel.dismissAllRaisedHand(request);
        }
        
        public DismissAllRaisedHandResponse dismissAllRaisedHand(DismissAllRaisedHandRequest DismissAllRaisedHandRequest) {
            dismissAllRaisedHandRequest1 inValue = new dismissAllRaisedHandRequest1();
            inValue.DismissAllRaisedHandRequest = DismissAllRaisedHandRequest;
            dismissAllRaisedHandResponse1 retVal = ((VidyoPortalUserServicePortType)(this)).dismissAllRaisedHand(inValue);
            return retVal.DismissAllRaisedHandResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        setPresenterResponse1 VidyoPortalUserServicePortType.setPresenter(setPresenterRequest1 request) {
            return base.Channel.setPresenter(request);
        }
        
        public SetPresenterResponse setPresenter(SetPresenterRequest SetPresenterRequest) {
            setPresenterRequest1 inValue = new setPresenterRequest1();
            inValue.SetPresenterRequest = SetPresenterRequest;
            setPresenterResponse1 retVal = ((VidyoPortalUserServicePortType)(this)).setPresenter(inValue);
            return retVal.SetPresenterResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        removePresenterResponse1 VidyoPortalUserServicePortType.removePresenter(removePresenterRequest1 request) {
            return base.Channel.removePresenter(request);
        }
        
        public RemovePresenterResponse removePresenter(RemovePresenterRequest RemovePresenterRequest) {
            removePresenterRequest1 inValue = new removePresenterRequest1();
            inValue.RemovePresenterRequest = RemovePresenterRequest;
            removePresenterResponse1 retVal = ((VidyoPortalUserServicePortType)(this)).removePresenter(inValue);
            return retVal.RemovePresenterResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        getVidyoReplayLibraryResponse1 VidyoPortalUserServicePortType.getVidyoReplayLibrary(getVidyoReplayLibraryRequest1 request) {
            return base.Channel.getVidyoReplayLibrary(request);
        }
        
        public GetVidyoReplayLibraryResponse getVidyoReplayLibrary(GetVidyoReplayLibraryRequest GetVidyoReplayLibraryRequest) {
            getVidyoReplayLibraryRequest1 inValue = new getVidyoReplayLibraryRequest1();
            inValue.GetVidyoReplayLibraryRequest = GetVidyoReplayLibraryRequest;
            getVidyoReplayLibraryResponse1 retVal = ((VidyoPortalUserServicePortType)(this)).getVidyoReplayLibrary(inValue);
            return retVal.GetVidyoReplayLibraryResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        whatIsMyIPAddressResponse1 VidyoPortalUserServicePortType.whatIsMyIPAddress(whatIsMyIPAddressRequest1 request) {
            return base.Channel.whatIsMyIPAddress(request);
        }
        
        public WhatIsMyIPAddressResponse whatIsMyIPAddress(WhatIsMyIPAddressRequest WhatIsMyIPAddressRequest) {
            whatIsMyIPAddressRequest1 inValue = new whatIsMyIPAddressRequest1();
            inValue.WhatIsMyIPAddressRequest = WhatIsMyIPAddressRequest;
            whatIsMyIPAddressResponse1 retVal = ((VidyoPortalUserServicePortType)(this)).whatIsMyIPAddress(inValue);
            return retVal.WhatIsMyIPAddressResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        getChangePasswordHtmlUrlWithTokenResponse1 VidyoPortalUserServicePortType.getChangePasswordHtmlUrlWithToken(getChangePasswordHtmlUrlWithTokenRequest1 request) {
            return base.Channel.getChangePasswordHtmlUrlWithToken(request);
        }
        
        public GetChangePasswordHtmlUrlWithTokenResponse getChangePasswordHtmlUrlWithToken(GetChangePasswordHtmlUrlWithTokenRequest GetChangePasswordHtmlUrlWithTokenRequest) {
            getChangePasswordHtmlUrlWithTokenRequest1 inValue = new getChangePasswordHtmlUrlWithTokenRequest1();
            inValue.GetChangePasswordHtmlUrlWithTokenRequest = GetChangePasswordHtmlUrlWithTokenRequest;
            getChangePasswordHtmlUrlWithTokenResponse1 retVal = ((VidyoPortalUserServicePortType)(this)).getChangePasswordHtmlUrlWithToken(inValue);
            return retVal.GetChangePasswordHtmlUrlWithTokenResponse;
        }
    }
}
