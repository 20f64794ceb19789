using System;
using System.Xml.Serialization;
using System.Xml.Schema;

using System.ServiceModel;
using Elderix.Communicator.WebServices.CSTA;
using Common.Logging;

namespace Elderix.Communicator.WebServices.CSTA
{
    /// <summary>
    /// Represents a Profile Service proxy wrapper that communicates with the API CSTA Profile web services.
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public partial class CSTAProfileClient : System.ServiceModel.ClientBase<CSTAProfile>, CSTAProfile
    {
        /// <summary>
        /// CSTAAnswerCall operation (BeginCSTAAnswerCallDelegate)
        /// </summary>
		private System.ServiceModel.ClientBase<CSTAProfile>.BeginOperationDelegate onBeginCSTAAnswerCallDelegate;
		/// <summary>
        /// CSTAAnswerCall operation (EndCSTAAnswerCallDelegate)
        /// </summary>
        private System.ServiceModel.ClientBase<CSTAProfile>.EndOperationDelegate onEndCSTAAnswerCallDelegate;
		/// <summary>
        /// CSTAAnswerCall operation (CSTAAnswerCallCompletedDelegate)
        /// </summary>
        private System.Threading.SendOrPostCallback onCSTAAnswerCallCompletedDelegate;
        /// <summary>
        /// CSTAClearConnection operation (BeginCSTAClearConnectionDelegate)
        /// </summary>
		private System.ServiceModel.ClientBase<CSTAProfile>.BeginOperationDelegate onBeginCSTAClearConnectionDelegate;
		/// <summary>
        /// CSTAClearConnection operation (EndCSTAClearConnectionDelegate)
        /// </summary>
        private System.ServiceModel.ClientBase<CSTAProfile>.EndOperationDelegate onEndCSTAClearConnectionDelegate;
		/// <summary>
        /// CSTAClearConnection operation (CSTAClearConnectionCompletedDelegate)
        /// </summary>
        private System.Threading.SendOrPostCallback onCSTAClearConnectionCompletedDelegate;
        /// <summary>
        /// CSTADirectedPickupCall operation (BeginCSTADirectedPickupCallDelegate)
        /// </summary>
		private System.ServiceModel.ClientBase<CSTAProfile>.BeginOperationDelegate onBeginCSTADirectedPickupCallDelegate;
		/// <summary>
        /// CSTADirectedPickupCall operation (EndCSTADirectedPickupCallDelegate)
        /// </summary>
        private System.ServiceModel.ClientBase<CSTAProfile>.EndOperationDelegate onEndCSTADirectedPickupCallDelegate;
		/// <summary>
        /// CSTADirectedPickupCall operation (CSTADirectedPickupCallCompletedDelegate)
        /// </summary>
        private System.Threading.SendOrPostCallback onCSTADirectedPickupCallCompletedDelegate;
        /// <summary>
        /// CSTADeflectCall operation (BeginCSTADeflectCallDelegate)
        /// </summary>
		private System.ServiceModel.ClientBase<CSTAProfile>.BeginOperationDelegate onBeginCSTADeflectCallDelegate;
		/// <summary>
        /// CSTADeflectCall operation (EndCSTADeflectCallDelegate)
        /// </summary>
        private System.ServiceModel.ClientBase<CSTAProfile>.EndOperationDelegate onEndCSTADeflectCallDelegate;
		/// <summary>
        /// CSTADeflectCall operation (CSTADeflectCallCompletedDelegate)
        /// </summary>
        private System.Threading.SendOrPostCallback onCSTADeflectCallCompletedDelegate;
        /// <summary>
        /// CSTAHoldCall operation (BeginCSTAHoldCallDelegate)
        /// </summary>
		private System.ServiceModel.ClientBase<CSTAProfile>.BeginOperationDelegate onBeginCSTAHoldCallDelegate;
		/// <summary>
        /// CSTAHoldCall operation (EndCSTAHoldCallDelegate)
        /// </summary>
        private System.ServiceModel.ClientBase<CSTAProfile>.EndOperationDelegate onEndCSTAHoldCallDelegate;
		/// <summary>
        /// CSTAHoldCall operation (CSTAHoldCallCompletedDelegate)
        /// </summary>
        private System.Threading.SendOrPostCallback onCSTAHoldCallCompletedDelegate;
        /// <summary>
        /// CSTAMakeCall operation (BeginCSTAMakeCallDelegate)
        /// </summary>
		private System.ServiceModel.ClientBase<CSTAProfile>.BeginOperationDelegate onBeginCSTAMakeCallDelegate;
		/// <summary>
        /// CSTAMakeCall operation (EndCSTAMakeCallDelegate)
        /// </summary>
        private System.ServiceModel.ClientBase<CSTAProfile>.EndOperationDelegate onEndCSTAMakeCallDelegate;
		/// <summary>
        /// CSTAMakeCall operation (CSTAMakeCallCompletedDelegate)
        /// </summary>
        private System.Threading.SendOrPostCallback onCSTAMakeCallCompletedDelegate;
        /// <summary>
        /// CSTARetrieveCall operation (BeginCSTARetrieveCallDelegate)
        /// </summary>
		private System.ServiceModel.ClientBase<CSTAProfile>.BeginOperationDelegate onBeginCSTARetrieveCallDelegate;
		/// <summary>
        /// CSTARetrieveCall operation (EndCSTARetrieveCallDelegate)
        /// </summary>
        private System.ServiceModel.ClientBase<CSTAProfile>.EndOperationDelegate onEndCSTARetrieveCallDelegate;
		/// <summary>
        /// CSTARetrieveCall operation (CSTARetrieveCallCompletedDelegate)
        /// </summary>
        private System.Threading.SendOrPostCallback onCSTARetrieveCallCompletedDelegate;
        /// <summary>
        /// CSTASingleStepTransferCall operation (BeginCSTASingleStepTransferCallDelegate)
        /// </summary>
		private System.ServiceModel.ClientBase<CSTAProfile>.BeginOperationDelegate onBeginCSTASingleStepTransferCallDelegate;
		/// <summary>
        /// CSTASingleStepTransferCall operation (EndCSTASingleStepTransferCallDelegate)
        /// </summary>
        private System.ServiceModel.ClientBase<CSTAProfile>.EndOperationDelegate onEndCSTASingleStepTransferCallDelegate;
		/// <summary>
        /// CSTASingleStepTransferCall operation (CSTASingleStepTransferCallCompletedDelegate)
        /// </summary>
        private System.Threading.SendOrPostCallback onCSTASingleStepTransferCallCompletedDelegate;
        /// <summary>
        /// CSTACamponCall operation (BeginCSTACamponCallDelegate)
        /// </summary>
		private System.ServiceModel.ClientBase<CSTAProfile>.BeginOperationDelegate onBeginCSTACamponCallDelegate;
		/// <summary>
        /// CSTACamponCall operation (EndCSTACamponCallDelegate)
        /// </summary>
        private System.ServiceModel.ClientBase<CSTAProfile>.EndOperationDelegate onEndCSTACamponCallDelegate;
		/// <summary>
        /// CSTACamponCall operation (CSTACamponCallCompletedDelegate)
        /// </summary>
        private System.Threading.SendOrPostCallback onCSTACamponCallCompletedDelegate;
        /// <summary>
        /// CSTAConsultationCall operation (BeginCSTAConsultationCallDelegate)
        /// </summary>
		private System.ServiceModel.ClientBase<CSTAProfile>.BeginOperationDelegate onBeginCSTAConsultationCallDelegate;
		/// <summary>
        /// CSTAConsultationCall operation (EndCSTAConsultationCallDelegate)
        /// </summary>
        private System.ServiceModel.ClientBase<CSTAProfile>.EndOperationDelegate onEndCSTAConsultationCallDelegate;
		/// <summary>
        /// CSTAConsultationCall operation (CSTAConsultationCallCompletedDelegate)
        /// </summary>
        private System.Threading.SendOrPostCallback onCSTAConsultationCallCompletedDelegate;
        /// <summary>
        /// CSTAConferenceCall operation (BeginCSTAConferenceCallDelegate)
        /// </summary>
		private System.ServiceModel.ClientBase<CSTAProfile>.BeginOperationDelegate onBeginCSTAConferenceCallDelegate;
		/// <summary>
        /// CSTAConferenceCall operation (EndCSTAConferenceCallDelegate)
        /// </summary>
        private System.ServiceModel.ClientBase<CSTAProfile>.EndOperationDelegate onEndCSTAConferenceCallDelegate;
		/// <summary>
        /// CSTAConferenceCall operation (CSTAConferenceCallCompletedDelegate)
        /// </summary>
        private System.Threading.SendOrPostCallback onCSTAConferenceCallCompletedDelegate;
        /// <summary>
        /// CSTASplitConferenceCall operation (BeginCSTASplitConferenceCallDelegate)
        /// </summary>
		private System.ServiceModel.ClientBase<CSTAProfile>.BeginOperationDelegate onBeginCSTASplitConferenceCallDelegate;
		/// <summary>
        /// CSTASplitConferenceCall operation (EndCSTASplitConferenceCallDelegate)
        /// </summary>
        private System.ServiceModel.ClientBase<CSTAProfile>.EndOperationDelegate onEndCSTASplitConferenceCallDelegate;
		/// <summary>
        /// CSTASplitConferenceCall operation (CSTASplitConferenceCallCompletedDelegate)
        /// </summary>
        private System.Threading.SendOrPostCallback onCSTASplitConferenceCallCompletedDelegate;
        /// <summary>
        /// CSTAAlternateCall operation (BeginCSTAAlternateCallDelegate)
        /// </summary>
		private System.ServiceModel.ClientBase<CSTAProfile>.BeginOperationDelegate onBeginCSTAAlternateCallDelegate;
		/// <summary>
        /// CSTAAlternateCall operation (EndCSTAAlternateCallDelegate)
        /// </summary>
        private System.ServiceModel.ClientBase<CSTAProfile>.EndOperationDelegate onEndCSTAAlternateCallDelegate;
		/// <summary>
        /// CSTAAlternateCall operation (CSTAAlternateCallCompletedDelegate)
        /// </summary>
        private System.Threading.SendOrPostCallback onCSTAAlternateCallCompletedDelegate;
        /// <summary>
        /// CSTATransferCall operation (BeginCSTATransferCallDelegate)
        /// </summary>
		private System.ServiceModel.ClientBase<CSTAProfile>.BeginOperationDelegate onBeginCSTATransferCallDelegate;
		/// <summary>
        /// CSTATransferCall operation (EndCSTATransferCallDelegate)
        /// </summary>
        private System.ServiceModel.ClientBase<CSTAProfile>.EndOperationDelegate onEndCSTATransferCallDelegate;
		/// <summary>
        /// CSTATransferCall operation (CSTATransferCallCompletedDelegate)
        /// </summary>
        private System.Threading.SendOrPostCallback onCSTATransferCallCompletedDelegate;
        /// <summary>
        /// CSTAReconnectCall operation (BeginCSTAReconnectCallDelegate)
        /// </summary>
		private System.ServiceModel.ClientBase<CSTAProfile>.BeginOperationDelegate onBeginCSTAReconnectCallDelegate;
		/// <summary>
        /// CSTAReconnectCall operation (EndCSTAReconnectCallDelegate)
        /// </summary>
        private System.ServiceModel.ClientBase<CSTAProfile>.EndOperationDelegate onEndCSTAReconnectCallDelegate;
		/// <summary>
        /// CSTAReconnectCall operation (CSTAReconnectCallCompletedDelegate)
        /// </summary>
        private System.Threading.SendOrPostCallback onCSTAReconnectCallCompletedDelegate;
        /// <summary>
        /// CSTADialDigitsCall operation (BeginCSTADialDigitsCallDelegate)
        /// </summary>
		private System.ServiceModel.ClientBase<CSTAProfile>.BeginOperationDelegate onBeginCSTADialDigitsCallDelegate;
		/// <summary>
        /// CSTADialDigitsCall operation (EndCSTADialDigitsCallDelegate)
        /// </summary>
        private System.ServiceModel.ClientBase<CSTAProfile>.EndOperationDelegate onEndCSTADialDigitsCallDelegate;
		/// <summary>
        /// CSTADialDigitsCall operation (CSTADialDigitsCallCompletedDelegate)
        /// </summary>
        private System.Threading.SendOrPostCallback onCSTADialDigitsCallCompletedDelegate;
        /// <summary>
        /// CSTAIntrudeCall operation (BeginCSTAIntrudeCallDelegate)
        /// </summary>
		private System.ServiceModel.ClientBase<CSTAProfile>.BeginOperationDelegate onBeginCSTAIntrudeCallDelegate;
		/// <summary>
        /// CSTAIntrudeCall operation (EndCSTAIntrudeCallDelegate)
        /// </summary>
        private System.ServiceModel.ClientBase<CSTAProfile>.EndOperationDelegate onEndCSTAIntrudeCallDelegate;
		/// <summary>
        /// CSTAIntrudeCall operation (CSTAIntrudeCallCompletedDelegate)
        /// </summary>
        private System.Threading.SendOrPostCallback onCSTAIntrudeCallCompletedDelegate;
        /// <summary>
        /// CSTACallBackCallRelated operation (BeginCSTACallBackCallRelatedDelegate)
        /// </summary>
		private System.ServiceModel.ClientBase<CSTAProfile>.BeginOperationDelegate onBeginCSTACallBackCallRelatedDelegate;
		/// <summary>
        /// CSTACallBackCallRelated operation (EndCSTACallBackCallRelatedDelegate)
        /// </summary>
        private System.ServiceModel.ClientBase<CSTAProfile>.EndOperationDelegate onEndCSTACallBackCallRelatedDelegate;
		/// <summary>
        /// CSTACallBackCallRelated operation (CSTACallBackCallRelatedCompletedDelegate)
        /// </summary>
        private System.Threading.SendOrPostCallback onCSTACallBackCallRelatedCompletedDelegate;
        /// <summary>
        /// CSTAGetAutoAnswer operation (BeginCSTAGetAutoAnswerDelegate)
        /// </summary>
		private System.ServiceModel.ClientBase<CSTAProfile>.BeginOperationDelegate onBeginCSTAGetAutoAnswerDelegate;
		/// <summary>
        /// CSTAGetAutoAnswer operation (EndCSTAGetAutoAnswerDelegate)
        /// </summary>
        private System.ServiceModel.ClientBase<CSTAProfile>.EndOperationDelegate onEndCSTAGetAutoAnswerDelegate;
		/// <summary>
        /// CSTAGetAutoAnswer operation (CSTAGetAutoAnswerCompletedDelegate)
        /// </summary>
        private System.Threading.SendOrPostCallback onCSTAGetAutoAnswerCompletedDelegate;
        /// <summary>
        /// CSTASetAutoAnswer operation (BeginCSTASetAutoAnswerDelegate)
        /// </summary>
		private System.ServiceModel.ClientBase<CSTAProfile>.BeginOperationDelegate onBeginCSTASetAutoAnswerDelegate;
		/// <summary>
        /// CSTASetAutoAnswer operation (EndCSTASetAutoAnswerDelegate)
        /// </summary>
        private System.ServiceModel.ClientBase<CSTAProfile>.EndOperationDelegate onEndCSTASetAutoAnswerDelegate;
		/// <summary>
        /// CSTASetAutoAnswer operation (CSTASetAutoAnswerCompletedDelegate)
        /// </summary>
        private System.Threading.SendOrPostCallback onCSTASetAutoAnswerCompletedDelegate;
        /// <summary>
        /// CSTAGetDoNotDisturb operation (BeginCSTAGetDoNotDisturbDelegate)
        /// </summary>
		private System.ServiceModel.ClientBase<CSTAProfile>.BeginOperationDelegate onBeginCSTAGetDoNotDisturbDelegate;
		/// <summary>
        /// CSTAGetDoNotDisturb operation (EndCSTAGetDoNotDisturbDelegate)
        /// </summary>
        private System.ServiceModel.ClientBase<CSTAProfile>.EndOperationDelegate onEndCSTAGetDoNotDisturbDelegate;
		/// <summary>
        /// CSTAGetDoNotDisturb operation (CSTAGetDoNotDisturbCompletedDelegate)
        /// </summary>
        private System.Threading.SendOrPostCallback onCSTAGetDoNotDisturbCompletedDelegate;
        /// <summary>
        /// CSTASetDoNotDisturb operation (BeginCSTASetDoNotDisturbDelegate)
        /// </summary>
		private System.ServiceModel.ClientBase<CSTAProfile>.BeginOperationDelegate onBeginCSTASetDoNotDisturbDelegate;
		/// <summary>
        /// CSTASetDoNotDisturb operation (EndCSTASetDoNotDisturbDelegate)
        /// </summary>
        private System.ServiceModel.ClientBase<CSTAProfile>.EndOperationDelegate onEndCSTASetDoNotDisturbDelegate;
		/// <summary>
        /// CSTASetDoNotDisturb operation (CSTASetDoNotDisturbCompletedDelegate)
        /// </summary>
        private System.Threading.SendOrPostCallback onCSTASetDoNotDisturbCompletedDelegate;
        /// <summary>
        /// CSTAGetMessageWaitingIndicator operation (BeginCSTAGetMessageWaitingIndicatorDelegate)
        /// </summary>
		private System.ServiceModel.ClientBase<CSTAProfile>.BeginOperationDelegate onBeginCSTAGetMessageWaitingIndicatorDelegate;
		/// <summary>
        /// CSTAGetMessageWaitingIndicator operation (EndCSTAGetMessageWaitingIndicatorDelegate)
        /// </summary>
        private System.ServiceModel.ClientBase<CSTAProfile>.EndOperationDelegate onEndCSTAGetMessageWaitingIndicatorDelegate;
		/// <summary>
        /// CSTAGetMessageWaitingIndicator operation (CSTAGetMessageWaitingIndicatorCompletedDelegate)
        /// </summary>
        private System.Threading.SendOrPostCallback onCSTAGetMessageWaitingIndicatorCompletedDelegate;
        /// <summary>
        /// CSTASetMessageWaitingIndicator operation (BeginCSTASetMessageWaitingIndicatorDelegate)
        /// </summary>
		private System.ServiceModel.ClientBase<CSTAProfile>.BeginOperationDelegate onBeginCSTASetMessageWaitingIndicatorDelegate;
		/// <summary>
        /// CSTASetMessageWaitingIndicator operation (EndCSTASetMessageWaitingIndicatorDelegate)
        /// </summary>
        private System.ServiceModel.ClientBase<CSTAProfile>.EndOperationDelegate onEndCSTASetMessageWaitingIndicatorDelegate;
		/// <summary>
        /// CSTASetMessageWaitingIndicator operation (CSTASetMessageWaitingIndicatorCompletedDelegate)
        /// </summary>
        private System.Threading.SendOrPostCallback onCSTASetMessageWaitingIndicatorCompletedDelegate;
        /// <summary>
        /// CSTAGetAgentState operation (BeginCSTAGetAgentStateDelegate)
        /// </summary>
		private System.ServiceModel.ClientBase<CSTAProfile>.BeginOperationDelegate onBeginCSTAGetAgentStateDelegate;
		/// <summary>
        /// CSTAGetAgentState operation (EndCSTAGetAgentStateDelegate)
        /// </summary>
        private System.ServiceModel.ClientBase<CSTAProfile>.EndOperationDelegate onEndCSTAGetAgentStateDelegate;
		/// <summary>
        /// CSTAGetAgentState operation (CSTAGetAgentStateCompletedDelegate)
        /// </summary>
        private System.Threading.SendOrPostCallback onCSTAGetAgentStateCompletedDelegate;
        /// <summary>
        /// CSTASetAgentState operation (BeginCSTASetAgentStateDelegate)
        /// </summary>
		private System.ServiceModel.ClientBase<CSTAProfile>.BeginOperationDelegate onBeginCSTASetAgentStateDelegate;
		/// <summary>
        /// CSTASetAgentState operation (EndCSTASetAgentStateDelegate)
        /// </summary>
        private System.ServiceModel.ClientBase<CSTAProfile>.EndOperationDelegate onEndCSTASetAgentStateDelegate;
		/// <summary>
        /// CSTASetAgentState operation (CSTASetAgentStateCompletedDelegate)
        /// </summary>
        private System.Threading.SendOrPostCallback onCSTASetAgentStateCompletedDelegate;
        /// <summary>
        /// CSTAGetForwarding operation (BeginCSTAGetForwardingDelegate)
        /// </summary>
		private System.ServiceModel.ClientBase<CSTAProfile>.BeginOperationDelegate onBeginCSTAGetForwardingDelegate;
		/// <summary>
        /// CSTAGetForwarding operation (EndCSTAGetForwardingDelegate)
        /// </summary>
        private System.ServiceModel.ClientBase<CSTAProfile>.EndOperationDelegate onEndCSTAGetForwardingDelegate;
		/// <summary>
        /// CSTAGetForwarding operation (CSTAGetForwardingCompletedDelegate)
        /// </summary>
        private System.Threading.SendOrPostCallback onCSTAGetForwardingCompletedDelegate;
        /// <summary>
        /// CSTASetForwarding operation (BeginCSTASetForwardingDelegate)
        /// </summary>
		private System.ServiceModel.ClientBase<CSTAProfile>.BeginOperationDelegate onBeginCSTASetForwardingDelegate;
		/// <summary>
        /// CSTASetForwarding operation (EndCSTASetForwardingDelegate)
        /// </summary>
        private System.ServiceModel.ClientBase<CSTAProfile>.EndOperationDelegate onEndCSTASetForwardingDelegate;
		/// <summary>
        /// CSTASetForwarding operation (CSTASetForwardingCompletedDelegate)
        /// </summary>
        private System.Threading.SendOrPostCallback onCSTASetForwardingCompletedDelegate;
        /// <summary>
        /// CSTASetForwardingForMultipleTypes operation (BeginCSTASetForwardingForMultipleTypesDelegate)
        /// </summary>
		private System.ServiceModel.ClientBase<CSTAProfile>.BeginOperationDelegate onBeginCSTASetForwardingForMultipleTypesDelegate;
		/// <summary>
        /// CSTASetForwardingForMultipleTypes operation (EndCSTASetForwardingForMultipleTypesDelegate)
        /// </summary>
        private System.ServiceModel.ClientBase<CSTAProfile>.EndOperationDelegate onEndCSTASetForwardingForMultipleTypesDelegate;
		/// <summary>
        /// CSTASetForwardingForMultipleTypes operation (CSTASetForwardingForMultipleTypesCompletedDelegate)
        /// </summary>
        private System.Threading.SendOrPostCallback onCSTASetForwardingForMultipleTypesCompletedDelegate;
        /// <summary>
        /// CSTAGetPhysicalDeviceInformation operation (BeginCSTAGetPhysicalDeviceInformationDelegate)
        /// </summary>
		private System.ServiceModel.ClientBase<CSTAProfile>.BeginOperationDelegate onBeginCSTAGetPhysicalDeviceInformationDelegate;
		/// <summary>
        /// CSTAGetPhysicalDeviceInformation operation (EndCSTAGetPhysicalDeviceInformationDelegate)
        /// </summary>
        private System.ServiceModel.ClientBase<CSTAProfile>.EndOperationDelegate onEndCSTAGetPhysicalDeviceInformationDelegate;
		/// <summary>
        /// CSTAGetPhysicalDeviceInformation operation (CSTAGetPhysicalDeviceInformationCompletedDelegate)
        /// </summary>
        private System.Threading.SendOrPostCallback onCSTAGetPhysicalDeviceInformationCompletedDelegate;
        /// <summary>
        /// CSTAAssociateData operation (BeginCSTAAssociateDataDelegate)
        /// </summary>
		private System.ServiceModel.ClientBase<CSTAProfile>.BeginOperationDelegate onBeginCSTAAssociateDataDelegate;
		/// <summary>
        /// CSTAAssociateData operation (EndCSTAAssociateDataDelegate)
        /// </summary>
        private System.ServiceModel.ClientBase<CSTAProfile>.EndOperationDelegate onEndCSTAAssociateDataDelegate;
		/// <summary>
        /// CSTAAssociateData operation (CSTAAssociateDataCompletedDelegate)
        /// </summary>
        private System.Threading.SendOrPostCallback onCSTAAssociateDataCompletedDelegate;
        /// <summary>
        /// Constructor invoked when using default endpoint configuration.
        /// </summary>
        public CSTAProfileClient() 
        {
        }
        /// <summary>
        /// Constructor invoked when endpoint configuration name is specified.
        /// </summary>
        public CSTAProfileClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) 
        {
        }
        /// <summary>
        /// Constructor invoked when endpoint configuration name and remote service address are specified.
        /// </summary>
        public CSTAProfileClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) 
        {
        }
        /// <summary>
        /// Constructor invoked when endpoint configuration name and remote service address are specified.
        /// </summary>
        public CSTAProfileClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) 
        {
        }
        /// <summary>
        /// Constructor invoked when binding and remote service address are specified.
        /// </summary>
        public CSTAProfileClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) 
        {
        }
        /// <summary>
        /// CSTAAnswerCall operation
        /// </summary>
        public event System.EventHandler<CSTAAnswerCallCompletedEventArgs> CSTAAnswerCallCompleted;

        /// <summary>
        /// CSTAClearConnection operation
        /// </summary>
        public event System.EventHandler<CSTAClearConnectionCompletedEventArgs> CSTAClearConnectionCompleted;

        /// <summary>
        /// CSTADirectedPickupCall operation
        /// </summary>
        public event System.EventHandler<CSTADirectedPickupCallCompletedEventArgs> CSTADirectedPickupCallCompleted;

        /// <summary>
        /// CSTADeflectCall operation
        /// </summary>
        public event System.EventHandler<CSTADeflectCallCompletedEventArgs> CSTADeflectCallCompleted;

        /// <summary>
        /// CSTAHoldCall operation
        /// </summary>
        public event System.EventHandler<CSTAHoldCallCompletedEventArgs> CSTAHoldCallCompleted;

        /// <summary>
        /// CSTAMakeCall operation
        /// </summary>
        public event System.EventHandler<CSTAMakeCallCompletedEventArgs> CSTAMakeCallCompleted;

        /// <summary>
        /// CSTARetrieveCall operation
        /// </summary>
        public event System.EventHandler<CSTARetrieveCallCompletedEventArgs> CSTARetrieveCallCompleted;

        /// <summary>
        /// CSTASingleStepTransferCall operation
        /// </summary>
        public event System.EventHandler<CSTASingleStepTransferCallCompletedEventArgs> CSTASingleStepTransferCallCompleted;

        /// <summary>
        /// CSTACamponCall operation
        /// </summary>
        public event System.EventHandler<CSTACamponCallCompletedEventArgs> CSTACamponCallCompleted;

        /// <summary>
        /// CSTAConsultationCall operation
        /// </summary>
        public event System.EventHandler<CSTAConsultationCallCompletedEventArgs> CSTAConsultationCallCompleted;

        /// <summary>
        /// CSTAConferenceCall operation
        /// </summary>
        public event System.EventHandler<CSTAConferenceCallCompletedEventArgs> CSTAConferenceCallCompleted;

        /// <summary>
        /// CSTASplitConferenceCall operation
        /// </summary>
        public event System.EventHandler<CSTASplitConferenceCallCompletedEventArgs> CSTASplitConferenceCallCompleted;
    }
}
