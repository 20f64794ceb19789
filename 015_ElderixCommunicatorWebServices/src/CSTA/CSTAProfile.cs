namespace Elderix.Communicator.WebServices.CSTA
{
    using System.CodeDom.Compiler;
    using System.ServiceModel;
    using System.Xml.Serialization;

    [GeneratedCode("System.ServiceModel", "4.0.0.0")]
    [ServiceContract(Name = "CSTA-Profile", Namespace = "http://www.ecma-international.org/standards/ecma-348/csta-wsdl/ed3", ConfigurationName = "CSTA.CSTAProfile")]
    public interface CSTAProfile
    {
        [FaultContract(typeof (ErrorValue), Action = "http://ws.elderix.com/csta/answerCall", Name = "ErrorValue",
            Namespace = "http://www.ecma-international.org/standards/ecma-323/csta/ed4")]
        [ServiceKnownType(typeof (UniversalFailure))]
        [XmlSerializerFormat(SupportFaults = true)]
        [OperationContract(Action = "http://ws.elderix.com/csta/answerCall", ReplyAction = "*")]
        CSTAAnswerCallResponse CSTAAnswerCall(CSTAAnswerCallRequest request);

        [OperationContract(AsyncPattern = true, Action = "http://ws.elderix.com/csta/answerCall", ReplyAction = "*")]
        System.IAsyncResult BeginCSTAAnswerCall(CSTAAnswerCallRequest request, System.AsyncCallback callback,
            object asyncState);

        CSTAAnswerCallResponse EndCSTAAnswerCall(System.IAsyncResult result);

        [FaultContract(typeof (ErrorValue), Action = "http://ws.elderix.com/csta/clearConnection", Name = "ErrorValue",
            Namespace = "http://www.ecma-international.org/standards/ecma-323/csta/ed4")]
        [ServiceKnownType(typeof (UniversalFailure))]
        [XmlSerializerFormat(SupportFaults = true)]
        [OperationContract(Action = "http://ws.elderix.com/csta/clearConnection", ReplyAction = "*")]
        CSTAClearConnectionResponse CSTAClearConnection(CSTAClearConnectionRequest request);

        [OperationContract(AsyncPattern = true, Action = "http://ws.elderix.com/csta/clearConnection", ReplyAction = "*")]
        System.IAsyncResult BeginCSTAClearConnection(CSTAClearConnectionRequest request, System.AsyncCallback callback,
            object asyncState);

        CSTAClearConnectionResponse EndCSTAClearConnection(System.IAsyncResult result);

        [FaultContract(typeof (ErrorValue), Action = "http://ws.elderix.com/csta/directedPickupCall", Name = "ErrorValue",
            Namespace = "http://www.ecma-international.org/standards/ecma-323/csta/ed4")]
        [ServiceKnownType(typeof (UniversalFailure))]
        [XmlSerializerFormat(SupportFaults = true)]
        [OperationContract(Action = "http://ws.elderix.com/csta/directedPickupCall", ReplyAction = "*")]
        CSTADirectedPickupCallResponse CSTADirectedPickupCall(CSTADirectedPickupCallRequest request);

        [OperationContract(AsyncPattern = true, Action = "http://ws.elderix.com/csta/directedPickupCall",
            ReplyAction = "*")]
        System.IAsyncResult BeginCSTADirectedPickupCall(CSTADirectedPickupCallRequest request,
            System.AsyncCallback callback, object asyncState);

        CSTADirectedPickupCallResponse EndCSTADirectedPickupCall(System.IAsyncResult result);

        [FaultContract(typeof (ErrorValue), Action = "http://ws.elderix.com/csta/deflectCall", Name = "ErrorValue",
            Namespace = "http://www.ecma-international.org/standards/ecma-323/csta/ed4")]
        [ServiceKnownType(typeof (UniversalFailure))]
        [XmlSerializerFormat(SupportFaults = true)]
        [OperationContract(Action = "http://ws.elderix.com/csta/deflectCall", ReplyAction = "*")]
        CSTADeflectCallResponse CSTADeflectCall(CSTADeflectCallRequest request);

        [OperationContract(AsyncPattern = true, Action = "http://ws.elderix.com/csta/deflectCall", ReplyAction = "*")]
        System.IAsyncResult BeginCSTADeflectCall(CSTADeflectCallRequest request, System.AsyncCallback callback,
            object asyncState);

        CSTADeflectCallResponse EndCSTADeflectCall(System.IAsyncResult result);

        [FaultContract(typeof (ErrorValue), Action = "http://ws.elderix.com/csta/holdCall", Name = "ErrorValue",
            Namespace = "http://www.ecma-international.org/standards/ecma-323/csta/ed4")]
        [ServiceKnownType(typeof (UniversalFailure))]
        [XmlSerializerFormat(SupportFaults = true)]
        [OperationContract(Action = "http://ws.elderix.com/csta/holdCall", ReplyAction = "*")]
        CSTAHoldCallResponse CSTAHoldCall(CSTAHoldCallRequest request);

        [OperationContract(AsyncPattern = true, Action = "http://ws.elderix.com/csta/holdCall", ReplyAction = "*")]
        System.IAsyncResult BeginCSTAHoldCall(CSTAHoldCallRequest request, System.AsyncCallback callback,
            object asyncState);

        CSTAHoldCallResponse EndCSTAHoldCall(System.IAsyncResult result);

        [FaultContract(typeof (ErrorValue), Action = "http://ws.elderix.com/csta/makeCall", Name = "ErrorValue",
            Namespace = "http://www.ecma-international.org/standards/ecma-323/csta/ed4")]
        [ServiceKnownType(typeof (UniversalFailure))]
        [XmlSerializerFormat(SupportFaults = true)]
        [OperationContract(Action = "http://ws.elderix.com/csta/makeCall", ReplyAction = "*")]
        CSTAMakeCallResponse CSTAMakeCall(CSTAMakeCallRequest request);

        [OperationContract(AsyncPattern = true, Action = "http://ws.elderix.com/csta/makeCall", ReplyAction = "*")]
        System.IAsyncResult BeginCSTAMakeCall(CSTAMakeCallRequest request, System.AsyncCallback callback,
            object asyncState);

        CSTAMakeCallResponse EndCSTAMakeCall(System.IAsyncResult result);

        [FaultContract(typeof (ErrorValue), Action = "http://ws.elderix.com/csta/retrieveCall", Name = "ErrorValue",
            Namespace = "http://www.ecma-international.org/standards/ecma-323/csta/ed4")]
        [ServiceKnownType(typeof (UniversalFailure))]
        [XmlSerializerFormat(SupportFaults = true)]
        [OperationContract(Action = "http://ws.elderix.com/csta/retrieveCall", ReplyAction = "*")]
        CSTARetrieveCallResponse CSTARetrieveCall(CSTARetrieveCallRequest request);

        [OperationContract(AsyncPattern = true, Action = "http://ws.elderix.com/csta/retrieveCall", ReplyAction = "*")]
        System.IAsyncResult BeginCSTARetrieveCall(CSTARetrieveCallRequest request, System.AsyncCallback callback,
            object asyncState);

        CSTARetrieveCallResponse EndCSTARetrieveCall(System.IAsyncResult result);

        [FaultContract(typeof (ErrorValue), Action = "http://ws.elderix.com/csta/singleStepTransferCall",
            Name = "ErrorValue", Namespace = "http://www.ecma-international.org/standards/ecma-323/csta/ed4")]
        [ServiceKnownType(typeof (UniversalFailure))]
        [XmlSerializerFormat(SupportFaults = true)]
        [OperationContract(Action = "http://ws.elderix.com/csta/singleStepTransferCall", ReplyAction = "*")]
        CSTASingleStepTransferCallResponse CSTASingleStepTransferCall(CSTASingleStepTransferCallRequest request);

        [OperationContract(AsyncPattern = true, Action = "http://ws.elderix.com/csta/singleStepTransferCall",
            ReplyAction = "*")]
        System.IAsyncResult BeginCSTASingleStepTransferCall(CSTASingleStepTransferCallRequest request,
            System.AsyncCallback callback, object asyncState);

        CSTASingleStepTransferCallResponse EndCSTASingleStepTransferCall(System.IAsyncResult result);

        [FaultContract(typeof (ErrorValue), Action = "http://ws.elderix.com/csta/camponCall", Name = "ErrorValue",
            Namespace = "http://www.ecma-international.org/standards/ecma-323/csta/ed4")]
        [ServiceKnownType(typeof (UniversalFailure))]
        [XmlSerializerFormat(SupportFaults = true)]
        [OperationContract(Action = "http://ws.elderix.com/csta/camponCall", ReplyAction = "*")]
        CSTACamponCallResponse CSTACamponCall(CSTACamponCallRequest request);

        [OperationContract(AsyncPattern = true, Action = "http://ws.elderix.com/csta/camponCall", ReplyAction = "*")]
        System.IAsyncResult BeginCSTACamponCall(CSTACamponCallRequest request, System.AsyncCallback callback,
            object asyncState);

        CSTACamponCallResponse EndCSTACamponCall(System.IAsyncResult result);

        [FaultContract(typeof (ErrorValue), Action = "http://ws.elderix.com/csta/consultationCall", Name = "ErrorValue",
            Namespace = "http://www.ecma-international.org/standards/ecma-323/csta/ed4")]
        [ServiceKnownType(typeof (UniversalFailure))]
        [XmlSerializerFormat(SupportFaults = true)]
        [OperationContract(Action = "http://ws.elderix.com/csta/consultationCall", ReplyAction = "*")]
        CSTAConsultationCallResponse CSTAConsultationCall(CSTAConsultationCallRequest request);

        [OperationContract(AsyncPattern = true, Action = "http://ws.elderix.com/csta/consultationCall",
            ReplyAction = "*")]
        System.IAsyncResult BeginCSTAConsultationCall(CSTAConsultationCallRequest request, System.AsyncCallback callback,
            object asyncState);

        CSTAConsultationCallResponse EndCSTAConsultationCall(System.IAsyncResult result);

        [FaultContract(typeof (ErrorValue), Action = "http://ws.elderix.com/csta/conferenceCall", Name = "ErrorValue",
            Namespace = "http://www.ecma-international.org/standards/ecma-323/csta/ed4")]
        [ServiceKnownType(typeof (UniversalFailure))]
        [XmlSerializerFormat(SupportFaults = true)]
        [OperationContract(Action = "http://ws.elderix.com/csta/conferenceCall", ReplyAction = "*")]
        CSTAConferenceCallResponse CSTAConferenceCall(CSTAConferenceCallRequest request);

        [OperationContract(AsyncPattern = true, Action = "http://ws.elderix.com/csta/conferenceCall", ReplyAction = "*")]
        System.IAsyncResult BeginCSTAConferenceCall(CSTAConferenceCallRequest request, System.AsyncCallback callback,
            object asyncState);

        CSTAConferenceCallResponse EndCSTAConferenceCall(System.IAsyncResult result);

        [FaultContract(typeof (ErrorValue), Action = "http://ws.elderix.com/csta/splitConferenceCall", Name = "ErrorValue",
            Namespace = "http://www.ecma-international.org/standards/ecma-323/csta/ed4")]
        [ServiceKnownType(typeof (UniversalFailure))]
        [XmlSerializerFormat(SupportFaults = true)]
        [OperationContract(Action = "http://ws.elderix.com/csta/splitConferenceCall", ReplyAction = "*")]
        CSTASplitConferenceCallResponse CSTASplitConferenceCall(CSTASplitConferenceCallRequest request);

        [OperationContract(AsyncPattern = true, Action = "http://ws.elderix.com/csta/splitConferenceCall",
            ReplyAction = "*")]
        System.IAsyncResult BeginCSTASplitConferenceCall(CSTASplitConferenceCallRequest request,
            System.AsyncCallback callback, object asyncState);

        CSTASplitConferenceCallResponse EndCSTASplitConferenceCall(System.IAsyncResult result);

        [FaultContract(typeof (ErrorValue), Action = "http://ws.elderix.com/csta/alternateCall", Name = "ErrorValue",
            Namespace = "http://www.ecma-international.org/standards/ecma-323/csta/ed4")]
        [ServiceKnownType(typeof (UniversalFailure))]
        [XmlSerializerFormat(SupportFaults = true)]
        [OperationContract(Action = "http://ws.elderix.com/csta/alternateCall", ReplyAction = "*")]
        CSTAAlternateCallResponse CSTAAlternateCall(CSTAAlternateCallRequest request);

        [OperationContract(AsyncPattern = true, Action = "http://ws.elderix.com/csta/alternateCall", ReplyAction = "*")]
        System.IAsyncResult BeginCSTAAlternateCall(CSTAAlternateCallRequest request, System.AsyncCallback callback,
            object asyncState);

        CSTAAlternateCallResponse EndCSTAAlternateCall(System.IAsyncResult result);

        [FaultContract(typeof (ErrorValue), Action = "http://ws.elderix.com/csta/transferCall", Name = "ErrorValue",
            Namespace = "http://www.ecma-international.org/standards/ecma-323/csta/ed4")]
        [ServiceKnownType(typeof (UniversalFailure))]
        [XmlSerializerFormat(SupportFaults = true)]
        [OperationContract(Action = "http://ws.elderix.com/csta/transferCall", ReplyAction = "*")]
        CSTATransferCallResponse CSTATransferCall(CSTATransferCallRequest request);

        [OperationContract(AsyncPattern = true, Action = "http://ws.elderix.com/csta/transferCall", ReplyAction = "*")]
        System.IAsyncResult BeginCSTATransferCall(CSTATransferCallRequest request, System.AsyncCallback callback,
            object asyncState);

        CSTATransferCallResponse EndCSTATransferCall(System.IAsyncResult result);

        [FaultContract(typeof (ErrorValue), Action = "http://ws.elderix.com/csta/reconnectCall", Name = "ErrorValue",
            Namespace = "http://www.ecma-international.org/standards/ecma-323/csta/ed4")]
        [ServiceKnownType(typeof (UniversalFailure))]
        [XmlSerializerFormat(SupportFaults = true)]
        [OperationContract(Action = "http://ws.elderix.com/csta/reconnectCall", ReplyAction = "*")]
        CSTAReconnectCallResponse CSTAReconnectCall(CSTAReconnectCallRequest request);

        [OperationContract(AsyncPattern = true, Action = "http://ws.elderix.com/csta/reconnectCall", ReplyAction = "*")]
        System.IAsyncResult BeginCSTAReconnectCall(CSTAReconnectCallRequest request, System.AsyncCallback callback,
            object asyncState);

        CSTAReconnectCallResponse EndCSTAReconnectCall(System.IAsyncResult result);

        [FaultContract(typeof (ErrorValue), Action = "http://ws.elderix.com/csta/dialDigitsCall", Name = "ErrorValue",
            Namespace = "http://www.ecma-international.org/standards/ecma-323/csta/ed4")]
        [ServiceKnownType(typeof (UniversalFailure))]
        [XmlSerializerFormat(SupportFaults = true)]
        [OperationContract(Action = "http://ws.elderix.com/csta/dialDigitsCall", ReplyAction = "*")]
        CSTADialDigitsCallResponse CSTADialDigitsCall(CSTADialDigitsCallRequest request);

        [OperationContract(AsyncPattern = true, Action = "http://ws.elderix.com/csta/dialDigitsCall", ReplyAction = "*")]
        System.IAsyncResult BeginCSTADialDigitsCall(CSTADialDigitsCallRequest request, System.AsyncCallback callback,
            object asyncState);

        CSTADialDigitsCallResponse EndCSTADialDigitsCall(System.IAsyncResult result);

        [FaultContract(typeof (ErrorValue), Action = "http://ws.elderix.com/csta/intrudeCall", Name = "ErrorValue",
            Namespace = "http://www.ecma-international.org/standards/ecma-323/csta/ed4")]
        [ServiceKnownType(typeof (UniversalFailure))]
        [XmlSerializerFormat(SupportFaults = true)]
        [OperationContract(Action = "http://ws.elderix.com/csta/intrudeCall", ReplyAction = "*")]
        CSTAIntrudeCallResponse CSTAIntrudeCall(CSTAIntrudeCallRequest request);

        [OperationContract(AsyncPattern = true, Action = "http://ws.elderix.com/csta/intrudeCall", ReplyAction = "*")]
        System.IAsyncResult BeginCSTAIntrudeCall(CSTAIntrudeCallRequest request, System.AsyncCallback callback,
            object asyncState);

        CSTAIntrudeCallResponse EndCSTAIntrudeCall(System.IAsyncResult result);

        [FaultContract(typeof (ErrorValue), Action = "http://ws.elderix.com/csta/callBackCallRelated", Name = "ErrorValue",
            Namespace = "http://www.ecma-international.org/standards/ecma-323/csta/ed4")]
        [ServiceKnownType(typeof (UniversalFailure))]
        [XmlSerializerFormat(SupportFaults = true)]
        [OperationContract(Action = "http://ws.elderix.com/csta/callBackCallRelated", ReplyAction = "*")]
        CSTACallBackCallRelatedResponse CSTACallBackCallRelated(CSTACallBackCallRelatedRequest request);

        [OperationContract(AsyncPattern = true, Action = "http://ws.elderix.com/csta/callBackCallRelated",
            ReplyAction = "*")]
        System.IAsyncResult BeginCSTACallBackCallRelated(CSTACallBackCallRelatedRequest request,
            System.AsyncCallback callback, object asyncState);

        CSTACallBackCallRelatedResponse EndCSTACallBackCallRelated(System.IAsyncResult result);

        [FaultContract(typeof (ErrorValue), Action = "http://ws.elderix.com/csta/getAutoAnswer", Name = "ErrorValue",
            Namespace = "http://www.ecma-international.org/standards/ecma-323/csta/ed4")]
        [ServiceKnownType(typeof (UniversalFailure))]
        [XmlSerializerFormat(SupportFaults = true)]
        [OperationContract(Action = "http://ws.elderix.com/csta/getAutoAnswer", ReplyAction = "*")]
        CSTAGetAutoAnswerResponse CSTAGetAutoAnswer(CSTAGetAutoAnswerRequest request);

        [OperationContract(AsyncPattern = true, Action = "http://ws.elderix.com/csta/getAutoAnswer", ReplyAction = "*")]
        System.IAsyncResult BeginCSTAGetAutoAnswer(CSTAGetAutoAnswerRequest request, System.AsyncCallback callback,
            object asyncState);

        CSTAGetAutoAnswerResponse EndCSTAGetAutoAnswer(System.IAsyncResult result);

        [FaultContract(typeof (ErrorValue), Action = "http://ws.elderix.com/csta/setAutoAnswer", Name = "ErrorValue",
            Namespace = "http://www.ecma-international.org/standards/ecma-323/csta/ed4")]
        [ServiceKnownType(typeof (UniversalFailure))]
        [XmlSerializerFormat(SupportFaults = true)]
        [OperationContract(Action = "http://ws.elderix.com/csta/setAutoAnswer", ReplyAction = "*")]
        CSTASetAutoAnswerResponse CSTASetAutoAnswer(CSTASetAutoAnswerRequest request);

        [OperationContract(AsyncPattern = true, Action = "http://ws.elderix.com/csta/setAutoAnswer", ReplyAction = "*")]
        System.IAsyncResult BeginCSTASetAutoAnswer(CSTASetAutoAnswerRequest request, System.AsyncCallback callback,
            object asyncState);

        CSTASetAutoAnswerResponse EndCSTASetAutoAnswer(System.IAsyncResult result);

        [FaultContract(typeof (ErrorValue), Action = "http://ws.elderix.com/csta/getDoNotDisturb", Name = "ErrorValue",
            Namespace = "http://www.ecma-international.org/standards/ecma-323/csta/ed4")]
        [ServiceKnownType(typeof (UniversalFailure))]
        [XmlSerializerFormat(SupportFaults = true)]
        [OperationContract(Action = "http://ws.elderix.com/csta/getDoNotDisturb", ReplyAction = "*")]
        CSTAGetDoNotDisturbResponse CSTAGetDoNotDisturb(CSTAGetDoNotDisturbRequest request);

        [OperationContract(AsyncPattern = true, Action = "http://ws.elderix.com/csta/getDoNotDisturb", ReplyAction = "*")]
        System.IAsyncResult BeginCSTAGetDoNotDisturb(CSTAGetDoNotDisturbRequest request, System.AsyncCallback callback,
            object asyncState);

        CSTAGetDoNotDisturbResponse EndCSTAGetDoNotDisturb(System.IAsyncResult result);

        [FaultContract(typeof (ErrorValue), Action = "http://ws.elderix.com/csta/setDoNotDisturb", Name = "ErrorValue",
            Namespace = "http://www.ecma-international.org/standards/ecma-323/csta/ed4")]
        [ServiceKnownType(typeof (UniversalFailure))]
        [XmlSerializerFormat(SupportFaults = true)]
        [OperationContract(Action = "http://ws.elderix.com/csta/setDoNotDisturb", ReplyAction = "*")]
        CSTASetDoNotDisturbResponse CSTASetDoNotDisturb(CSTASetDoNotDisturbRequest request);

        [OperationContract(AsyncPattern = true, Action = "http://ws.elderix.com/csta/setDoNotDisturb", ReplyAction = "*")]
        System.IAsyncResult BeginCSTASetDoNotDisturb(CSTASetDoNotDisturbRequest request, System.AsyncCallback callback,
            object asyncState);

        CSTASetDoNotDisturbResponse EndCSTASetDoNotDisturb(System.IAsyncResult result);

        [FaultContract(typeof (ErrorValue), Action = "http://ws.elderix.com/csta/getMessageWaitingIndicator",
            Name = "ErrorValue", Namespace = "http://www.ecma-international.org/standards/ecma-323/csta/ed4")]
        [ServiceKnownType(typeof (UniversalFailure))]
        [XmlSerializerFormat(SupportFaults = true)]
        [OperationContract(Action = "http://ws.elderix.com/csta/getMessageWaitingIndicator", ReplyAction = "*")]
        CSTAGetMessageWaitingIndicatorResponse CSTAGetMessageWaitingIndicator(
            CSTAGetMessageWaitingIndicatorRequest request);

        [OperationContract(AsyncPattern = true, Action = "http://ws.elderix.com/csta/getMessageWaitingIndicator",
            ReplyAction = "*")]
        System.IAsyncResult BeginCSTAGetMessageWaitingIndicator(CSTAGetMessageWaitingIndicatorRequest request,
            System.AsyncCallback callback, object asyncState);

        CSTAGetMessageWaitingIndicatorResponse EndCSTAGetMessageWaitingIndicator(System.IAsyncResult result);

        [FaultContract(typeof (ErrorValue), Action = "http://ws.elderix.com/csta/setMessageWaitingIndicator",
            Name = "ErrorValue", Namespace = "http://www.ecma-international.org/standards/ecma-323/csta/ed4")]
        [ServiceKnownType(typeof (UniversalFailure))]
        [XmlSerializerFormat(SupportFaults = true)]
        [OperationContract(Action = "http://ws.elderix.com/csta/setMessageWaitingIndicator", ReplyAction = "*")]
        CSTASetMessageWaitingIndicatorResponse CSTASetMessageWaitingIndicator(
            CSTASetMessageWaitingIndicatorRequest request);

        [OperationContract(AsyncPattern = true, Action = "http://ws.elderix.com/csta/setMessageWaitingIndicator",
            ReplyAction = "*")]
        System.IAsyncResult BeginCSTASetMessageWaitingIndicator(CSTASetMessageWaitingIndicatorRequest request,
            System.AsyncCallback callback, object asyncState);

        CSTASetMessageWaitingIndicatorResponse EndCSTASetMessageWaitingIndicator(System.IAsyncResult result);

        [FaultContract(typeof (ErrorValue), Action = "http://ws.elderix.com/csta/getAgentState", Name = "ErrorValue",
            Namespace = "http://www.ecma-international.org/standards/ecma-323/csta/ed4")]
        [ServiceKnownType(typeof (UniversalFailure))]
        [XmlSerializerFormat(SupportFaults = true)]
        [OperationContract(Action = "http://ws.elderix.com/csta/getAgentState", ReplyAction = "*")]
        CSTAGetAgentStateResponse CSTAGetAgentState(CSTAGetAgentStateRequest request);

        [OperationContract(AsyncPattern = true, Action = "http://ws.elderix.com/csta/getAgentState", ReplyAction = "*")]
        System.IAsyncResult BeginCSTAGetAgentState(CSTAGetAgentStateRequest request, System.AsyncCallback callback,
            object asyncState);

        CSTAGetAgentStateResponse EndCSTAGetAgentState(System.IAsyncResult result);

        [FaultContract(typeof (ErrorValue), Action = "http://ws.elderix.com/csta/setAgentState", Name = "ErrorValue",
            Namespace = "http://www.ecma-international.org/standards/ecma-323/csta/ed4")]
        [ServiceKnownType(typeof (UniversalFailure))]
        [XmlSerializerFormat(SupportFaults = true)]
        [OperationContract(Action = "http://ws.elderix.com/csta/setAgentState", ReplyAction = "*")]
        CSTASetAgentStateResponse CSTASetAgentState(CSTASetAgentStateRequest request);

        [OperationContract(AsyncPattern = true, Action = "http://ws.elderix.com/csta/setAgentState", ReplyAction = "*")]
        System.IAsyncResult BeginCSTASetAgentState(CSTASetAgentStateRequest request, System.AsyncCallback callback,
            object asyncState);

        CSTASetAgentStateResponse EndCSTASetAgentState(System.IAsyncResult result);

        [FaultContract(typeof (ErrorValue), Action = "http://ws.elderix.com/csta/getForwarding", Name = "ErrorValue",
            Namespace = "http://www.ecma-international.org/standards/ecma-323/csta/ed4")]
        [ServiceKnownType(typeof (UniversalFailure))]
        [XmlSerializerFormat(SupportFaults = true)]
        [OperationContract(Action = "http://ws.elderix.com/csta/getForwarding", ReplyAction = "*")]
        CSTAGetForwardingResponse CSTAGetForwarding(CSTAGetForwardingRequest request);

        [OperationContract(AsyncPattern = true, Action = "http://ws.elderix.com/csta/getForwarding", ReplyAction = "*")]
        System.IAsyncResult BeginCSTAGetForwarding(CSTAGetForwardingRequest request, System.AsyncCallback callback,
            object asyncState);

        CSTAGetForwardingResponse EndCSTAGetForwarding(System.IAsyncResult result);

        [FaultContract(typeof (ErrorValue), Action = "http://ws.elderix.com/csta/setForwarding", Name = "ErrorValue",
            Namespace = "http://www.ecma-international.org/standards/ecma-323/csta/ed4")]
        [ServiceKnownType(typeof (UniversalFailure))]
        [XmlSerializerFormat(SupportFaults = true)]
        [OperationContract(Action = "http://ws.elderix.com/csta/setForwarding", ReplyAction = "*")]
        CSTASetForwardingResponse CSTASetForwarding(CSTASetForwardingRequest request);

        [OperationContract(AsyncPattern = true, Action = "http://ws.elderix.com/csta/setForwarding", ReplyAction = "*")]
        System.IAsyncResult BeginCSTASetForwarding(CSTASetForwardingRequest request, System.AsyncCallback callback,
            object asyncState);

        CSTASetForwardingResponse EndCSTASetForwarding(System.IAsyncResult result);

        [FaultContract(typeof (ErrorValue), Action = "http://ws.elderix.com/csta/setForwardingForMultipleTypes",
            Name = "ErrorValue", Namespace = "http://www.ecma-international.org/standards/ecma-323/csta/ed4")]
        [ServiceKnownType(typeof (UniversalFailure))]
        [XmlSerializerFormat(SupportFaults = true)]
        [OperationContract(Action = "http://ws.elderix.com/csta/setForwardingForMultipleTypes", ReplyAction = "*")]
        CSTASetForwardingForMultipleTypesResponse CSTASetForwardingForMultipleTypes(
            CSTASetForwardingForMultipleTypesRequest request);

        [OperationContract(AsyncPattern = true, Action = "http://ws.elderix.com/csta/setForwardingForMultipleTypes",
            ReplyAction = "*")]
        System.IAsyncResult BeginCSTASetForwardingForMultipleTypes(CSTASetForwardingForMultipleTypesRequest request,
            System.AsyncCallback callback, object asyncState);

        CSTASetForwardingForMultipleTypesResponse EndCSTASetForwardingForMultipleTypes(System.IAsyncResult result);

        [FaultContract(typeof (ErrorValue), Action = "http://ws.elderix.com/csta/getPhysicalDeviceInformation",
            Name = "ErrorValue", Namespace = "http://www.ecma-international.org/standards/ecma-323/csta/ed4")]
        [ServiceKnownType(typeof (UniversalFailure))]
        [XmlSerializerFormat(SupportFaults = true)]
        [OperationContract(Action = "http://ws.elderix.com/csta/getPhysicalDeviceInformation", ReplyAction = "*")]
        CSTAGetPhysicalDeviceInformationResponse CSTAGetPhysicalDeviceInformation(
            CSTAGetPhysicalDeviceInformationRequest request);

        [OperationContract(AsyncPattern = true, Action = "http://ws.elderix.com/csta/getPhysicalDeviceInformation",
            ReplyAction = "*")]
        System.IAsyncResult BeginCSTAGetPhysicalDeviceInformation(CSTAGetPhysicalDeviceInformationRequest request,
            System.AsyncCallback callback, object asyncState);

        CSTAGetPhysicalDeviceInformationResponse EndCSTAGetPhysicalDeviceInformation(System.IAsyncResult result);

        [FaultContract(typeof (ErrorValue), Action = "http://ws.elderix.com/csta/associateData", Name = "ErrorValue",
            Namespace = "http://www.ecma-international.org/standards/ecma-323/csta/ed4")]
        [ServiceKnownType(typeof (UniversalFailure))]
        [XmlSerializerFormat(SupportFaults = true)]
        [OperationContract(Action = "http://ws.elderix.com/csta/associateData", ReplyAction = "*")]
        CSTAAssociateDataResponse CSTAAssociateData(CSTAAssociateDataRequest request);

        [OperationContract(AsyncPattern = true, Action = "http://ws.elderix.com/csta/associateData", ReplyAction = "*")]
        System.IAsyncResult BeginCSTAAssociateData(CSTAAssociateDataRequest request, System.AsyncCallback callback,
            object asyncState);

        CSTAAssociateDataResponse EndCSTAAssociateData(System.IAsyncResult result);
    }
}
