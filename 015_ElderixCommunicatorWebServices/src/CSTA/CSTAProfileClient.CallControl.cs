namespace Elderix.Communicator.WebServices.CSTA {
    using System;
    
    public partial class CSTAProfileClient : System.ServiceModel.ClientBase<CSTAProfile>, CSTAProfile {
        
        /// <summary>
        /// Every operation here has the same shape. An explicit CSTAProfile member sends the
        /// request message contract over the channel. Public sync, Begin/End and event-based Async
        /// overloads wrap the bare body in that contract and unwrap the single response member.
        /// Renaming a contract member means updating every wrapper that sets or reads it.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        CSTAClearConnectionResponse CSTAProfile.CSTAClearConnection(CSTAClearConnectionRequest request) {
            // ClientBase creates the channel on first access to Channel, which also opens the
            // client if it is not yet open.
            return base.Channel.CSTAClearConnection(request);
        }
        
        /// <remarks>
        /// CodeGen: Generating message contract since the wrapper name (CSTAClearConnection) of message CSTAClearConnectionRequest 
        /// does not match the default value ClearConnection
        /// </remarks>
        public ClearConnectionResponse CSTAClearConnection(ClearConnection ClearConnection) {
            CSTAClearConnectionRequest inValue = new CSTAClearConnectionRequest();
            inValue.ClearConnection = ClearConnection;
            // Faults and communication errors from the channel propagate unchanged to the caller
            // of this synchronous overload.
            CSTAClearConnectionResponse retVal = ((CSTAProfile)(this)).CSTAClearConnection(inValue);
            return retVal.ClearConnectionResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult CSTAProfile.BeginCSTAClearConnection(CSTAClearConnectionRequest request, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginCSTAClearConnection(request, callback, asyncState);
        }
        
        /// <summary>
        /// callback and asyncState pass through untouched, so the callback receives the caller's
        /// own state object.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginCSTAClearConnection(ClearConnection ClearConnection, System.AsyncCallback callback, object asyncState) {
            CSTAClearConnectionRequest inValue = new CSTAClearConnectionRequest();
            inValue.ClearConnection = ClearConnection;
            return ((CSTAProfile)(this)).BeginCSTAClearConnection(inValue, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        CSTAClearConnectionResponse CSTAProfile.EndCSTAClearConnection(System.IAsyncResult result) {
            return base.Channel.EndCSTAClearConnection(result);
        }
        
        /// <summary>
        /// result must be the IAsyncResult returned by the matching BeginCSTAClearConnection on
        /// this client.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public ClearConnectionResponse EndCSTAClearConnection(System.IAsyncResult result) {
            CSTAClearConnectionResponse retVal = ((CSTAProfile)(this)).EndCSTAClearConnection(result);
            return retVal.ClearConnectionResponse;
        }
        
        /// <summary>
        /// The cast must agree with the element placed in the array by CSTAClearConnectionAsync;
        /// any other type there fails with InvalidCastException.
        /// </summary>
        private System.IAsyncResult OnBeginCSTAClearConnection(object[] inValues, System.AsyncCallback callback, object asyncState) {
            ClearConnection ClearConnection = ((ClearConnection)(inValues[0]));
            return this.BeginCSTAClearConnection(ClearConnection, callback, asyncState);
        }
        
        /// <summary>
        /// The response goes into index 0 of a one-element array, and InvokeAsync hands that array
        /// to the completed event args as e.Results.
        /// </summary>
        private object[] OnEndCSTAClearConnection(System.IAsyncResult result) {
            ClearConnectionResponse retVal = this.EndCSTAClearConnection(result);
            return new object[] {
                    retVal};
        }
        
        /// <summary>
        /// Invoked through the SendOrPostCallback handed to InvokeAsync, so it runs on the
        /// synchronization context captured when the call started, such as a UI thread. Without a
        /// subscriber the outcome, including e.Error, is discarded.
        /// </summary>
        private void OnCSTAClearConnectionCompleted(object state) {
            if ((this.CSTAClearConnectionCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.CSTAClearConnectionCompleted(this, new CSTAClearConnectionCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <remarks>
        /// CodeGen: Generating message contract since the wrapper name (CSTAClearConnection) of message CSTAClearConnectionRequest 
        /// does not match the default value ClearConnection
        /// </remarks>
        public void CSTAClearConnectionAsync(ClearConnection ClearConnection) {
            // Passes a null userState, so completions from several concurrent calls of this form
            // cannot be told apart by e.UserState.
            this.CSTAClearConnectionAsync(ClearConnection, null);
        }
        
        public void CSTAClearConnectionAsync(ClearConnection ClearConnection, object userState) {
            // Each delegate is built once per client instance and reused by every later async call
            // on it.
            if ((this.onBeginCSTAClearConnectionDelegate == null)) {
                this.onBeginCSTAClearConnectionDelegate = new BeginOperationDelegate(this.OnBeginCSTAClearConnection);
            }
            if ((this.onEndCSTAClearConnectionDelegate == null)) {
                this.onEndCSTAClearConnectionDelegate = new EndOperationDelegate(this.OnEndCSTAClearConnection);
            }
            if ((this.onCSTAClearConnectionCompletedDelegate == null)) {
                this.onCSTAClearConnectionCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnCSTAClearConnectionCompleted);
            }
            // The object array must list arguments in the order OnBeginCSTAClearConnection reads
            // them: one element, at index 0. userState travels separately and comes back as
            // e.UserState.
            base.InvokeAsync(this.onBeginCSTAClearConnectionDelegate, new object[] {
                        ClearConnection}, this.onEndCSTAClearConnectionDelegate, this.onCSTAClearConnectionCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        CSTADirectedPickupCallResponse CSTAProfile.CSTADirectedPickupCall(CSTADirectedPickupCallRequest request) {
            return base.Channel.CSTADirectedPickupCall(request);
        }
        
        /// <remarks>
        /// CodeGen: Generating message contract since the wrapper name (CSTADirectedPickupCall) of message CSTADirectedPickupCallRequest 
        /// does not match the default value DirectedPickupCall
        /// </remarks>
        public DirectedPickupCallResponse CSTADirectedPickupCall(DirectedPickupCall DirectedPickupCall) {
            CSTADirectedPickupCallRequest inValue = new CSTADirectedPickupCallRequest();
            inValue.DirectedPickupCall = DirectedPickupCall;
            // Only the explicit member accepts the request contract, so the call has to go through
            // the interface cast.
            CSTADirectedPickupCallResponse retVal = ((CSTAProfile)(this)).CSTADirectedPickupCall(inValue);
            return retVal.DirectedPickupCallResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult CSTAProfile.BeginCSTADirectedPickupCall(CSTADirectedPickupCallRequest request, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginCSTADirectedPickupCall(request, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginCSTADirectedPickupCall(DirectedPickupCall DirectedPickupCall, System.AsyncCallback callback, object asyncState) {
            CSTADirectedPickupCallRequest inValue = new CSTADirectedPickupCallRequest();
            inValue.DirectedPickupCall = DirectedPickupCall;
            return ((CSTAProfile)(this)).BeginCSTADirectedPickupCall(inValue, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        CSTADirectedPickupCallResponse CSTAProfile.EndCSTADirectedPickupCall(System.IAsyncResult result) {
            return base.Channel.EndCSTADirectedPickupCall(result);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public DirectedPickupCallResponse EndCSTADirectedPickupCall(System.IAsyncResult result) {
            CSTADirectedPickupCallResponse retVal = ((CSTAProfile)(this)).EndCSTADirectedPickupCall(result);
            return retVal.DirectedPickupCallResponse;
        }
        
        private System.IAsyncResult OnBeginCSTADirectedPickupCall(object[] inValues, System.AsyncCallback callback, object asyncState) {
            // Index 0 holds the DirectedPickupCall placed there by CSTADirectedPickupCallAsync;
            // both sides must stay in step if parameters are added.
            DirectedPickupCall DirectedPickupCall = ((DirectedPickupCall)(inValues[0]));
            return this.BeginCSTADirectedPickupCall(DirectedPickupCall, callback, asyncState);
        }
        
        private object[] OnEndCSTADirectedPickupCall(System.IAsyncResult result) {
            // Calling End here is what surfaces a fault from the service; InvokeAsync catches it
            // and routes it to e.Error.
            DirectedPickupCallResponse retVal = this.EndCSTADirectedPickupCall(result);
            return new object[] {
                    retVal};
        }
        
        private void OnCSTADirectedPickupCallCompleted(object state) {
            // Handlers are raised only if attached when the completion is posted; attaching one
            // later misses this reply.
            if ((this.CSTADirectedPickupCallCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.CSTADirectedPickupCallCompleted(this, new CSTADirectedPickupCallCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <remarks>
        /// CodeGen: Generating message contract since the wrapper name (CSTADirectedPickupCall) of message CSTADirectedPickupCallRequest 
        /// does not match the default value DirectedPickupCall
        /// </remarks>
        public void CSTADirectedPickupCallAsync(DirectedPickupCall DirectedPickupCall) {
            this.CSTADirectedPickupCallAsync(DirectedPickupCall, null);
        }
        
        public void CSTADirectedPickupCallAsync(DirectedPickupCall DirectedPickupCall, object userState) {
            if ((this.onBeginCSTADirectedPickupCallDelegate == null)) {
                this.onBeginCSTADirectedPickupCallDelegate = new BeginOperationDelegate(this.OnBeginCSTADirectedPickupCall);
            }
            if ((this.onEndCSTADirectedPickupCallDelegate == null)) {
                this.onEndCSTADirectedPickupCallDelegate = new EndOperationDelegate(this.OnEndCSTADirectedPickupCall);
            }
            if ((this.onCSTADirectedPickupCallCompletedDelegate == null)) {
                this.onCSTADirectedPickupCallCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnCSTADirectedPickupCallCompleted);
            }
            // Exactly one argument is packed, matching the single read at index 0 in
            // OnBeginCSTADirectedPickupCall.
            base.InvokeAsync(this.onBeginCSTADirectedPickupCallDelegate, new object[] {
                        DirectedPickupCall}, this.onEndCSTADirectedPickupCallDelegate, this.onCSTADirectedPickupCallCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        CSTADeflectCallResponse CSTAProfile.CSTADeflectCall(CSTADeflectCallRequest request) {
            return base.Channel.CSTADeflectCall(request);
        }
        
        /// <remarks>
        /// CodeGen: Generating message contract since the wrapper name (CSTADeflectCall) of message CSTADeflectCallRequest 
        /// does not match the default value DeflectCall
        /// </remarks>
        public DeflectCallResponse CSTADeflectCall(DeflectCall DeflectCall) {
            CSTADeflectCallRequest inValue = new CSTADeflectCallRequest();
            inValue.DeflectCall = DeflectCall;
            // The reply is unwrapped to its DeflectCallResponse member; the request wrapper is not
            // kept after the call.
            CSTADeflectCallResponse retVal = ((CSTAProfile)(this)).CSTADeflectCall(inValue);
            return retVal.DeflectCallResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult CSTAProfile.BeginCSTADeflectCall(CSTADeflectCallRequest request, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginCSTADeflectCall(request, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginCSTADeflectCall(DeflectCall DeflectCall, System.AsyncCallback callback, object asyncState) {
            CSTADeflectCallRequest inValue = new CSTADeflectCallRequest();
            inValue.DeflectCall = DeflectCall;
            return ((CSTAProfile)(this)).BeginCSTADeflectCall(inValue, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        CSTADeflectCallResponse CSTAProfile.EndCSTADeflectCall(System.IAsyncResult result) {
            return base.Channel.EndCSTADeflectCall(result);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public DeflectCallResponse EndCSTADeflectCall(System.IAsyncResult result) {
            CSTADeflectCallResponse retVal = ((CSTAProfile)(this)).EndCSTADeflectCall(result);
            return retVal.DeflectCallResponse;
        }
        
        private System.IAsyncResult OnBeginCSTADeflectCall(object[] inValues, System.AsyncCallback callback, object asyncState) {
            // The array comes from CSTADeflectCallAsync; its length and element order are fixed by
            // that method.
            DeflectCall DeflectCall = ((DeflectCall)(inValues[0]));
            return this.BeginCSTADeflectCall(DeflectCall, callback, asyncState);
        }
        
        private object[] OnEndCSTADeflectCall(System.IAsyncResult result) {
            DeflectCallResponse retVal = this.EndCSTADeflectCall(result);
            return new object[] {
                    retVal};
        }
        
        private void OnCSTADeflectCallCompleted(object state) {
            // e carries Results, Error, Cancelled and UserState, which are copied field for field
            // into the typed event args.
            if ((this.CSTADeflectCallCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.CSTADeflectCallCompleted(this, new CSTADeflectCallCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <remarks>
        /// CodeGen: Generating message contract since the wrapper name (CSTADeflectCall) of message CSTADeflectCallRequest 
        /// does not match the default value DeflectCall
        /// </remarks>
        public void CSTADeflectCallAsync(DeflectCall DeflectCall) {
            this.CSTADeflectCallAsync(DeflectCall, null);
        }
        
        public void CSTADeflectCallAsync(DeflectCall DeflectCall, object userState) {
            if ((this.onBeginCSTADeflectCallDelegate == null)) {
                this.onBeginCSTADeflectCallDelegate = new BeginOperationDelegate(this.OnBeginCSTADeflectCall);
            }
            if ((this.onEndCSTADeflectCallDelegate == null)) {
                this.onEndCSTADeflectCallDelegate = new EndOperationDelegate(this.OnEndCSTADeflectCall);
            }
            if ((this.onCSTADeflectCallCompletedDelegate == null)) {
                this.onCSTADeflectCallCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnCSTADeflectCallCompleted);
            }
            // Delegates cached above are reused here; userState is passed through unchanged to the
            // completed event.
            base.InvokeAsync(this.onBeginCSTADeflectCallDelegate, new object[] {
                        DeflectCall}, this.onEndCSTADeflectCallDelegate, this.onCSTADeflectCallCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        CSTAHoldCallResponse CSTAProfile.CSTAHoldCall(CSTAHoldCallRequest request) {
            return base.Channel.CSTAHoldCall(request);
        }
        
        /// <remarks>
        /// CodeGen: Generating message contract since the wrapper name (CSTAHoldCall) of message CSTAHoldCallRequest 
        /// does not match the default value HoldCall
        /// </remarks>
        public HoldCallResponse CSTAHoldCall(HoldCall HoldCall) {
            CSTAHoldCallRequest inValue = new CSTAHoldCallRequest();
            inValue.HoldCall = HoldCall;
            // Synchronous form: blocks until the channel returns the reply or throws.
            CSTAHoldCallResponse retVal = ((CSTAProfile)(this)).CSTAHoldCall(inValue);
            return retVal.HoldCallResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult CSTAProfile.BeginCSTAHoldCall(CSTAHoldCallRequest request, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginCSTAHoldCall(request, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginCSTAHoldCall(HoldCall HoldCall, System.AsyncCallback callback, object asyncState) {
            // The request contract is built fresh for every call, so concurrent Begin calls do not
            // share a wrapper.
            CSTAHoldCallRequest inValue = new CSTAHoldCallRequest();
            inValue.HoldCall = HoldCall;
            return ((CSTAProfile)(this)).BeginCSTAHoldCall(inValue, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        CSTAHoldCallResponse CSTAProfile.EndCSTAHoldCall(System.IAsyncResult result) {
            return base.Channel.EndCSTAHoldCall(result);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public HoldCallResponse EndCSTAHoldCall(System.IAsyncResult result) {
            CSTAHoldCallResponse retVal = ((CSTAProfile)(this)).EndCSTAHoldCall(result);
            return retVal.HoldCallResponse;
        }
        
        private System.IAsyncResult OnBeginCSTAHoldCall(object[] inValues, System.AsyncCallback callback, object asyncState) {
            // Reads index 0, the HoldCall supplied to CSTAHoldCallAsync.
            HoldCall HoldCall = ((HoldCall)(inValues[0]));
            return this.BeginCSTAHoldCall(HoldCall, callback, asyncState);
        }
        
        private object[] OnEndCSTAHoldCall(System.IAsyncResult result) {
            // The HoldCallResponse sits alone at index 0 of the returned array.
            HoldCallResponse retVal = this.EndCSTAHoldCall(result);
            return new object[] {
                    retVal};
        }
        
        private void OnCSTAHoldCallCompleted(object state) {
            // The event is tested for null first because raising an event with no subscribers
            // would throw a NullReferenceException.
            if ((this.CSTAHoldCallCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.CSTAHoldCallCompleted(this, new CSTAHoldCallCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <remarks>
        /// CodeGen: Generating message contract since the wrapper name (CSTAHoldCall) of message CSTAHoldCallRequest 
        /// does not match the default value HoldCall
        /// </remarks>
        public void CSTAHoldCallAsync(HoldCall HoldCall) {
            this.CSTAHoldCallAsync(HoldCall, null);
        }
        
        public void CSTAHoldCallAsync(HoldCall HoldCall, object userState) {
            if ((this.onBeginCSTAHoldCallDelegate == null)) {
                this.onBeginCSTAHoldCallDelegate = new BeginOperationDelegate(this.OnBeginCSTAHoldCall);
            }
            if ((this.onEndCSTAHoldCallDelegate == null)) {
                this.onEndCSTAHoldCallDelegate = new EndOperationDelegate(this.OnEndCSTAHoldCall);
            }
            if ((this.onCSTAHoldCallCompletedDelegate == null)) {
                this.onCSTAHoldCallCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnCSTAHoldCallCompleted);
            }
            // One-element argument array; its order must match OnBeginCSTAHoldCall.
            base.InvokeAsync(this.onBeginCSTAHoldCallDelegate, new object[] {
                        HoldCall}, this.onEndCSTAHoldCallDelegate, this.onCSTAHoldCallCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        CSTAMakeCallResponse CSTAProfile.CSTAMakeCall(CSTAMakeCallRequest request) {
            return base.Channel.CSTAMakeCall(request);
        }
        
        /// <remarks>
        /// CodeGen: Generating message contract since the wrapper name (CSTAMakeCall) of message CSTAMakeCallRequest 
        /// does not match the default value MakeCall
        /// </remarks>
        public MakeCallResponse CSTAMakeCall(MakeCall MakeCall) {
            CSTAMakeCallRequest inValue = new CSTAMakeCallRequest();
            inValue.MakeCall = MakeCall;
            // Goes through the interface cast because the explicit member is the only one taking
            // the request wrapper.
            CSTAMakeCallResponse retVal = ((CSTAProfile)(this)).CSTAMakeCall(inValue);
            return retVal.MakeCallResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult CSTAProfile.BeginCSTAMakeCall(CSTAMakeCallRequest request, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginCSTAMakeCall(request, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginCSTAMakeCall(MakeCall MakeCall, System.AsyncCallback callback, object asyncState) {
            CSTAMakeCallRequest inValue = new CSTAMakeCallRequest();
            inValue.MakeCall = MakeCall;
            return ((CSTAProfile)(this)).BeginCSTAMakeCall(inValue, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        CSTAMakeCallResponse CSTAProfile.EndCSTAMakeCall(System.IAsyncResult result) {
            return base.Channel.EndCSTAMakeCall(result);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public MakeCallResponse EndCSTAMakeCall(System.IAsyncResult result) {
            CSTAMakeCallResponse retVal = ((CSTAProfile)(this)).EndCSTAMakeCall(result);
            return retVal.MakeCallResponse;
        }
        
        private System.IAsyncResult OnBeginCSTAMakeCall(object[] inValues, System.AsyncCallback callback, object asyncState) {
            // The cast assumes the element stored by CSTAMakeCallAsync; the two must change
            // together.
            MakeCall MakeCall = ((MakeCall)(inValues[0]));
            return this.BeginCSTAMakeCall(MakeCall, callback, asyncState);
        }
        
        private object[] OnEndCSTAMakeCall(System.IAsyncResult result) {
            // End is called from the InvokeAsync completion path, not by the caller; its result is
            // packed at index 0.
            MakeCallResponse retVal = this.EndCSTAMakeCall(result);
            return new object[] {
                    retVal};
        }
        
        private void OnCSTAMakeCallCompleted(object state) {
            if ((this.CSTAMakeCallCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                // Raised on the captured synchronization context; with no handler attached the
                // MakeCall result is lost.
                this.CSTAMakeCallCompleted(this, new CSTAMakeCallCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <remarks>
        /// CodeGen: Generating message contract since the wrapper name (CSTAMakeCall) of message CSTAMakeCallRequest 
        /// does not match the default value MakeCall
        /// </remarks>
        public void CSTAMakeCallAsync(MakeCall MakeCall) {
            this.CSTAMakeCallAsync(MakeCall, null);
        }
        
        public void CSTAMakeCallAsync(MakeCall MakeCall, object userState) {
            if ((this.onBeginCSTAMakeCallDelegate == null)) {
                this.onBeginCSTAMakeCallDelegate = new BeginOperationDelegate(this.OnBeginCSTAMakeCall);
            }
            if ((this.onEndCSTAMakeCallDelegate == null)) {
                this.onEndCSTAMakeCallDelegate = new EndOperationDelegate(this.OnEndCSTAMakeCall);
            }
            if ((this.onCSTAMakeCallCompletedDelegate == null)) {
                this.onCSTAMakeCallCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnCSTAMakeCallCompleted);
            }
            // The argument array and the three cached delegates are all that InvokeAsync needs to
            // run Begin, End and the completion in order.
            base.InvokeAsync(this.onBeginCSTAMakeCallDelegate, new object[] {
                        MakeCall}, this.onEndCSTAMakeCallDelegate, this.onCSTAMakeCallCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        CSTARetrieveCallResponse CSTAProfile.CSTARetrieveCall(CSTARetrieveCallRequest request) {
            return base.Channel.CSTARetrieveCall(request);
        }
        
        /// <remarks>
        /// CodeGen: Generating message contract since the wrapper name (CSTARetrieveCall) of message CSTARetrieveCallRequest 
        /// does not match the default value RetrieveCall
        /// </remarks>
        public RetrieveCallResponse CSTARetrieveCall(RetrieveCall RetrieveCall) {
            CSTARetrieveCallRequest inValue = new CSTARetrieveCallRequest();
            inValue.RetrieveCall = RetrieveCall;
            // Unwraps RetrieveCallResponse from the message contract; faults propagate as
            // exceptions.
            CSTARetrieveCallResponse retVal = ((CSTAProfile)(this)).CSTARetrieveCall(inValue);
            return retVal.RetrieveCallResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult CSTAProfile.BeginCSTARetrieveCall(CSTARetrieveCallRequest request, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginCSTARetrieveCall(request, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginCSTARetrieveCall(RetrieveCall RetrieveCall, System.AsyncCallback callback, object asyncState) {
            CSTARetrieveCallRequest inValue = new CSTARetrieveCallRequest();
            inValue.RetrieveCall = RetrieveCall;
            return ((CSTAProfile)(this)).BeginCSTARetrieveCall(inValue, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        CSTARetrieveCallResponse CSTAProfile.EndCSTARetrieveCall(System.IAsyncResult result) {
            return base.Channel.EndCSTARetrieveCall(result);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public RetrieveCallResponse EndCSTARetrieveCall(System.IAsyncResult result) {
            CSTARetrieveCallResponse retVal = ((CSTAProfile)(this)).EndCSTARetrieveCall(result);
            return retVal.RetrieveCallResponse;
        }
        
        private System.IAsyncResult OnBeginCSTARetrieveCall(object[] inValues, System.AsyncCallback callback, object asyncState) {
            // Index 0 is the RetrieveCall from CSTARetrieveCallAsync.
            RetrieveCall RetrieveCall = ((RetrieveCall)(inValues[0]));
            return this.BeginCSTARetrieveCall(RetrieveCall, callback, asyncState);
        }
        
        private object[] OnEndCSTARetrieveCall(System.IAsyncResult result) {
            // Wraps the single response at index 0 for e.Results.
            RetrieveCallResponse retVal = this.EndCSTARetrieveCall(result);
            return new object[] {
                    retVal};
        }
        
        private void OnCSTARetrieveCallCompleted(object state) {
            if ((this.CSTARetrieveCallCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                // No subscriber means no notification and no error report for this call.
                this.CSTARetrieveCallCompleted(this, new CSTARetrieveCallCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <remarks>
        /// CodeGen: Generating message contract since the wrapper name (CSTARetrieveCall) of message CSTARetrieveCallRequest 
        /// does not match the default value RetrieveCall
        /// </remarks>
        public void CSTARetrieveCallAsync(RetrieveCall RetrieveCall) {
            this.CSTARetrieveCallAsync(RetrieveCall, null);
        }
        
        public void CSTARetrieveCallAsync(RetrieveCall RetrieveCall, object userState) {
            if ((this.onBeginCSTARetrieveCallDelegate == null)) {
                this.onBeginCSTARetrieveCallDelegate = new BeginOperationDelegate(this.OnBeginCSTARetrieveCall);
            }
            if ((this.onEndCSTARetrieveCallDelegate == null)) {
                this.onEndCSTARetrieveCallDelegate = new EndOperationDelegate(this.OnEndCSTARetrieveCall);
            }
            if ((this.onCSTARetrieveCallCompletedDelegate == null)) {
                this.onCSTARetrieveCallCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnCSTARetrieveCallCompleted);
            }
            // Argument order here must match the index read in OnBeginCSTARetrieveCall.
            base.InvokeAsync(this.onBeginCSTARetrieveCallDelegate, new object[] {
                        RetrieveCall}, this.onEndCSTARetrieveCallDelegate, this.onCSTARetrieveCallCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        CSTASingleStepTransferCallResponse CSTAProfile.CSTASingleStepTransferCall(CSTASingleStepTransferCallRequest request) {
            return base.Channel.CSTASingleStepTransferCall(request);
        }
        
        /// <remarks>
        /// CodeGen: Generating message contract since the wrapper name (CSTASingleStepTransferCall) of message CSTASingleStepTransferCallRequest 
        /// does not match the default value SingleStepTransferCall
        /// </remarks>
        public SingleStepTransferCallResponse CSTASingleStepTransferCall(SingleStepTransferCall SingleStepTransferCall) {
            CSTASingleStepTransferCallRequest inValue = new CSTASingleStepTransferCallRequest();
            inValue.SingleStepTransferCall = SingleStepTransferCall;
            // The cast selects the explicit member that takes CSTASingleStepTransferCallRequest;
            // the public overload only accepts the bare body.
            CSTASingleStepTransferCallResponse retVal = ((CSTAProfile)(this)).CSTASingleStepTransferCall(inValue);
            return retVal.SingleStepTransferCallResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult CSTAProfile.BeginCSTASingleStepTransferCall(CSTASingleStepTransferCallRequest request, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginCSTASingleStepTransferCall(request, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginCSTASingleStepTransferCall(SingleStepTransferCall SingleStepTransferCall, System.AsyncCallback callback, object asyncState) {
            CSTASingleStepTransferCallRequest inValue = new CSTASingleStepTransferCallRequest();
            inValue.SingleStepTransferCall = SingleStepTransferCall;
            return ((CSTAProfile)(this)).BeginCSTASingleStepTransferCall(inValue, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        CSTASingleStepTransferCallResponse CSTAProfile.EndCSTASingleStepTransferCall(System.IAsyncResult result) {
            return base.Channel.EndCSTASingleStepTransferCall(result);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public SingleStepTransferCallResponse EndCSTASingleStepTransferCall(System.IAsyncResult result) {
            CSTASingleStepTransferCallResponse retVal = ((CSTAProfile)(this)).EndCSTASingleStepTransferCall(result);
            return retVal.SingleStepTransferCallResponse;
        }
        
        private System.IAsyncResult OnBeginCSTASingleStepTransferCall(object[] inValues, System.AsyncCallback callback, object asyncState) {
            // Reads the SingleStepTransferCall stored at index 0 by the Async method.
            SingleStepTransferCall SingleStepTransferCall = ((SingleStepTransferCall)(inValues[0]));
            return this.BeginCSTASingleStepTransferCall(SingleStepTransferCall, callback, asyncState);
        }
        
        private object[] OnEndCSTASingleStepTransferCall(System.IAsyncResult result) {
            // A fault thrown here is caught by InvokeAsync and appears as e.Error rather than
            // reaching the caller.
            SingleStepTransferCallResponse retVal = this.EndCSTASingleStepTransferCall(result);
            return new object[] {
                    retVal};
        }
        
        private void OnCSTASingleStepTransferCallCompleted(object state) {
            if ((this.CSTASingleStepTransferCallCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                // The typed event args are built from the raw InvokeAsyncCompletedEventArgs,
                // keeping the cancelled flag and user state.
                this.CSTASingleStepTransferCallCompleted(this, new CSTASingleStepTransferCallCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <remarks>
        /// CodeGen: Generating message contract since the wrapper name (CSTASingleStepTransferCall) of message CSTASingleStepTransferCallRequest 
        /// does not match the default value SingleStepTransferCall
        /// </remarks>
        public void CSTASingleStepTransferCallAsync(SingleStepTransferCall SingleStepTransferCall) {
            this.CSTASingleStepTransferCallAsync(SingleStepTransferCall, null);
        }
        
        public void CSTASingleStepTransferCallAsync(SingleStepTransferCall SingleStepTransferCall, object userState) {
            if ((this.onBeginCSTASingleStepTransferCallDelegate == null)) {
                this.onBeginCSTASingleStepTransferCallDelegate = new BeginOperationDelegate(this.OnBeginCSTASingleStepTransferCall);
            }
            if ((this.onEndCSTASingleStepTransferCallDelegate == null)) {
                this.onEndCSTASingleStepTransferCallDelegate = new EndOperationDelegate(this.OnEndCSTASingleStepTransferCall);
            }
            if ((this.onCSTASingleStepTransferCallCompletedDelegate == null)) {
                this.onCSTASingleStepTransferCallCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnCSTASingleStepTransferCallCompleted);
            }
            // Exactly one argument, at index 0, matching OnBeginCSTASingleStepTransferCall.
            base.InvokeAsync(this.onBeginCSTASingleStepTransferCallDelegate, new object[] {
                        SingleStepTransferCall}, this.onEndCSTASingleStepTransferCallDelegate, this.onCSTASingleStepTransferCallCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        CSTACamponCallResponse CSTAProfile.CSTACamponCall(CSTACamponCallRequest request) {
            return base.Channel.CSTACamponCall(request);
        }
        
        /// <remarks>
        /// CodeGen: Generating message contract since the wrapper name (CSTACamponCall) of message CSTACamponCallRequest 
        /// does not match the default value CamponCall
        /// </remarks>
        public CamponCallResponse CSTACamponCall(CamponCall CamponCall) {
            CSTACamponCallRequest inValue = new CSTACamponCallRequest();
            inValue.CamponCall = CamponCall;
            // As with the other operations, the body is wrapped in its request contract and the
            // reply unwrapped to CamponCallResponse.
            CSTACamponCallResponse retVal = ((CSTAProfile)(this)).CSTACamponCall(inValue);
            return retVal.CamponCallResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult CSTAProfile.BeginCSTACamponCall(CSTACamponCallRequest request, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginCSTACamponCall(request, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginCSTACamponCall(CamponCall CamponCall, System.AsyncCallback callback, object asyncState) {
            // A new request wrapper is created per Begin call; callback and asyncState are
            // forwarded untouched.
            CSTACamponCallRequest inValue = new CSTACamponCallRequest();
            inValue.CamponCall = CamponCall;
            return ((CSTAProfile)(this)).BeginCSTACamponCall(inValue, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        CSTACamponCallResponse CSTAProfile.EndCSTACamponCall(System.IAsyncResult result) {
            return base.Channel.EndCSTACamponCall(result);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public CamponCallResponse EndCSTACamponCall(System.IAsyncResult result) {
            CSTACamponCallResponse retVal = ((CSTAProfile)(this)).EndCSTACamponCall(result);
            return retVal.CamponCallResponse;
        }
        
        private System.IAsyncResult OnBeginCSTACamponCall(object[] inValues, System.AsyncCallback callback, object asyncState) {
            // The element at index 0 must be a CamponCall, or the cast throws.
            CamponCall CamponCall = ((CamponCall)(inValues[0]));
            return this.BeginCSTACamponCall(CamponCall, callback, asyncState);
        }
    }
}
