namespace Elderix.Communicator.WebServices.NuPoint.NpViewService {
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.18060")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:NpViewService")]
    public enum CallState {
        
        idle,
        
        waitForLine,
        
        waitForSwipe,
        
        offHook,
        
        onHook,
        
        dialing,
        
        waitForAnswer,
        
        connected,
        
        playing,
        
        recording,
        
        unknown,
        
        closed,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.18060")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:NpViewService")]
    public enum DeliveryOptions {
        
        AudioAttachment_WaveAdpcm,
        
        AudioLink_WaveAdpcm,
        
        WebViewLink,
        
        TextNotification,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.18060")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:NpViewService")]
    public enum EmailPriority {
        
        low,
        
        normal,
        
        high,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.18060")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:NpViewService")]
    public enum EmailRecipientType {
        
        to,
        
        cc,
        
        bcc,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.18060")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:NpViewService")]
    public enum FaxFileFormat {
        
        postscript,
        
        TIFF,
        
        PDF,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.18060")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:NpViewService")]
    public enum MessageRecipientType {
        
        mailbox,
        
        distributionList,
        
        systemDistributionList,
        
        networkMailbox,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.18060")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:NpViewService")]
    public enum ResultCode {
        
        success,
        
        invalidMailbox,
        
        invalidPasscode,
        
        passcodeExpired,
        
        mailboxLocked,
        
        mailboxInUse,
        
        invalidSession,
        
        passcodeRejected,
        
        failure,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.18060")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:NpViewService")]
    public enum MessageKind {
        
        voice,
        
        fax,
        
        missedCall,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.18060")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:NpViewService")]
    public partial class MessageInfo {
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public int messageId { get; set; }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public MessageKind kind { get; set; }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public string callerNumber { get; set; }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public string callerName { get; set; }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public string senderMailbox { get; set; }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=5)]
        public System.DateTime received { get; set; }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=6)]
        public int lengthSeconds { get; set; }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=7)]
        public bool read { get; set; }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=8)]
        public bool urgent { get; set; }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=9)]
        public bool confidential { get; set; }
        
        [System.Xml.Serialization.XmlElementAttribute("forwarded", Order=10)]
        public MessageInfo[] forwarded { get; set; }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="http://vendor.example/NpView.wsdl", ConfigurationName="NuPoint.NpViewService.NpViewPortType")]
    public interface NpViewPortType {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://localhost/np-view/", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormat(SupportFaults=true)]
        StartSessionResponse1 StartSession(StartSessionRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://localhost/np-view/", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormat(SupportFaults=true)]
        EndSessionResponse EndSession(EndSessionRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://localhost/np-view/", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormat(SupportFaults=true)]
        MakeCallResponse MakeCall(MakeCallRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://localhost/np-view/", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormat(SupportFaults=true)]
        CloseCallResponse CloseCall(CloseCallRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://localhost/np-view/", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormat(SupportFaults=true)]
        PlayPromptResponse PlayPrompt(PlayPromptRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://localhost/np-view/", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormat(SupportFaults=true)]
        StopPlayOrRecordResponse StopPlayOrRecord(StopPlayOrRecordRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://localhost/np-view/", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormat(SupportFaults=true)]
        StartRecordingResponse1 StartRecording(StartRecordingRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://localhost/np-view/", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormat(SupportFaults=true)]
        GetCallStateResponse1 GetCallState(GetCallStateRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://localhost/np-view/", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormat(SupportFaults=true)]
        GetMessageLengthResponse1 GetMessageLength(GetMessageLengthRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://localhost/np-view/", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormat(SupportFaults=true)]
        EmailVoiceMessageResponse EmailVoiceMessage(EmailVoiceMessageRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://localhost/np-view/", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormat(SupportFaults=true)]
        GetMailboxInfoResponse1 GetMailboxInfo(GetMailboxInfoRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://localhost/np-view/", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormat(SupportFaults=true)]
        SetMailboxInfoResponse SetMailboxInfo(SetMailboxInfoRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://localhost/np-view/", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormat(SupportFaults=true)]
        SetMailboxPasscodeResponse SetMailboxPasscode(SetMailboxPasscodeRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://localhost/np-view/", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormat(SupportFaults=true)]
        GetMessagesResponse GetMessages(GetMessagesRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://localhost/np-view/", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormat(SupportFaults=true)]
        PlayMessageResponse PlayMessage(PlayMessageRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://localhost/np-view/", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormat(SupportFaults=true)]
        SendMessageResponse SendMessage(SendMessageRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://localhost/np-view/", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormat(SupportFaults=true)]
        ForwardMessageResponse ForwardMessage(ForwardMessageRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://localhost/np-view/", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormat(SupportFaults=true)]
        DeleteMessageResponse DeleteMessage(DeleteMessageRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://localhost/np-view/", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormat(SupportFaults=true)]
        MarkMessageAsReadResponse MarkMessageAsRead(MarkMessageAsReadRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://localhost/np-view/", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormat(SupportFaults=true)]
        GetMessageUrlResponse1 GetMessageUrl(GetMessageUrlRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://localhost/np-view/", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormat(SupportFaults=true)]
        OpenFaxMessageResponse OpenFaxMessage(OpenFaxMessageRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://localhost/np-view/", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormat(SupportFaults=true)]
        SetFaxInfoResponse SetFaxInfo(SetFaxInfoRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://localhost/np-view/", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormat(SupportFaults=true)]
        WriteFaxMessageResponse WriteFaxMessage(WriteFaxMessageRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://localhost/np-view/", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormat(SupportFaults=true)]
        WriteFaxCoverPageResponse WriteFaxCoverPage(WriteFaxCoverPageRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://localhost/np-view/", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormat(SupportFaults=true)]
        CloseAndSendFaxMessageResponse CloseAndSendFaxMessage(CloseAndSendFaxMessageRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://localhost/np-view/", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormat(SupportFaults=true)]
        CancelFaxMessageResponse CancelFaxMessage(CancelFaxMessageRequest1 request);
    }
}
