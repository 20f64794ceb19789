/*
 * Exposes the AssociateData operation of the CSTA service client in three styles: a blocking call,
 * a Begin/End pair, and an event-based Async call that reports through CSTAAssociateDataCompleted.
 * Each public form wraps the AssociateData argument in a CSTAAssociateDataRequest message and
 * sends it through the channel via the explicit CSTAProfile members. It hands back only the
 * AssociateDataResponse from the reply message.
 */
namespace Elderix.Communicator.WebServices.CSTA {
    
    public partial class CSTAProfileClient {
        
        /// <summary>
        /// This is an explicit interface member, so callers reach the raw message form only through
        /// a CSTAProfile reference. It forwards straight to the channel.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        CSTAAssociateDataResponse CSTAProfile.CSTAAssociateData(CSTAAssociateDataRequest request) {
            return base.Channel.CSTAAssociateData(request);
        }
        
        /// <summary>
        /// Blocks until the service replies; a failure of the channel call surfaces here as an
        /// exception.
        /// </summary>
        public AssociateDataResponse CSTAAssociateData(AssociateData AssociateData) {
            CSTAAssociateDataRequest inValue = new CSTAAssociateDataRequest();
            inValue.AssociateData = AssociateData;
            CSTAAssociateDataResponse retVal = ((CSTAProfile)(this)).CSTAAssociateData(inValue);
            return retVal.AssociateDataResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult CSTAProfile.BeginCSTAAssociateData(CSTAAssociateDataRequest request, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginCSTAAssociateData(request, callback, asyncState);
        }
        
        /// <summary>
        /// Starts the call without blocking. The callback and asyncState pass through to the
        /// channel, and the IAsyncResult must then be given to EndCSTAAssociateData.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginCSTAAssociateData(AssociateData AssociateData, System.AsyncCallback callback, object asyncState) {
            CSTAAssociateDataRequest inValue = new CSTAAssociateDataRequest();
            inValue.AssociateData = AssociateData;
            return ((CSTAProfile)(this)).BeginCSTAAssociateData(inValue, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        CSTAAssociateDataResponse CSTAProfile.EndCSTAAssociateData(System.IAsyncResult result) {
            return base.Channel.EndCSTAAssociateData(result);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public AssociateDataResponse EndCSTAAssociateData(System.IAsyncResult result) {
            CSTAAssociateDataResponse retVal = ((CSTAProfile)(this)).EndCSTAAssociateData(result);
            return retVal.AssociateDataResponse;
        }
        
        /// <summary>
        /// InvokeAsync calls this with the argument array built in CSTAAssociateDataAsync, whose
        /// only element is the AssociateData.
        /// </summary>
        private System.IAsyncResult OnBeginCSTAAssociateData(object[] inValues, System.AsyncCallback callback, object asyncState) {
            AssociateData AssociateData = ((AssociateData)(inValues[0]));
            return this.BeginCSTAAssociateData(AssociateData, callback, asyncState);
        }
        
        /// <summary>
        /// The one-element array becomes e.Results, which CSTAAssociateDataCompletedEventArgs
        /// reads.
        /// </summary>
        private object[] OnEndCSTAAssociateData(System.IAsyncResult result) {
            AssociateDataResponse retVal = this.EndCSTAAssociateData(result);
            return new object[] {
                    retVal};
        }
        
        /// <summary>
        /// Runs through the SendOrPostCallback passed to InvokeAsync; with no subscribers, the
        /// result is dropped.
        /// </summary>
        private void OnCSTAAssociateDataCompleted(object state) {
            if ((this.CSTAAssociateDataCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.CSTAAssociateDataCompleted(this, new CSTAAssociateDataCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <summary>
        /// No user state is passed, so overlapping calls cannot be told apart in the completed
        /// event.
        /// </summary>
        public void CSTAAssociateDataAsync(AssociateData AssociateData) {
            this.CSTAAssociateDataAsync(AssociateData, null);
        }
        
        public void CSTAAssociateDataAsync(AssociateData AssociateData, object userState) {
            // The three delegates are created on first use and reused by later calls.
            if ((this.onBeginCSTAAssociateDataDelegate == null)) {
                this.onBeginCSTAAssociateDataDelegate = new BeginOperationDelegate(this.OnBeginCSTAAssociateData);
            }
            if ((this.onEndCSTAAssociateDataDelegate == null)) {
                this.onEndCSTAAssociateDataDelegate = new EndOperationDelegate(this.OnEndCSTAAssociateData);
            }
            if ((this.onCSTAAssociateDataCompletedDelegate == null)) {
                this.onCSTAAssociateDataCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnCSTAAssociateDataCompleted);
            }
            // InvokeAsync runs begin, end and completion in that order, and passes userState on to
            // the completed event.
            base.InvokeAsync(this.onBeginCSTAAssociateDataDelegate, new object[] {
                        AssociateData}, this.onEndCSTAAssociateDataDelegate, this.onCSTAAssociateDataCompletedDelegate, userState);
        }
    }
}
