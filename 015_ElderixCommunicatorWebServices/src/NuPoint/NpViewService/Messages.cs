namespace Elderix.Communicator.WebServices.NuPoint.NpViewService {
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="StartSession", WrapperNamespace="urn:NpViewService", IsWrapped=true)]
    public partial class StartSessionRequest1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="urn:NpViewService", Order=0)]
        public string mailbox;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="urn:NpViewService", Order=1)]
        public string passcode;

        public StartSessionRequest1() {
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="StartSessionResponse", WrapperNamespace="urn:NpViewService", IsWrapped=true)]
    public partial class StartSessionResponse1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="urn:NpViewService", Order=0)]
        public string sessionId;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="urn:NpViewService", Order=1)]
        public ResultCode result;

        public StartSessionResponse1() {
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="EndSession", WrapperNamespace="urn:NpViewService", IsWrapped=true)]
    public partial class EndSessionRequest1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="urn:NpViewService", Order=0)]
        public string sessionId;

        public EndSessionRequest1() {
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="EndSessionResponse", WrapperNamespace="urn:NpViewService", IsWrapped=true)]
    public partial class EndSessionResponse {
        
        public EndSessionResponse() {
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="MakeCall", WrapperNamespace="urn:NpViewService", IsWrapped=true)]
    public partial class MakeCallRequest1 {
        
        public MakeCallRequest1() {
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="MakeCallResponse", WrapperNamespace="urn:NpViewService", IsWrapped=true)]
    public partial class MakeCallResponse {
        
        public MakeCallResponse() {
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="CloseCall", WrapperNamespace="urn:NpViewService", IsWrapped=true)]
    public partial class CloseCallRequest1 {
        
        public CloseCallRequest1() {
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="CloseCallResponse", WrapperNamespace="urn:NpViewService", IsWrapped=true)]
    public partial class CloseCallResponse {
        
        public CloseCallResponse() {
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="PlayPrompt", WrapperNamespace="urn:NpViewService", IsWrapped=true)]
    public partial class PlayPromptRequest1 {
        
        public PlayPromptRequest1() {
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="PlayPromptResponse", WrapperNamespace="urn:NpViewService", IsWrapped=true)]
    public partial class PlayPromptResponse {
        
        public PlayPromptResponse() {
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="StopPlayOrRecord", WrapperNamespace="urn:NpViewService", IsWrapped=true)]
    public partial class StopPlayOrRecordRequest1 {
        
        public StopPlayOrRecordRequest1() {
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="StopPlayOrRecordResponse", WrapperNamespace="urn:NpViewService", IsWrapped=true)]
    public partial class StopPlayOrRecordResponse {
        
        public StopPlayOrRecordResponse() {
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="StartRecording", WrapperNamespace="urn:NpViewService", IsWrapped=true)]
    public partial class StartRecordingRequest1 {
        
        public StartRecordingRequest1() {
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="StartRecordingResponse", WrapperNamespace="urn:NpViewService", IsWrapped=true)]
    public partial class StartRecordingResponse1 {
        
        public StartRecordingResponse1() {
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetCallState", WrapperNamespace="urn:NpViewService", IsWrapped=true)]
    public partial class GetCallStateRequest1 {
        
        public GetCallStateRequest1() {
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetCallStateResponse", WrapperNamespace="urn:NpViewService", IsWrapped=true)]
    public partial class GetCallStateResponse1 {
        
        public GetCallStateResponse1() {
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetMessageLength", WrapperNamespace="urn:NpViewService", IsWrapped=true)]
    public partial class GetMessageLengthRequest1 {
        
        public GetMessageLengthRequest1() {
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetMessageLengthResponse", WrapperNamespace="urn:NpViewService", IsWrapped=true)]
    public partial class GetMessageLengthResponse1 {
        
        public GetMessageLengthResponse1() {
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="EmailVoiceMessage", WrapperNamespace="urn:NpViewService", IsWrapped=true)]
    public partial class EmailVoiceMessageRequest1 {
        
        public EmailVoiceMessageRequest1() {
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="EmailVoiceMessageResponse", WrapperNamespace="urn:NpViewService", IsWrapped=true)]
    public partial class EmailVoiceMessageResponse {
        
        public EmailVoiceMessageResponse() {
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetMailboxInfo", WrapperNamespace="urn:NpViewService", IsWrapped=true)]
    public partial class GetMailboxInfoRequest1 {
        
        public GetMailboxInfoRequest1() {
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetMailboxInfoResponse", WrapperNamespace="urn:NpViewService", IsWrapped=true)]
    public partial class GetMailboxInfoResponse1 {
        
        public GetMailboxInfoResponse1() {
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="SetMailboxInfo", WrapperNamespace="urn:NpViewService", IsWrapped=true)]
    public partial class SetMailboxInfoRequest1 {
        
        public SetMailboxInfoRequest1() {
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="SetMailboxInfoResponse", WrapperNamespace="urn:NpViewService", IsWrapped=true)]
    public partial class SetMailboxInfoResponse {
        
        public SetMailboxInfoResponse() {
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="SetMailboxPasscode", WrapperNamespace="urn:NpViewService", IsWrapped=true)]
    public partial class SetMailboxPasscodeRequest1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="urn:NpViewService", Order=0)]
        public string sessionId;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="urn:NpViewService", Order=1)]
        public string newPasscode;

        public SetMailboxPasscodeRequest1() {
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="SetMailboxPasscodeResponse", WrapperNamespace="urn:NpViewService", IsWrapped=true)]
    public partial class SetMailboxPasscodeResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="urn:NpViewService", Order=0)]
        public ResultCode result;

        public SetMailboxPasscodeResponse() {
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetMessages", WrapperNamespace="urn:NpViewService", IsWrapped=true)]
    public partial class GetMessagesRequest1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="urn:NpViewService", Order=0)]
        public string sessionId;

        public GetMessagesRequest1() {
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetMessagesResponse", WrapperNamespace="urn:NpViewService", IsWrapped=true)]
    public partial class GetMessagesResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="urn:NpViewService", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("message")]
        public MessageInfo[] message;

        public GetMessagesResponse() {
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="PlayMessage", WrapperNamespace="urn:NpViewService", IsWrapped=true)]
    public partial class PlayMessageRequest1 {
        
        public PlayMessageRequest1() {
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="PlayMessageResponse", WrapperNamespace="urn:NpViewService", IsWrapped=true)]
    public partial class PlayMessageResponse {
        
        public PlayMessageResponse() {
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="SendMessage", WrapperNamespace="urn:NpViewService", IsWrapped=true)]
    public partial class SendMessageRequest1 {
        
        public SendMessageRequest1() {
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="SendMessageResponse", WrapperNamespace="urn:NpViewService", IsWrapped=true)]
    public partial class SendMessageResponse {
        
        public SendMessageResponse() {
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="ForwardMessage", WrapperNamespace="urn:NpViewService", IsWrapped=true)]
    public partial class ForwardMessageRequest1 {
        
        public ForwardMessageRequest1() {
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="ForwardMessageResponse", WrapperNamespace="urn:NpViewService", IsWrapped=true)]
    public partial class ForwardMessageResponse {
        
        public ForwardMessageResponse() {
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="DeleteMessage", WrapperNamespace="urn:NpViewService", IsWrapped=true)]
    public partial class DeleteMessageRequest1 {
        
        public DeleteMessageRequest1() {
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="DeleteMessageResponse", WrapperNamespace="urn:NpViewService", IsWrapped=true)]
    public partial class DeleteMessageResponse {
        
        public DeleteMessageResponse() {
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="MarkMessageAsRead", WrapperNamespace="urn:NpViewService", IsWrapped=true)]
    public partial class MarkMessageAsReadRequest1 {
        
        public MarkMessageAsReadRequest1() {
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="MarkMessageAsReadResponse", WrapperNamespace="urn:NpViewService", IsWrapped=true)]
    public partial class MarkMessageAsReadResponse {
        
        public MarkMessageAsReadResponse() {
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetMessageUrl", WrapperNamespace="urn:NpViewService", IsWrapped=true)]
    public partial class GetMessageUrlRequest1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="urn:NpViewService", Order=0)]
        public string sessionId;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="urn:NpViewService", Order=1)]
        public int messageId;

        public GetMessageUrlRequest1() {
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetMessageUrlResponse", WrapperNamespace="urn:NpViewService", IsWrapped=true)]
    public partial class GetMessageUrlResponse1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="urn:NpViewService", Order=0)]
        public string url;

        public GetMessageUrlResponse1() {
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="OpenFaxMessage", WrapperNamespace="urn:NpViewService", IsWrapped=true)]
    public partial class OpenFaxMessageRequest1 {
        
        public OpenFaxMessageRequest1() {
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="OpenFaxMessageResponse", WrapperNamespace="urn:NpViewService", IsWrapped=true)]
    public partial class OpenFaxMessageResponse {
        
        public OpenFaxMessageResponse() {
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="SetFaxInfo", WrapperNamespace="urn:NpViewService", IsWrapped=true)]
    public partial class SetFaxInfoRequest1 {
        
        public SetFaxInfoRequest1() {
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="SetFaxInfoResponse", WrapperNamespace="urn:NpViewService", IsWrapped=true)]
    public partial class SetFaxInfoResponse {
        
        public SetFaxInfoResponse() {
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="WriteFaxMessage", WrapperNamespace="urn:NpViewService", IsWrapped=true)]
    public partial class WriteFaxMessageRequest1 {
        
        public WriteFaxMessageRequest1() {
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="WriteFaxMessageResponse", WrapperNamespace="urn:NpViewService", IsWrapped=true)]
    public partial class WriteFaxMessageResponse {
        
        public WriteFaxMessageResponse() {
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="WriteFaxCoverPage", WrapperNamespace="urn:NpViewService", IsWrapped=true)]
    public partial class WriteFaxCoverPageRequest1 {
        
        public WriteFaxCoverPageRequest1() {
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="WriteFaxCoverPageResponse", WrapperNamespace="urn:NpViewService", IsWrapped=true)]
    public partial class WriteFaxCoverPageResponse {
        
        public WriteFaxCoverPageResponse() {
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="CloseAndSendFaxMessage", WrapperNamespace="urn:NpViewService", IsWrapped=true)]
    public partial class CloseAndSendFaxMessageRequest1 {
        
        public CloseAndSendFaxMessageRequest1() {
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="CloseAndSendFaxMessageResponse", WrapperNamespace="urn:NpViewService", IsWrapped=true)]
    public partial class CloseAndSendFaxMessageResponse {
        
        public CloseAndSendFaxMessageResponse() {
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="CancelFaxMessage", WrapperNamespace="urn:NpViewService", IsWrapped=true)]
    public partial class CancelFaxMessageRequest1 {
        
        public CancelFaxMessageRequest1() {
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="CancelFaxMessageResponse", WrapperNamespace="urn:NpViewService", IsWrapped=true)]
    public partial class CancelFaxMessageResponse {
        
        public CancelFaxMessageResponse() {
        }
    }
}
