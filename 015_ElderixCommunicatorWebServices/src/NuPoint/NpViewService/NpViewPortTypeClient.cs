namespace Elderix.Communicator.WebServices.NuPoint.NpViewService {
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class NpViewPortTypeClient : System.ServiceModel.ClientBase<NpViewPortType>, NpViewPortType {
        
        public NpViewPortTypeClient() {
        }
        
        public NpViewPortTypeClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public NpViewPortTypeClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public NpViewPortTypeClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public NpViewPortTypeClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        public StartSessionResponse1 StartSession(StartSessionRequest1 request) {
            return base.Channel.StartSession(request);
        }
        
        public EndSessionResponse EndSession(EndSessionRequest1 request) {
            return base.Channel.EndSession(request);
        }
        
        public MakeCallResponse MakeCall(MakeCallRequest1 request) {
            return base.Channel.MakeCall(request);
        }
        
        public CloseCallResponse CloseCall(CloseCallRequest1 request) {
            return base.Channel.CloseCall(request);
        }
        
        public PlayPromptResponse PlayPrompt(PlayPromptRequest1 request) {
            return base.Channel.PlayPrompt(request);
        }
        
        public StopPlayOrRecordResponse StopPlayOrRecord(StopPlayOrRecordRequest1 request) {
            return base.Channel.StopPlayOrRecord(request);
        }
        
        public StartRecordingResponse1 StartRecording(StartRecordingRequest1 request) {
            return base.Channel.StartRecording(request);
        }
        
        public GetCallStateResponse1 GetCallState(GetCallStateRequest1 request) {
            return base.Channel.GetCallState(request);
        }
        
        public GetMessageLengthResponse1 GetMessageLength(GetMessageLengthRequest1 request) {
            return base.Channel.GetMessageLength(request);
        }
        
        public EmailVoiceMessageResponse EmailVoiceMessage(EmailVoiceMessageRequest1 request) {
            return base.Channel.EmailVoiceMessage(request);
        }
        
        public GetMailboxInfoResponse1 GetMailboxInfo(GetMailboxInfoRequest1 request) {
            return base.Channel.GetMailboxInfo(request);
        }
        
        public SetMailboxInfoResponse SetMailboxInfo(SetMailboxInfoRequest1 request) {
            return base.Channel.SetMailboxInfo(request);
        }
        
        public SetMailboxPasscodeResponse SetMailboxPasscode(SetMailboxPasscodeRequest1 request) {
            return base.Channel.SetMailboxPasscode(request);
        }
        
        public GetMessagesResponse GetMessages(GetMessagesRequest1 request) {
            return base.Channel.GetMessages(request);
        }
        
        public PlayMessageResponse PlayMessage(PlayMessageRequest1 request) {
            return base.Channel.PlayMessage(request);
        }
        
        public SendMessageResponse SendMessage(SendMessageRequest1 request) {
            return base.Channel.SendMessage(request);
        }
        
        public ForwardMessageResponse ForwardMessage(ForwardMessageRequest1 request) {
            return base.Channel.ForwardMessage(request);
        }
        
        public DeleteMessageResponse DeleteMessage(DeleteMessageRequest1 request) {
            return base.Channel.DeleteMessage(request);
        }
        
        public MarkMessageAsReadResponse MarkMessageAsRead(MarkMessageAsReadRequest1 request) {
            return base.Channel.MarkMessageAsRead(request);
        }
        
        public GetMessageUrlResponse1 GetMessageUrl(GetMessageUrlRequest1 request) {
            return base.Channel.GetMessageUrl(request);
        }
        
        public OpenFaxMessageResponse OpenFaxMessage(OpenFaxMessageRequest1 request) {
            return base.Channel.OpenFaxMessage(request);
        }
        
        public SetFaxInfoResponse SetFaxInfo(SetFaxInfoRequest1 request) {
            return base.Channel.SetFaxInfo(request);
        }
        
        public WriteFaxMessageResponse WriteFaxMessage(WriteFaxMessageRequest1 request) {
            return base.Channel.WriteFaxMessage(request);
        }
        
        public WriteFaxCoverPageResponse WriteFaxCoverPage(WriteFaxCoverPageRequest1 request) {
            return base.Channel.WriteFaxCoverPage(request);
        }
        
        public CloseAndSendFaxMessageResponse CloseAndSendFaxMessage(CloseAndSendFaxMessageRequest1 request) {
            return base.Channel.CloseAndSendFaxMessage(request);
        }
        
        public CancelFaxMessageResponse CancelFaxMessage(CancelFaxMessageRequest1 request) {
            return base.Channel.CancelFaxMessage(request);
        }
    }
}
