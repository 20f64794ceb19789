/*
 * Client-side WCF proxy members for the CSTA answer-call operation, plus the completion events for
 * other CSTA operations. Each public entry point wraps the caller's AnswerCall in a
 * CSTAAnswerCallRequest and passes it through an explicit CSTAProfile implementation to the
 * channel; responses come back as CSTAAnswerCallResponse and are unwrapped to AnswerCallResponse.
 * Three calling styles are offered: synchronous, Begin/End with IAsyncResult, and event-based
 * through ClientBase.InvokeAsync. The event-based path chains OnBegin, OnEnd and OnCompleted
 * helpers through delegates cached in instance fields.
 */
namespace Elderix.Communicator.WebServices.CSTA {
    public partial class CSTAProfileClient : System.ServiceModel.ClientBase<CSTAProfile>, CSTAProfile {
        /// <summary>
        /// Field-like events with no custom accessors, so each stays null until a handler is added.
        /// </summary>
        public event System.EventHandler<CSTAAlternateCallCompletedEventArgs> CSTAAlternateCallCompleted;

        public event System.EventHandler<CSTATransferCallCompletedEventArgs> CSTATransferCallCompleted;

        public event System.EventHandler<CSTAReconnectCallCompletedEventArgs> CSTAReconnectCallCompleted;

        public event System.EventHandler<CSTADialDigitsCallCompletedEventArgs> CSTADialDigitsCallCompleted;

        public event System.EventHandler<CSTAIntrudeCallCompletedEventArgs> CSTAIntrudeCallCompleted;

        public event System.EventHandler<CSTACallBackCallRelatedCompletedEventArgs> CSTACallBackCallRelatedCompleted;

        public event System.EventHandler<CSTAGetAutoAnswerCompletedEventArgs> CSTAGetAutoAnswerCompleted;

        public event System.EventHandler<CSTASetAutoAnswerCompletedEventArgs> CSTASetAutoAnswerCompleted;

        public event System.EventHandler<CSTAGetDoNotDisturbCompletedEventArgs> CSTAGetDoNotDisturbCompleted;

        public event System.EventHandler<CSTASetDoNotDisturbCompletedEventArgs> CSTASetDoNotDisturbCompleted;

        public event System.EventHandler<CSTAGetMessageWaitingIndicatorCompletedEventArgs> CSTAGetMessageWaitingIndicatorCompleted;

        public event System.EventHandler<CSTASetMessageWaitingIndicatorCompletedEventArgs> CSTASetMessageWaitingIndicatorCompleted;

        public event System.EventHandler<CSTAGetAgentStateCompletedEventArgs> CSTAGetAgentStateCompleted;

        public event System.EventHandler<CSTASetAgentStateCompletedEventArgs> CSTASetAgentStateCompleted;

        public event System.EventHandler<CSTAGetForwardingCompletedEventArgs> CSTAGetForwardingCompleted;

        public event System.EventHandler<CSTASetForwardingCompletedEventArgs> CSTASetForwardingCompleted;

        public event System.EventHandler<CSTASetForwardingForMultipleTypesCompletedEventArgs> CSTASetForwardingForMultipleTypesCompleted;

        public event System.EventHandler<CSTAGetPhysicalDeviceInformationCompletedEventArgs> CSTAGetPhysicalDeviceInformationCompleted;

        public event System.EventHandler<CSTAAssociateDataCompletedEventArgs> CSTAAssociateDataCompleted;
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        CSTAAnswerCallResponse CSTAProfile.CSTAAnswerCall(CSTAAnswerCallRequest request) {
            return base.Channel.CSTAAnswerCall(request);
        }
        
        public AnswerCallResponse CSTAAnswerCall(AnswerCall AnswerCall) {
            CSTAAnswerCallRequest inValue = new CSTAAnswerCallRequest();
            inValue.AnswerCall = AnswerCall;
            // The cast is required to reach the explicit implementation, because the request-typed
            // overload is not a public member of this class.
            CSTAAnswerCallResponse retVal = ((CSTAProfile)(this)).CSTAAnswerCall(inValue);
            return retVal.AnswerCallResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult CSTAProfile.BeginCSTAAnswerCall(CSTAAnswerCallRequest request, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginCSTAAnswerCall(request, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginCSTAAnswerCall(AnswerCall AnswerCall, System.AsyncCallback callback, object asyncState) {
            CSTAAnswerCallRequest inValue = new CSTAAnswerCallRequest();
            inValue.AnswerCall = AnswerCall;
            // EndCSTAAnswerCall must later be called with the IAsyncResult returned here to get
            // the response.
            return ((CSTAProfile)(this)).BeginCSTAAnswerCall(inValue, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        CSTAAnswerCallResponse CSTAProfile.EndCSTAAnswerCall(System.IAsyncResult result) {
            return base.Channel.EndCSTAAnswerCall(result);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public AnswerCallResponse EndCSTAAnswerCall(System.IAsyncResult result) {
            // Goes through the explicit End, which passes the IAsyncResult to the channel, then
            // takes the payload out of the response wrapper.
            CSTAAnswerCallResponse retVal = ((CSTAProfile)(this)).EndCSTAAnswerCall(result);
            return retVal.AnswerCallResponse;
        }
        
        private System.IAsyncResult OnBeginCSTAAnswerCall(object[] inValues, System.AsyncCallback callback, object asyncState) {
            // inValues always comes from CSTAAnswerCallAsync, which builds a one-element array
            // holding the AnswerCall, so index 0 is the only argument.
            AnswerCall AnswerCall = ((AnswerCall)(inValues[0]));
            return this.BeginCSTAAnswerCall(AnswerCall, callback, asyncState);
        }
        
        private object[] OnEndCSTAAnswerCall(System.IAsyncResult result) {
            AnswerCallResponse retVal = this.EndCSTAAnswerCall(result);
            // The single-element array becomes e.Results in OnCSTAAnswerCallCompleted, so the
            // response sits at index 0.
            return new object[] {
                    retVal};
        }
        
        private void OnCSTAAnswerCallCompleted(object state) {
            // With no subscriber the result is dropped, and any error in e.Error is not surfaced.
            if ((this.CSTAAnswerCallCompleted != null)) {
                // InvokeAsync supplies its completion arguments as the callback state, so this
                // cast matches what it passes.
                System.ServiceModel.ClientBase<CSTAProfile>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<CSTAProfile>.InvokeAsyncCompletedEventArgs)(state));
                this.CSTAAnswerCallCompleted(this, new CSTAAnswerCallCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void CSTAAnswerCallAsync(AnswerCall AnswerCall) {
            // Passes null userState, so handlers cannot tell concurrent calls apart by state.
            this.CSTAAnswerCallAsync(AnswerCall, null);
        }
        
        public void CSTAAnswerCallAsync(AnswerCall AnswerCall, object userState) {
            // Each of the three delegates is created on first use and reused by later calls on
            // this instance.
            if ((this.onBeginCSTAAnswerCallDelegate == null)) {
                this.onBeginCSTAAnswerCallDelegate = new BeginOperationDelegate(this.OnBeginCSTAAnswerCall);
            }
            if ((this.onEndCSTAAnswerCallDelegate == null)) {
                this.onEndCSTAAnswerCallDelegate = new EndOperationDelegate(this.OnEndCSTAAnswerCall);
            }
            if ((this.onCSTAAnswerCallCompletedDelegate == null)) {
                this.onCSTAAnswerCallCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnCSTAAnswerCallCompleted);
            }
            // Begin and End run the operation, and the completion callback then raises
            // CSTAAnswerCallCompleted with the results, error, cancellation flag and userState.
            base.InvokeAsync(this.onBeginCSTAAnswerCallDelegate, new object[] {
                        AnswerCall}, this.onEndCSTAAnswerCallDelegate, this.onCSTAAnswerCallCompletedDelegate, userState);
        }
    }
}
