namespace Elderix.Communicator.WebServices.CSTA {
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class CSTAAnswerCallRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.ecma-international.org/standards/ecma-323/csta/ed4", Order=0)]
        public AnswerCall AnswerCall;
        
        public CSTAAnswerCallRequest() {
        }

        public CSTAAnswerCallRequest(AnswerCall AnswerCall) {
            this.AnswerCall = AnswerCall;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class CSTAAnswerCallResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.ecma-international.org/standards/ecma-323/csta/ed4", Order=0)]
        public AnswerCallResponse AnswerCallResponse;
        
        public CSTAAnswerCallResponse() {
        }

        public CSTAAnswerCallResponse(AnswerCallResponse AnswerCallResponse) {
            this.AnswerCallResponse = AnswerCallResponse;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class CSTAClearConnectionRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.ecma-international.org/standards/ecma-323/csta/ed4", Order=0)]
        public ClearConnection ClearConnection;
        
        public CSTAClearConnectionRequest() {
        }

        public CSTAClearConnectionRequest(ClearConnection ClearConnection) {
            this.ClearConnection = ClearConnection;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class CSTAClearConnectionResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.ecma-international.org/standards/ecma-323/csta/ed4", Order=0)]
        public ClearConnectionResponse ClearConnectionResponse;
        
        public CSTAClearConnectionResponse() {
        }

        public CSTAClearConnectionResponse(ClearConnectionResponse ClearConnectionResponse) {
            this.ClearConnectionResponse = ClearConnectionResponse;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class CSTADirectedPickupCallRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.ecma-international.org/standards/ecma-323/csta/ed4", Order=0)]
        public DirectedPickupCall DirectedPickupCall;
        
        public CSTADirectedPickupCallRequest() {
        }

        public CSTADirectedPickupCallRequest(DirectedPickupCall DirectedPickupCall) {
            this.DirectedPickupCall = DirectedPickupCall;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class CSTADirectedPickupCallResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.ecma-international.org/standards/ecma-323/csta/ed4", Order=0)]
        public DirectedPickupCallResponse DirectedPickupCallResponse;
        
        public CSTADirectedPickupCallResponse() {
        }

        public CSTADirectedPickupCallResponse(DirectedPickupCallResponse DirectedPickupCallResponse) {
            this.DirectedPickupCallResponse = DirectedPickupCallResponse;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class CSTADeflectCallRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.ecma-international.org/standards/ecma-323/csta/ed4", Order=0)]
        public DeflectCall DeflectCall;
        
        public CSTADeflectCallRequest() {
        }

        public CSTADeflectCallRequest(DeflectCall DeflectCall) {
            this.DeflectCall = DeflectCall;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class CSTADeflectCallResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.ecma-international.org/standards/ecma-323/csta/ed4", Order=0)]
        public DeflectCallResponse DeflectCallResponse;
        
        public CSTADeflectCallResponse() {
        }

        public CSTADeflectCallResponse(DeflectCallResponse DeflectCallResponse) {
            this.DeflectCallResponse = DeflectCallResponse;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class CSTAHoldCallRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.ecma-international.org/standards/ecma-323/csta/ed4", Order=0)]
        public HoldCall HoldCall;
        
        public CSTAHoldCallRequest() {
        }

        public CSTAHoldCallRequest(HoldCall HoldCall) {
            this.HoldCall = HoldCall;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class CSTAHoldCallResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.ecma-international.org/standards/ecma-323/csta/ed4", Order=0)]
        public HoldCallResponse HoldCallResponse;
        
        public CSTAHoldCallResponse() {
        }

        public CSTAHoldCallResponse(HoldCallResponse HoldCallResponse) {
            this.HoldCallResponse = HoldCallResponse;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class CSTAMakeCallRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.ecma-international.org/standards/ecma-323/csta/ed4", Order=0)]
        public MakeCall MakeCall;
        
        public CSTAMakeCallRequest() {
        }

        public CSTAMakeCallRequest(MakeCall MakeCall) {
            this.MakeCall = MakeCall;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class CSTAMakeCallResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.ecma-international.org/standards/ecma-323/csta/ed4", Order=0)]
        public MakeCallResponse MakeCallResponse;
        
        public CSTAMakeCallResponse() {
        }

        public CSTAMakeCallResponse(MakeCallResponse MakeCallResponse) {
            this.MakeCallResponse = MakeCallResponse;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class CSTARetrieveCallRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.ecma-international.org/standards/ecma-323/csta/ed4", Order=0)]
        public RetrieveCall RetrieveCall;
        
        public CSTARetrieveCallRequest() {
        }

        public CSTARetrieveCallRequest(RetrieveCall RetrieveCall) {
            this.RetrieveCall = RetrieveCall;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class CSTARetrieveCallResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.ecma-international.org/standards/ecma-323/csta/ed4", Order=0)]
        public RetrieveCallResponse RetrieveCallResponse;
        
        public CSTARetrieveCallResponse() {
        }

        public CSTARetrieveCallResponse(RetrieveCallResponse RetrieveCallResponse) {
            this.RetrieveCallResponse = RetrieveCallResponse;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class CSTASingleStepTransferCallRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.ecma-international.org/standards/ecma-323/csta/ed4", Order=0)]
        public SingleStepTransferCall SingleStepTransferCall;
        
        public CSTASingleStepTransferCallRequest() {
        }

        public CSTASingleStepTransferCallRequest(SingleStepTransferCall SingleStepTransferCall) {
            this.SingleStepTransferCall = SingleStepTransferCall;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class CSTASingleStepTransferCallResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.ecma-international.org/standards/ecma-323/csta/ed4", Order=0)]
        public SingleStepTransferCallResponse SingleStepTransferCallResponse;
        
        public CSTASingleStepTransferCallResponse() {
        }

        public CSTASingleStepTransferCallResponse(SingleStepTransferCallResponse SingleStepTransferCallResponse) {
            this.SingleStepTransferCallResponse = SingleStepTransferCallResponse;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class CSTACamponCallRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.ecma-international.org/standards/ecma-323/csta/ed4", Order=0)]
        public CamponCall CamponCall;
        
        public CSTACamponCallRequest() {
        }

        public CSTACamponCallRequest(CamponCall CamponCall) {
            this.CamponCall = CamponCall;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class CSTACamponCallResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.ecma-international.org/standards/ecma-323/csta/ed4", Order=0)]
        public CamponCallResponse CamponCallResponse;
        
        public CSTACamponCallResponse() {
        }

        public CSTACamponCallResponse(CamponCallResponse CamponCallResponse) {
            this.CamponCallResponse = CamponCallResponse;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class CSTAConsultationCallRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.ecma-international.org/standards/ecma-323/csta/ed4", Order=0)]
        public ConsultationCall ConsultationCall;
        
        public CSTAConsultationCallRequest() {
        }

        public CSTAConsultationCallRequest(ConsultationCall ConsultationCall) {
            this.ConsultationCall = ConsultationCall;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class CSTAConsultationCallResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.ecma-international.org/standards/ecma-323/csta/ed4", Order=0)]
        public ConsultationCallResponse ConsultationCallResponse;
        
        public CSTAConsultationCallResponse() {
        }

        public CSTAConsultationCallResponse(ConsultationCallResponse ConsultationCallResponse) {
            this.ConsultationCallResponse = ConsultationCallResponse;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class CSTAConferenceCallRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.ecma-international.org/standards/ecma-323/csta/ed4", Order=0)]
        public ConferenceCall ConferenceCall;
        
        public CSTAConferenceCallRequest() {
        }

        public CSTAConferenceCallRequest(ConferenceCall ConferenceCall) {
            this.ConferenceCall = ConferenceCall;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class CSTAConferenceCallResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.ecma-international.org/standards/ecma-323/csta/ed4", Order=0)]
        public ConferenceCallResponse ConferenceCallResponse;
        
        public CSTAConferenceCallResponse() {
        }

        public CSTAConferenceCallResponse(ConferenceCallResponse ConferenceCallResponse) {
            this.ConferenceCallResponse = ConferenceCallResponse;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class CSTASplitConferenceCallRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.ecma-international.org/standards/ecma-323/csta/ed4", Order=0)]
        public SplitConferenceCall SplitConferenceCall;
        
        public CSTASplitConferenceCallRequest() {
        }

        public CSTASplitConferenceCallRequest(SplitConferenceCall SplitConferenceCall) {
            this.SplitConferenceCall = SplitConferenceCall;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class CSTASplitConferenceCallResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.ecma-international.org/standards/ecma-323/csta/ed4", Order=0)]
        public SplitConferenceCallResponse SplitConferenceCallResponse;
        
        public CSTASplitConferenceCallResponse() {
        }

        public CSTASplitConferenceCallResponse(SplitConferenceCallResponse SplitConferenceCallResponse) {
            this.SplitConferenceCallResponse = SplitConferenceCallResponse;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class CSTAAlternateCallRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.ecma-international.org/standards/ecma-323/csta/ed4", Order=0)]
        public AlternateCall AlternateCall;
        
        public CSTAAlternateCallRequest() {
        }

        public CSTAAlternateCallRequest(AlternateCall AlternateCall) {
            this.AlternateCall = AlternateCall;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class CSTAAlternateCallResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.ecma-international.org/standards/ecma-323/csta/ed4", Order=0)]
        public AlternateCallResponse AlternateCallResponse;
        
        public CSTAAlternateCallResponse() {
        }

        public CSTAAlternateCallResponse(AlternateCallResponse AlternateCallResponse) {
            this.AlternateCallResponse = AlternateCallResponse;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class CSTATransferCallRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.ecma-international.org/standards/ecma-323/csta/ed4", Order=0)]
        public TransferCall TransferCall;
        
        public CSTATransferCallRequest() {
        }

        public CSTATransferCallRequest(TransferCall TransferCall) {
            this.TransferCall = TransferCall;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class CSTATransferCallResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.ecma-international.org/standards/ecma-323/csta/ed4", Order=0)]
        public TransferCallResponse TransferCallResponse;
        
        public CSTATransferCallResponse() {
        }

        public CSTATransferCallResponse(TransferCallResponse TransferCallResponse) {
            this.TransferCallResponse = TransferCallResponse;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class CSTAReconnectCallRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.ecma-international.org/standards/ecma-323/csta/ed4", Order=0)]
        public ReconnectCall ReconnectCall;
        
        public CSTAReconnectCallRequest() {
        }

        public CSTAReconnectCallRequest(ReconnectCall ReconnectCall) {
            this.ReconnectCall = ReconnectCall;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class CSTAReconnectCallResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.ecma-international.org/standards/ecma-323/csta/ed4", Order=0)]
        public ReconnectCallResponse ReconnectCallResponse;
        
        public CSTAReconnectCallResponse() {
        }

        public CSTAReconnectCallResponse(ReconnectCallResponse ReconnectCallResponse) {
            this.ReconnectCallResponse = ReconnectCallResponse;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class CSTADialDigitsCallRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.ecma-international.org/standards/ecma-323/csta/ed4", Order=0)]
        public DialDigits DialDigits;
        
        public CSTADialDigitsCallRequest() {
        }

        public CSTADialDigitsCallRequest(DialDigits DialDigits) {
            this.DialDigits = DialDigits;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class CSTADialDigitsCallResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.ecma-international.org/standards/ecma-323/csta/ed4", Order=0)]
        public DialDigitsResponse DialDigitsResponse;
        
        public CSTADialDigitsCallResponse() {
        }

        public CSTADialDigitsCallResponse(DialDigitsResponse DialDigitsResponse) {
            this.DialDigitsResponse = DialDigitsResponse;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class CSTAIntrudeCallRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.ecma-international.org/standards/ecma-323/csta/ed4", Order=0)]
        public IntrudeCall IntrudeCall;
        
        public CSTAIntrudeCallRequest() {
        }

        public CSTAIntrudeCallRequest(IntrudeCall IntrudeCall) {
            this.IntrudeCall = IntrudeCall;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class CSTAIntrudeCallResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.ecma-international.org/standards/ecma-323/csta/ed4", Order=0)]
        public IntrudeCallResponse IntrudeCallResponse;
        
        public CSTAIntrudeCallResponse() {
        }

        public CSTAIntrudeCallResponse(IntrudeCallResponse IntrudeCallResponse) {
            this.IntrudeCallResponse = IntrudeCallResponse;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class CSTACallBackCallRelatedRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.ecma-international.org/standards/ecma-323/csta/ed4", Order=0)]
        public CallBack CallBack;
        
        public CSTACallBackCallRelatedRequest() {
        }

        public CSTACallBackCallRelatedRequest(CallBack CallBack) {
            this.CallBack = CallBack;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class CSTACallBackCallRelatedResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.ecma-international.org/standards/ecma-323/csta/ed4", Order=0)]
        public CallBackResponse CallBackResponse;
        
        public CSTACallBackCallRelatedResponse() {
        }

        public CSTACallBackCallRelatedResponse(CallBackResponse CallBackResponse) {
            this.CallBackResponse = CallBackResponse;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class CSTAGetAutoAnswerRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.ecma-international.org/standards/ecma-323/csta/ed4", Order=0)]
        public GetAutoAnswer GetAutoAnswer;
        
        public CSTAGetAutoAnswerRequest() {
        }

        public CSTAGetAutoAnswerRequest(GetAutoAnswer GetAutoAnswer) {
            this.GetAutoAnswer = GetAutoAnswer;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class CSTAGetAutoAnswerResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.ecma-international.org/standards/ecma-323/csta/ed4", Order=0)]
        public GetAutoAnswerResponse GetAutoAnswerResponse;
        
        public CSTAGetAutoAnswerResponse() {
        }

        public CSTAGetAutoAnswerResponse(GetAutoAnswerResponse GetAutoAnswerResponse) {
            this.GetAutoAnswerResponse = GetAutoAnswerResponse;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class CSTASetAutoAnswerRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.ecma-international.org/standards/ecma-323/csta/ed4", Order=0)]
        public SetAutoAnswer SetAutoAnswer;
        
        public CSTASetAutoAnswerRequest() {
        }

        public CSTASetAutoAnswerRequest(SetAutoAnswer SetAutoAnswer) {
            this.SetAutoAnswer = SetAutoAnswer;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class CSTASetAutoAnswerResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.ecma-international.org/standards/ecma-323/csta/ed4", Order=0)]
        public SetAutoAnswerResponse SetAutoAnswerResponse;
        
        public CSTASetAutoAnswerResponse() {
        }

        public CSTASetAutoAnswerResponse(SetAutoAnswerResponse SetAutoAnswerResponse) {
            this.SetAutoAnswerResponse = SetAutoAnswerResponse;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class CSTAGetDoNotDisturbRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.ecma-international.org/standards/ecma-323/csta/ed4", Order=0)]
        public GetDoNotDisturb GetDoNotDisturb;
        
        public CSTAGetDoNotDisturbRequest() {
        }

        public CSTAGetDoNotDisturbRequest(GetDoNotDisturb GetDoNotDisturb) {
            this.GetDoNotDisturb = GetDoNotDisturb;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class CSTAGetDoNotDisturbResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.ecma-international.org/standards/ecma-323/csta/ed4", Order=0)]
        public GetDoNotDisturbResponse GetDoNotDisturbResponse;
        
        public CSTAGetDoNotDisturbResponse() {
        }

        public CSTAGetDoNotDisturbResponse(GetDoNotDisturbResponse GetDoNotDisturbResponse) {
            this.GetDoNotDisturbResponse = GetDoNotDisturbResponse;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class CSTASetDoNotDisturbRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.ecma-international.org/standards/ecma-323/csta/ed4", Order=0)]
        public SetDoNotDisturb SetDoNotDisturb;
        
        public CSTASetDoNotDisturbRequest() {
        }

        public CSTASetDoNotDisturbRequest(SetDoNotDisturb SetDoNotDisturb) {
            this.SetDoNotDisturb = SetDoNotDisturb;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class CSTASetDoNotDisturbResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.ecma-international.org/standards/ecma-323/csta/ed4", Order=0)]
        public SetDoNotDisturbResponse SetDoNotDisturbResponse;
        
        public CSTASetDoNotDisturbResponse() {
        }

        public CSTASetDoNotDisturbResponse(SetDoNotDisturbResponse SetDoNotDisturbResponse) {
            this.SetDoNotDisturbResponse = SetDoNotDisturbResponse;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class CSTAGetMessageWaitingIndicatorRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.ecma-international.org/standards/ecma-323/csta/ed4", Order=0)]
        public GetMessageWaitingIndicator GetMessageWaitingIndicator;
        
        public CSTAGetMessageWaitingIndicatorRequest() {
        }

        public CSTAGetMessageWaitingIndicatorRequest(GetMessageWaitingIndicator GetMessageWaitingIndicator) {
            this.GetMessageWaitingIndicator = GetMessageWaitingIndicator;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class CSTAGetMessageWaitingIndicatorResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.ecma-international.org/standards/ecma-323/csta/ed4", Order=0)]
        public GetMessageWaitingIndicatorResponse GetMessageWaitingIndicatorResponse;
        
        public CSTAGetMessageWaitingIndicatorResponse() {
        }

        public CSTAGetMessageWaitingIndicatorResponse(GetMessageWaitingIndicatorResponse GetMessageWaitingIndicatorResponse) {
            this.GetMessageWaitingIndicatorResponse = GetMessageWaitingIndicatorResponse;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class CSTASetMessageWaitingIndicatorRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.ecma-international.org/standards/ecma-323/csta/ed4", Order=0)]
        public SetMessageWaitingIndicator SetMessageWaitingIndicator;
        
        public CSTASetMessageWaitingIndicatorRequest() {
        }

        public CSTASetMessageWaitingIndicatorRequest(SetMessageWaitingIndicator SetMessageWaitingIndicator) {
            this.SetMessageWaitingIndicator = SetMessageWaitingIndicator;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class CSTASetMessageWaitingIndicatorResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.ecma-international.org/standards/ecma-323/csta/ed4", Order=0)]
        public SetMessageWaitingIndicatorResponse SetMessageWaitingIndicatorResponse;
        
        public CSTASetMessageWaitingIndicatorResponse() {
        }

        public CSTASetMessageWaitingIndicatorResponse(SetMessageWaitingIndicatorResponse SetMessageWaitingIndicatorResponse) {
            this.SetMessageWaitingIndicatorResponse = SetMessageWaitingIndicatorResponse;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class CSTAGetAgentStateRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.ecma-international.org/standards/ecma-323/csta/ed4", Order=0)]
        public GetAgentState GetAgentState;
        
        public CSTAGetAgentStateRequest() {
        }

        public CSTAGetAgentStateRequest(GetAgentState GetAgentState) {
            this.GetAgentState = GetAgentState;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class CSTAGetAgentStateResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.ecma-international.org/standards/ecma-323/csta/ed4", Order=0)]
        public GetAgentStateResponse GetAgentStateResponse;
        
        public CSTAGetAgentStateResponse() {
        }

        public CSTAGetAgentStateResponse(GetAgentStateResponse GetAgentStateResponse) {
            this.GetAgentStateResponse = GetAgentStateResponse;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class CSTASetAgentStateRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.ecma-international.org/standards/ecma-323/csta/ed4", Order=0)]
        public SetAgentState SetAgentState;
        
        public CSTASetAgentStateRequest() {
        }

        public CSTASetAgentStateRequest(SetAgentState SetAgentState) {
            this.SetAgentState = SetAgentState;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class CSTASetAgentStateResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.ecma-international.org/standards/ecma-323/csta/ed4", Order=0)]
        public SetAgentStateResponse SetAgentStateResponse;
        
        public CSTASetAgentStateResponse() {
        }

        public CSTASetAgentStateResponse(SetAgentStateResponse SetAgentStateResponse) {
            this.SetAgentStateResponse = SetAgentStateResponse;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class CSTAGetForwardingRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.ecma-international.org/standards/ecma-323/csta/ed4", Order=0)]
        public GetForwarding GetForwarding;
        
        public CSTAGetForwardingRequest() {
        }

        public CSTAGetForwardingRequest(GetForwarding GetForwarding) {
            this.GetForwarding = GetForwarding;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class CSTAGetForwardingResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.ecma-international.org/standards/ecma-323/csta/ed4", Order=0)]
        public GetForwardingResponse GetForwardingResponse;
        
        public CSTAGetForwardingResponse() {
        }

        public CSTAGetForwardingResponse(GetForwardingResponse GetForwardingResponse) {
            this.GetForwardingResponse = GetForwardingResponse;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class CSTASetForwardingRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.ecma-international.org/standards/ecma-323/csta/ed4", Order=0)]
        public SetForwarding SetForwarding;
        
        public CSTASetForwardingRequest() {
        }

        public CSTASetForwardingRequest(SetForwarding SetForwarding) {
            this.SetForwarding = SetForwarding;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class CSTASetForwardingResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.ecma-international.org/standards/ecma-323/csta/ed4", Order=0)]
        public SetForwardingResponse SetForwardingResponse;
        
        public CSTASetForwardingResponse() {
        }

        public CSTASetForwardingResponse(SetForwardingResponse SetForwardingResponse) {
            this.SetForwardingResponse = SetForwardingResponse;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class CSTASetForwardingForMultipleTypesRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.ecma-international.org/standards/ecma-323/csta/ed4", Order=0)]
        public SetMultiForwarding SetMultiForwarding;
        
        public CSTASetForwardingForMultipleTypesRequest() {
        }

        public CSTASetForwardingForMultipleTypesRequest(SetMultiForwarding SetMultiForwarding) {
            this.SetMultiForwarding = SetMultiForwarding;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class CSTASetForwardingForMultipleTypesResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.ecma-international.org/standards/ecma-323/csta/ed4", Order=0)]
        public SetMultiForwardingResponse SetMultiForwardingResponse;
        
        public CSTASetForwardingForMultipleTypesResponse() {
        }

        public CSTASetForwardingForMultipleTypesResponse(SetMultiForwardingResponse SetMultiForwardingResponse) {
            this.SetMultiForwardingResponse = SetMultiForwardingResponse;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class CSTAGetPhysicalDeviceInformationRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.ecma-international.org/standards/ecma-323/csta/ed4", Order=0)]
        public GetPhysicalDeviceInformation GetPhysicalDeviceInformation;
        
        public CSTAGetPhysicalDeviceInformationRequest() {
        }

        public CSTAGetPhysicalDeviceInformationRequest(GetPhysicalDeviceInformation GetPhysicalDeviceInformation) {
            this.GetPhysicalDeviceInformation = GetPhysicalDeviceInformation;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class CSTAGetPhysicalDeviceInformationResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.ecma-international.org/standards/ecma-323/csta/ed4", Order=0)]
        public GetPhysicalDeviceInformationResponse GetPhysicalDeviceInformationResponse;
        
        public CSTAGetPhysicalDeviceInformationResponse() {
        }

        public CSTAGetPhysicalDeviceInformationResponse(GetPhysicalDeviceInformationResponse GetPhysicalDeviceInformationResponse) {
            this.GetPhysicalDeviceInformationResponse = GetPhysicalDeviceInformationResponse;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class CSTAAssociateDataRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.ecma-international.org/standards/ecma-323/csta/ed4", Order=0)]
        public AssociateData AssociateData;
        
        public CSTAAssociateDataRequest() {
        }

        public CSTAAssociateDataRequest(AssociateData AssociateData) {
            this.AssociateData = AssociateData;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class CSTAAssociateDataResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.ecma-international.org/standards/ecma-323/csta/ed4", Order=0)]
        public AssociateDataResponse AssociateDataResponse;
        
        public CSTAAssociateDataResponse() {
        }

        public CSTAAssociateDataResponse(AssociateDataResponse AssociateDataResponse) {
            this.AssociateDataResponse = AssociateDataResponse;
        }
    }
}
