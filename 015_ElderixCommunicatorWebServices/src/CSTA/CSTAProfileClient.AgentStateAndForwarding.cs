namespace Elderix.Communicator.WebServices.CSTA {
    public partial class CSTAProfileClient : System.ServiceModel.ClientBase<Elderix.Communicator.WebServices.CSTA.CSTAProfile>, Elderix.Communicator.WebServices.CSTA.CSTAProfile {
        /// <summary>
        /// Explicit interface implementation that passes the wrapped request straight to the
        /// channel. Callers normally use the body-typed overload below, which builds the wrapper
        /// for them.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Elderix.Communicator.WebServices.CSTA.CSTASetMessageWaitingIndicatorResponse Elderix.Communicator.WebServices.CSTA.CSTAProfile.CSTASetMessageWaitingIndicator(Elderix.Communicator.WebServices.CSTA.CSTASetMessageWaitingIndicatorRequest request) {
            return base.Channel.CSTASetMessageWaitingIndicator(request);
        }

        /// <summary>
        /// Synchronous call that hides the message-contract wrapper. The body is placed in a new
        /// CSTASetMessageWaitingIndicatorRequest and sent over the channel, and only the
        /// SetMessageWaitingIndicatorResponse member of the reply is returned. A null argument is
        /// not checked; it goes into the wrapper as it is.
        /// </summary>
        public Elderix.Communicator.WebServices.CSTA.SetMessageWaitingIndicatorResponse CSTASetMessageWaitingIndicator(Elderix.Communicator.WebServices.CSTA.SetMessageWaitingIndicator SetMessageWaitingIndicator) {
            Elderix.Communicator.WebServices.CSTA.CSTASetMessageWaitingIndicatorRequest inValue = new Elderix.Communicator.WebServices.CSTA.CSTASetMessageWaitingIndicatorRequest();
            inValue.SetMessageWaitingIndicator = SetMessageWaitingIndicator;
            // The cast to CSTAProfile is needed to reach the explicit interface implementation
            // above. No public overload takes the wrapper type, so without the cast this call
            // would not compile.
            Elderix.Communicator.WebServices.CSTA.CSTASetMessageWaitingIndicatorResponse retVal = ((Elderix.Communicator.WebServices.CSTA.CSTAProfile)(this)).CSTASetMessageWaitingIndicator(inValue);
            // If the reply's body member is null, null is returned to the caller.
            return retVal.SetMessageWaitingIndicatorResponse;
        }

        /// <summary>
        /// Explicit Begin that forwards the wrapped request and the caller's callback and state to
        /// the channel unchanged.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult Elderix.Communicator.WebServices.CSTA.CSTAProfile.BeginCSTASetMessageWaitingIndicator(Elderix.Communicator.WebServices.CSTA.CSTASetMessageWaitingIndicatorRequest request, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginCSTASetMessageWaitingIndicator(request, callback, asyncState);
        }

        /// <summary>
        /// APM entry point that takes the body type. The returned IAsyncResult must be passed to
        /// EndCSTASetMessageWaitingIndicator to obtain the reply or the exception.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginCSTASetMessageWaitingIndicator(Elderix.Communicator.WebServices.CSTA.SetMessageWaitingIndicator SetMessageWaitingIndicator, System.AsyncCallback callback, object asyncState) {
            Elderix.Communicator.WebServices.CSTA.CSTASetMessageWaitingIndicatorRequest inValue = new Elderix.Communicator.WebServices.CSTA.CSTASetMessageWaitingIndicatorRequest();
            inValue.SetMessageWaitingIndicator = SetMessageWaitingIndicator;
            return ((Elderix.Communicator.WebServices.CSTA.CSTAProfile)(this)).BeginCSTASetMessageWaitingIndicator(inValue, callback, asyncState);
        }

        /// <summary>
        /// Explicit End that returns the whole wrapper. The public End below unwraps it.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Elderix.Communicator.WebServices.CSTA.CSTASetMessageWaitingIndicatorResponse Elderix.Communicator.WebServices.CSTA.CSTAProfile.EndCSTASetMessageWaitingIndicator(System.IAsyncResult result) {
            return base.Channel.EndCSTASetMessageWaitingIndicator(result);
        }

        /// <summary>
        /// Needs the IAsyncResult from the matching Begin call. Errors from the call surface here
        /// as exceptions, and only the response body is returned.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public Elderix.Communicator.WebServices.CSTA.SetMessageWaitingIndicatorResponse EndCSTASetMessageWaitingIndicator(System.IAsyncResult result) {
            Elderix.Communicator.WebServices.CSTA.CSTASetMessageWaitingIndicatorResponse retVal = ((Elderix.Communicator.WebServices.CSTA.CSTAProfile)(this)).EndCSTASetMessageWaitingIndicator(result);
            return retVal.SetMessageWaitingIndicatorResponse;
        }

        private System.IAsyncResult OnBeginCSTASetMessageWaitingIndicator(object[] inValues, System.AsyncCallback callback, object asyncState) {
            // inValues is the array built in CSTASetMessageWaitingIndicatorAsync, which holds the
            // one body object at index 0. Adding a parameter means changing both places in the
            // same order.
            Elderix.Communicator.WebServices.CSTA.SetMessageWaitingIndicator SetMessageWaitingIndicator = ((Elderix.Communicator.WebServices.CSTA.SetMessageWaitingIndicator)(inValues[0]));
            return this.BeginCSTASetMessageWaitingIndicator(SetMessageWaitingIndicator, callback, asyncState);
        }

        /// <summary>
        /// If EndCSTASetMessageWaitingIndicator throws (a fault, timeout or communication error),
        /// ClientBase.InvokeAsync catches it and reports it as e.Error on the completed event
        /// instead of letting it escape to the caller.
        /// </summary>
        private object[] OnEndCSTASetMessageWaitingIndicator(System.IAsyncResult result) {
            Elderix.Communicator.WebServices.CSTA.SetMessageWaitingIndicatorResponse retVal = this.EndCSTASetMessageWaitingIndicator(result);
            // InvokeAsync exposes this array as e.Results, and the completed event args are built
            // from it, so the response must stay at index 0.
            return new object[] { retVal};
        }
        /// <summary>
        /// InvokeAsync posts this callback through the AsyncOperation it creates for the call.
        /// Handlers therefore run on the synchronization context that was current when the Async
        /// method was called, for example the UI thread in a UI application.
        /// </summary>
        private void OnCSTASetMessageWaitingIndicatorCompleted(object state) {
            // With no subscriber the reply, including any error, is dropped silently. The Async
            // methods return void, so this event is the only place the outcome can be seen.
            if ((this.CSTASetMessageWaitingIndicatorCompleted != null)) {
                // ClientBase passes its own InvokeAsyncCompletedEventArgs as the state object, so
                // this cast holds for calls started through InvokeAsync.
                System.ServiceModel.ClientBase<Elderix.Communicator.WebServices.CSTA.CSTAProfile>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<Elderix.Communicator.WebServices.CSTA.CSTAProfile>.InvokeAsyncCompletedEventArgs)(state));
                this.CSTASetMessageWaitingIndicatorCompleted(this, new CSTASetMessageWaitingIndicatorCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }

        /// <summary>
        /// Overload with no user state. The outcome arrives only through
        /// CSTASetMessageWaitingIndicatorCompleted.
        /// </summary>
        public void CSTASetMessageWaitingIndicatorAsync(Elderix.Communicator.WebServices.CSTA.SetMessageWaitingIndicator SetMessageWaitingIndicator) {
            this.CSTASetMessageWaitingIndicatorAsync(SetMessageWaitingIndicator, null);
        }

        /// <summary>
        /// userState is handed back unchanged as e.UserState, which lets a handler tell overlapping
        /// calls apart.
        /// </summary>
        public void CSTASetMessageWaitingIndicatorAsync(Elderix.Communicator.WebServices.CSTA.SetMessageWaitingIndicator SetMessageWaitingIndicator, object userState) {
            // The three delegates are created on first use and kept in fields, so later calls
            // reuse them instead of allocating new ones.
            if ((this.onBeginCSTASetMessageWaitingIndicatorDelegate == null)) {
                this.onBeginCSTASetMessageWaitingIndicatorDelegate = new BeginOperationDelegate(this.OnBeginCSTASetMessageWaitingIndicator);
            }
            if ((this.onEndCSTASetMessageWaitingIndicatorDelegate == null)) {
                this.onEndCSTASetMessageWaitingIndicatorDelegate = new EndOperationDelegate(this.OnEndCSTASetMessageWaitingIndicator);
            }
            if ((this.onCSTASetMessageWaitingIndicatorCompletedDelegate == null)) {
                this.onCSTASetMessageWaitingIndicatorCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnCSTASetMessageWaitingIndicatorCompleted);
            }
            // OnBeginCSTASetMessageWaitingIndicator reads this one-element array back as
            // inValues[0].
            base.InvokeAsync(this.onBeginCSTASetMessageWaitingIndicatorDelegate, new object[] {
                        SetMessageWaitingIndicator}, this.onEndCSTASetMessageWaitingIndicatorDelegate, this.onCSTASetMessageWaitingIndicatorCompletedDelegate, userState);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Elderix.Communicator.WebServices.CSTA.CSTAGetAgentStateResponse Elderix.Communicator.WebServices.CSTA.CSTAProfile.CSTAGetAgentState(Elderix.Communicator.WebServices.CSTA.CSTAGetAgentStateRequest request) {
            return base.Channel.CSTAGetAgentState(request);
        }

        /// <summary>
        /// Synchronous GetAgentState, wrapped the same way: the body goes into a
        /// CSTAGetAgentStateRequest and the GetAgentStateResponse member comes out.
        /// </summary>
        public Elderix.Communicator.WebServices.CSTA.GetAgentStateResponse CSTAGetAgentState(Elderix.Communicator.WebServices.CSTA.GetAgentState GetAgentState) {
            Elderix.Communicator.WebServices.CSTA.CSTAGetAgentStateRequest inValue = new Elderix.Communicator.WebServices.CSTA.CSTAGetAgentStateRequest();
            inValue.GetAgentState = GetAgentState;
            Elderix.Communicator.WebServices.CSTA.CSTAGetAgentStateResponse retVal = ((Elderix.Communicator.WebServices.CSTA.CSTAProfile)(this)).CSTAGetAgentState(inValue);
            return retVal.GetAgentStateResponse;
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult Elderix.Communicator.WebServices.CSTA.CSTAProfile.BeginCSTAGetAgentState(Elderix.Communicator.WebServices.CSTA.CSTAGetAgentStateRequest request, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginCSTAGetAgentState(request, callback, asyncState);
        }

        /// <summary>
        /// The returned IAsyncResult must go to EndCSTAGetAgentState, which returns the body or
        /// rethrows the call's error.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginCSTAGetAgentState(Elderix.Communicator.WebServices.CSTA.GetAgentState GetAgentState, System.AsyncCallback callback, object asyncState) {
            Elderix.Communicator.WebServices.CSTA.CSTAGetAgentStateRequest inValue = new Elderix.Communicator.WebServices.CSTA.CSTAGetAgentStateRequest();
            inValue.GetAgentState = GetAgentState;
            return ((Elderix.Communicator.WebServices.CSTA.CSTAProfile)(this)).BeginCSTAGetAgentState(inValue, callback, asyncState);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Elderix.Communicator.WebServices.CSTA.CSTAGetAgentStateResponse Elderix.Communicator.WebServices.CSTA.CSTAProfile.EndCSTAGetAgentState(System.IAsyncResult result) {
            return base.Channel.EndCSTAGetAgentState(result);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public Elderix.Communicator.WebServices.CSTA.GetAgentStateResponse EndCSTAGetAgentState(System.IAsyncResult result) {
            Elderix.Communicator.WebServices.CSTA.CSTAGetAgentStateResponse retVal = ((Elderix.Communicator.WebServices.CSTA.CSTAProfile)(this)).EndCSTAGetAgentState(result);
            return retVal.GetAgentStateResponse;
        }

        private System.IAsyncResult OnBeginCSTAGetAgentState(object[] inValues, System.AsyncCallback callback, object asyncState) {
            // Index 0 must match the one-element array built in CSTAGetAgentStateAsync.
            Elderix.Communicator.WebServices.CSTA.GetAgentState GetAgentState = ((Elderix.Communicator.WebServices.CSTA.GetAgentState)(inValues[0]));
            return this.BeginCSTAGetAgentState(GetAgentState, callback, asyncState);
        }

        /// <summary>
        /// An exception from EndCSTAGetAgentState is reported by InvokeAsync as e.Error.
        /// </summary>
        private object[] OnEndCSTAGetAgentState(System.IAsyncResult result) {
            Elderix.Communicator.WebServices.CSTA.GetAgentStateResponse retVal = this.EndCSTAGetAgentState(result);
            // This array becomes e.Results for CSTAGetAgentStateCompletedEventArgs, so the
            // response stays at index 0.
            return new object[] { retVal};
        }
        private void OnCSTAGetAgentStateCompleted(object state) {
            // Without a subscriber the agent state reply and any error are discarded.
            if ((this.CSTAGetAgentStateCompleted != null)) {
                System.ServiceModel.ClientBase<Elderix.Communicator.WebServices.CSTA.CSTAProfile>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<Elderix.Communicator.WebServices.CSTA.CSTAProfile>.InvokeAsyncCompletedEventArgs)(state));
                this.CSTAGetAgentStateCompleted(this, new CSTAGetAgentStateCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }

        public void CSTAGetAgentStateAsync(Elderix.Communicator.WebServices.CSTA.GetAgentState GetAgentState) {
            this.CSTAGetAgentStateAsync(GetAgentState, null);
        }

        /// <summary>
        /// Delegates are cached on the first call. userState comes back as e.UserState on
        /// CSTAGetAgentStateCompleted.
        /// </summary>
        public void CSTAGetAgentStateAsync(Elderix.Communicator.WebServices.CSTA.GetAgentState GetAgentState, object userState) {
            if ((this.onBeginCSTAGetAgentStateDelegate == null)) {
                this.onBeginCSTAGetAgentStateDelegate = new BeginOperationDelegate(this.OnBeginCSTAGetAgentState);
            }
            if ((this.onEndCSTAGetAgentStateDelegate == null)) {
                this.onEndCSTAGetAgentStateDelegate = new EndOperationDelegate(this.OnEndCSTAGetAgentState);
            }
            if ((this.onCSTAGetAgentStateCompletedDelegate == null)) {
                this.onCSTAGetAgentStateCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnCSTAGetAgentStateCompleted);
            }
            base.InvokeAsync(this.onBeginCSTAGetAgentStateDelegate, new object[] {
                        GetAgentState}, this.onEndCSTAGetAgentStateDelegate, this.onCSTAGetAgentStateCompletedDelegate, userState);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Elderix.Communicator.WebServices.CSTA.CSTASetAgentStateResponse Elderix.Communicator.WebServices.CSTA.CSTAProfile.CSTASetAgentState(Elderix.Communicator.WebServices.CSTA.CSTASetAgentStateRequest request) {
            return base.Channel.CSTASetAgentState(request);
        }

        /// <summary>
        /// Synchronous SetAgentState: the body is wrapped in a CSTASetAgentStateRequest and only
        /// the SetAgentStateResponse member is returned.
        /// </summary>
        public Elderix.Communicator.WebServices.CSTA.SetAgentStateResponse CSTASetAgentState(Elderix.Communicator.WebServices.CSTA.SetAgentState SetAgentState) {
            Elderix.Communicator.WebServices.CSTA.CSTASetAgentStateRequest inValue = new Elderix.Communicator.WebServices.CSTA.CSTASetAgentStateRequest();
            inValue.SetAgentState = SetAgentState;
            Elderix.Communicator.WebServices.CSTA.CSTASetAgentStateResponse retVal = ((Elderix.Communicator.WebServices.CSTA.CSTAProfile)(this)).CSTASetAgentState(inValue);
            return retVal.SetAgentStateResponse;
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult Elderix.Communicator.WebServices.CSTA.CSTAProfile.BeginCSTASetAgentState(Elderix.Communicator.WebServices.CSTA.CSTASetAgentStateRequest request, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginCSTASetAgentState(request, callback, asyncState);
        }

        /// <summary>
        /// Pair the returned IAsyncResult with EndCSTASetAgentState; errors from the call are
        /// thrown there.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginCSTASetAgentState(Elderix.Communicator.WebServices.CSTA.SetAgentState SetAgentState, System.AsyncCallback callback, object asyncState) {
            Elderix.Communicator.WebServices.CSTA.CSTASetAgentStateRequest inValue = new Elderix.Communicator.WebServices.CSTA.CSTASetAgentStateRequest();
            inValue.SetAgentState = SetAgentState;
            return ((Elderix.Communicator.WebServices.CSTA.CSTAProfile)(this)).BeginCSTASetAgentState(inValue, callback, asyncState);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Elderix.Communicator.WebServices.CSTA.CSTASetAgentStateResponse Elderix.Communicator.WebServices.CSTA.CSTAProfile.EndCSTASetAgentState(System.IAsyncResult result) {
            return base.Channel.EndCSTASetAgentState(result);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public Elderix.Communicator.WebServices.CSTA.SetAgentStateResponse EndCSTASetAgentState(System.IAsyncResult result) {
            Elderix.Communicator.WebServices.CSTA.CSTASetAgentStateResponse retVal = ((Elderix.Communicator.WebServices.CSTA.CSTAProfile)(this)).EndCSTASetAgentState(result);
            return retVal.SetAgentStateResponse;
        }

        private System.IAsyncResult OnBeginCSTASetAgentState(object[] inValues, System.AsyncCallback callback, object asyncState) {
            // Index 0 must match the array built in CSTASetAgentStateAsync.
            Elderix.Communicator.WebServices.CSTA.SetAgentState SetAgentState = ((Elderix.Communicator.WebServices.CSTA.SetAgentState)(inValues[0]));
            return this.BeginCSTASetAgentState(SetAgentState, callback, asyncState);
        }

        private object[] OnEndCSTASetAgentState(System.IAsyncResult result) {
            Elderix.Communicator.WebServices.CSTA.SetAgentStateResponse retVal = this.EndCSTASetAgentState(result);
            // The response must stay at index 0, because the completed event args are built from
            // this array as e.Results.
            return new object[] { retVal};
        }
        private void OnCSTASetAgentStateCompleted(object state) {
            // With no subscriber, a failed state change goes unnoticed.
            if ((this.CSTASetAgentStateCompleted != null)) {
                System.ServiceModel.ClientBase<Elderix.Communicator.WebServices.CSTA.CSTAProfile>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<Elderix.Communicator.WebServices.CSTA.CSTAProfile>.InvokeAsyncCompletedEventArgs)(state));
                this.CSTASetAgentStateCompleted(this, new CSTASetAgentStateCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }

        public void CSTASetAgentStateAsync(Elderix.Communicator.WebServices.CSTA.SetAgentState SetAgentState) {
            this.CSTASetAgentStateAsync(SetAgentState, null);
        }

        /// <summary>
        /// Delegates are cached on the first call. The result, error and userState arrive on
        /// CSTASetAgentStateCompleted.
        /// </summary>
        public void CSTASetAgentStateAsync(Elderix.Communicator.WebServices.CSTA.SetAgentState SetAgentState, object userState) {
            if ((this.onBeginCSTASetAgentStateDelegate == null)) {
                this.onBeginCSTASetAgentStateDelegate = new BeginOperationDelegate(this.OnBeginCSTASetAgentState);
            }
            if ((this.onEndCSTASetAgentStateDelegate == null)) {
                this.onEndCSTASetAgentStateDelegate = new EndOperationDelegate(this.OnEndCSTASetAgentState);
            }
            if ((this.onCSTASetAgentStateCompletedDelegate == null)) {
                this.onCSTASetAgentStateCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnCSTASetAgentStateCompleted);
            }
            base.InvokeAsync(this.onBeginCSTASetAgentStateDelegate, new object[] {
                        SetAgentState}, this.onEndCSTASetAgentStateDelegate, this.onCSTASetAgentStateCompletedDelegate, userState);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Elderix.Communicator.WebServices.CSTA.CSTAGetForwardingResponse Elderix.Communicator.WebServices.CSTA.CSTAProfile.CSTAGetForwarding(Elderix.Communicator.WebServices.CSTA.CSTAGetForwardingRequest request) {
            return base.Channel.CSTAGetForwarding(request);
        }

        /// <summary>
        /// Synchronous GetForwarding: the body is wrapped in a CSTAGetForwardingRequest and the
        /// GetForwardingResponse member is returned.
        /// </summary>
        public Elderix.Communicator.WebServices.CSTA.GetForwardingResponse CSTAGetForwarding(Elderix.Communicator.WebServices.CSTA.GetForwarding GetForwarding) {
            Elderix.Communicator.WebServices.CSTA.CSTAGetForwardingRequest inValue = new Elderix.Communicator.WebServices.CSTA.CSTAGetForwardingRequest();
            inValue.GetForwarding = GetForwarding;
            Elderix.Communicator.WebServices.CSTA.CSTAGetForwardingResponse retVal = ((Elderix.Communicator.WebServices.CSTA.CSTAProfile)(this)).CSTAGetForwarding(inValue);
            return retVal.GetForwardingResponse;
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult Elderix.Communicator.WebServices.CSTA.CSTAProfile.BeginCSTAGetForwarding(Elderix.Communicator.WebServices.CSTA.CSTAGetForwardingRequest request, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginCSTAGetForwarding(request, callback, asyncState);
        }

        /// <summary>
        /// Pair the returned IAsyncResult with EndCSTAGetForwarding, which returns the body or
        /// throws the call's error.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginCSTAGetForwarding(Elderix.Communicator.WebServices.CSTA.GetForwarding GetForwarding, System.AsyncCallback callback, object asyncState) {
            Elderix.Communicator.WebServices.CSTA.CSTAGetForwardingRequest inValue = new Elderix.Communicator.WebServices.CSTA.CSTAGetForwardingRequest();
            inValue.GetForwarding = GetForwarding;
            return ((Elderix.Communicator.WebServices.CSTA.CSTAProfile)(this)).BeginCSTAGetForwarding(inValue, callback, asyncState);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Elderix.Communicator.WebServices.CSTA.CSTAGetForwardingResponse Elderix.Communicator.WebServices.CSTA.CSTAProfile.EndCSTAGetForwarding(System.IAsyncResult result) {
            return base.Channel.EndCSTAGetForwarding(result);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public Elderix.Communicator.WebServices.CSTA.GetForwardingResponse EndCSTAGetForwarding(System.IAsyncResult result) {
            Elderix.Communicator.WebServices.CSTA.CSTAGetForwardingResponse retVal = ((Elderix.Communicator.WebServices.CSTA.CSTAProfile)(this)).EndCSTAGetForwarding(result);
            return retVal.GetForwardingResponse;
        }

        private System.IAsyncResult OnBeginCSTAGetForwarding(object[] inValues, System.AsyncCallback callback, object asyncState) {
            // Index 0 must match the one-element array built in CSTAGetForwardingAsync.
            Elderix.Communicator.WebServices.CSTA.GetForwarding GetForwarding = ((Elderix.Communicator.WebServices.CSTA.GetForwarding)(inValues[0]));
            return this.BeginCSTAGetForwarding(GetForwarding, callback, asyncState);
        }

        private object[] OnEndCSTAGetForwarding(System.IAsyncResult result) {
            Elderix.Communicator.WebServices.CSTA.GetForwardingResponse retVal = this.EndCSTAGetForwarding(result);
            // This array becomes e.Results for CSTAGetForwardingCompletedEventArgs, so keep the
            // response at index 0.
            return new object[] { retVal};
        }
        private void OnCSTAGetForwardingCompleted(object state) {
            // Without a subscriber the forwarding reply and any error are dropped.
            if ((this.CSTAGetForwardingCompleted != null)) {
                System.ServiceModel.ClientBase<Elderix.Communicator.WebServices.CSTA.CSTAProfile>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<Elderix.Communicator.WebServices.CSTA.CSTAProfile>.InvokeAsyncCompletedEventArgs)(state));
                this.CSTAGetForwardingCompleted(this, new CSTAGetForwardingCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }

        public void CSTAGetForwardingAsync(Elderix.Communicator.WebServices.CSTA.GetForwarding GetForwarding) {
            this.CSTAGetForwardingAsync(GetForwarding, null);
        }

        /// <summary>
        /// Delegates are cached on the first call. userState comes back as e.UserState.
        /// </summary>
        public void CSTAGetForwardingAsync(Elderix.Communicator.WebServices.CSTA.GetForwarding GetForwarding, object userState) {
            if ((this.onBeginCSTAGetForwardingDelegate == null)) {
                this.onBeginCSTAGetForwardingDelegate = new BeginOperationDelegate(this.OnBeginCSTAGetForwarding);
            }
            if ((this.onEndCSTAGetForwardingDelegate == null)) {
                this.onEndCSTAGetForwardingDelegate = new EndOperationDelegate(this.OnEndCSTAGetForwarding);
            }
            if ((this.onCSTAGetForwardingCompletedDelegate == null)) {
                this.onCSTAGetForwardingCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnCSTAGetForwardingCompleted);
            }
            base.InvokeAsync(this.onBeginCSTAGetForwardingDelegate, new object[] {
                        GetForwarding}, this.onEndCSTAGetForwardingDelegate, this.onCSTAGetForwardingCompletedDelegate, userState);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Elderix.Communicator.WebServices.CSTA.CSTASetForwardingResponse Elderix.Communicator.WebServices.CSTA.CSTAProfile.CSTASetForwarding(Elderix.Communicator.WebServices.CSTA.CSTASetForwardingRequest request) {
            return base.Channel.CSTASetForwarding(request);
        }

        /// <summary>
        /// Synchronous SetForwarding: the body is wrapped in a CSTASetForwardingRequest and only
        /// the SetForwardingResponse member is returned.
        /// </summary>
        public Elderix.Communicator.WebServices.CSTA.SetForwardingResponse CSTASetForwarding(Elderix.Communicator.WebServices.CSTA.SetForwarding SetForwarding) {
            Elderix.Communicator.WebServices.CSTA.CSTASetForwardingRequest inValue = new Elderix.Communicator.WebServices.CSTA.CSTASetForwardingRequest();
            inValue.SetForwarding = SetForwarding;
            Elderix.Communicator.WebServices.CSTA.CSTASetForwardingResponse retVal = ((Elderix.Communicator.WebServices.CSTA.CSTAProfile)(this)).CSTASetForwarding(inValue);
            return retVal.SetForwardingResponse;
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult Elderix.Communicator.WebServices.CSTA.CSTAProfile.BeginCSTASetForwarding(Elderix.Communicator.WebServices.CSTA.CSTASetForwardingRequest request, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginCSTASetForwarding(request, callback, asyncState);
        }

        /// <summary>
        /// Pair the returned IAsyncResult with EndCSTASetForwarding; errors surface there as
        /// exceptions.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginCSTASetForwarding(Elderix.Communicator.WebServices.CSTA.SetForwarding SetForwarding, System.AsyncCallback callback, object asyncState) {
            Elderix.Communicator.WebServices.CSTA.CSTASetForwardingRequest inValue = new Elderix.Communicator.WebServices.CSTA.CSTASetForwardingRequest();
            inValue.SetForwarding = SetForwarding;
            return ((Elderix.Communicator.WebServices.CSTA.CSTAProfile)(this)).BeginCSTASetForwarding(inValue, callback, asyncState);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Elderix.Communicator.WebServices.CSTA.CSTASetForwardingResponse Elderix.Communicator.WebServices.CSTA.CSTAProfile.EndCSTASetForwarding(System.IAsyncResult result) {
            return base.Channel.EndCSTASetForwarding(result);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public Elderix.Communicator.WebServices.CSTA.SetForwardingResponse EndCSTASetForwarding(System.IAsyncResult result) {
            Elderix.Communicator.WebServices.CSTA.CSTASetForwardingResponse retVal = ((Elderix.Communicator.WebServices.CSTA.CSTAProfile)(this)).EndCSTASetForwarding(result);
            return retVal.SetForwardingResponse;
        }

        private System.IAsyncResult OnBeginCSTASetForwarding(object[] inValues, System.AsyncCallback callback, object asyncState) {
            // Index 0 must match the array built in CSTASetForwardingAsync.
            Elderix.Communicator.WebServices.CSTA.SetForwarding SetForwarding = ((Elderix.Communicator.WebServices.CSTA.SetForwarding)(inValues[0]));
            return this.BeginCSTASetForwarding(SetForwarding, callback, asyncState);
        }

        private object[] OnEndCSTASetForwarding(System.IAsyncResult result) {
            Elderix.Communicator.WebServices.CSTA.SetForwardingResponse retVal = this.EndCSTASetForwarding(result);
            // The response must stay at index 0 for CSTASetForwardingCompletedEventArgs.
            return new object[] { retVal};
        }
        private void OnCSTASetForwardingCompleted(object state) {
            // With no subscriber, a rejected forwarding change is never reported.
            if ((this.CSTASetForwardingCompleted != null)) {
                System.ServiceModel.ClientBase<Elderix.Communicator.WebServices.CSTA.CSTAProfile>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<Elderix.Communicator.WebServices.CSTA.CSTAProfile>.InvokeAsyncCompletedEventArgs)(state));
                this.CSTASetForwardingCompleted(this, new CSTASetForwardingCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }

        public void CSTASetForwardingAsync(Elderix.Communicator.WebServices.CSTA.SetForwarding SetForwarding) {
            this.CSTASetForwardingAsync(SetForwarding, null);
        }

        /// <summary>
        /// Delegates are cached on the first call. The outcome arrives on
        /// CSTASetForwardingCompleted together with userState.
        /// </summary>
        public void CSTASetForwardingAsync(Elderix.Communicator.WebServices.CSTA.SetForwarding SetForwarding, object userState) {
            if ((this.onBeginCSTASetForwardingDelegate == null)) {
                this.onBeginCSTASetForwardingDelegate = new BeginOperationDelegate(this.OnBeginCSTASetForwarding);
            }
            if ((this.onEndCSTASetForwardingDelegate == null)) {
                this.onEndCSTASetForwardingDelegate = new EndOperationDelegate(this.OnEndCSTASetForwarding);
            }
            if ((this.onCSTASetForwardingCompletedDelegate == null)) {
                this.onCSTASetForwardingCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnCSTASetForwardingCompleted);
            }
            base.InvokeAsync(this.onBeginCSTASetForwardingDelegate, new object[] {
                        SetForwarding}, this.onEndCSTASetForwardingDelegate, this.onCSTASetForwardingCompletedDelegate, userState);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Elderix.Communicator.WebServices.CSTA.CSTASetForwardingForMultipleTypesResponse Elderix.Communicator.WebServices.CSTA.CSTAProfile.CSTASetForwardingForMultipleTypes(Elderix.Communicator.WebServices.CSTA.CSTASetForwardingForMultipleTypesRequest request) {
            return base.Channel.CSTASetForwardingForMultipleTypes(request);
        }

        /// <summary>
        /// The operation and body names differ here: CSTASetForwardingForMultipleTypes sends a
        /// SetMultiForwarding body and returns the SetMultiForwardingResponse member of its reply.
        /// </summary>
        public Elderix.Communicator.WebServices.CSTA.SetMultiForwardingResponse CSTASetForwardingForMultipleTypes(Elderix.Communicator.WebServices.CSTA.SetMultiForwarding SetMultiForwarding) {
            Elderix.Communicator.WebServices.CSTA.CSTASetForwardingForMultipleTypesRequest inValue = new Elderix.Communicator.WebServices.CSTA.CSTASetForwardingForMultipleTypesRequest();
            inValue.SetMultiForwarding = SetMultiForwarding;
            Elderix.Communicator.WebServices.CSTA.CSTASetForwardingForMultipleTypesResponse retVal = ((Elderix.Communicator.WebServices.CSTA.CSTAProfile)(this)).CSTASetForwardingForMultipleTypes(inValue);
            return retVal.SetMultiForwardingResponse;
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult Elderix.Communicator.WebServices.CSTA.CSTAProfile.BeginCSTASetForwardingForMultipleTypes(Elderix.Communicator.WebServices.CSTA.CSTASetForwardingForMultipleTypesRequest request, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginCSTASetForwardingForMultipleTypes(request, callback, asyncState);
        }

        /// <summary>
        /// Pair the returned IAsyncResult with EndCSTASetForwardingForMultipleTypes, which returns
        /// the SetMultiForwardingResponse body.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginCSTASetForwardingForMultipleTypes(Elderix.Communicator.WebServices.CSTA.SetMultiForwarding SetMultiForwarding, System.AsyncCallback callback, object asyncState) {
            Elderix.Communicator.WebServices.CSTA.CSTASetForwardingForMultipleTypesRequest inValue = new Elderix.Communicator.WebServices.CSTA.CSTASetForwardingForMultipleTypesRequest();
            inValue.SetMultiForwarding = SetMultiForwarding;
            return ((Elderix.Communicator.WebServices.CSTA.CSTAProfile)(this)).BeginCSTASetForwardingForMultipleTypes(inValue, callback, asyncState);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Elderix.Communicator.WebServices.CSTA.CSTASetForwardingForMultipleTypesResponse Elderix.Communicator.WebServices.CSTA.CSTAProfile.EndCSTASetForwardingForMultipleTypes(System.IAsyncResult result) {
            return base.Channel.EndCSTASetForwardingForMultipleTypes(result);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public Elderix.Communicator.WebServices.CSTA.SetMultiForwardingResponse EndCSTASetForwardingForMultipleTypes(System.IAsyncResult result) {
            Elderix.Communicator.WebServices.CSTA.CSTASetForwardingForMultipleTypesResponse retVal = ((Elderix.Communicator.WebServices.CSTA.CSTAProfile)(this)).EndCSTASetForwardingForMultipleTypes(result);
            return retVal.SetMultiForwardingResponse;
        }

        private System.IAsyncResult OnBeginCSTASetForwardingForMultipleTypes(object[] inValues, System.AsyncCallback callback, object asyncState) {
            // Index 0 must match the one-element array built in
            // CSTASetForwardingForMultipleTypesAsync.
            Elderix.Communicator.WebServices.CSTA.SetMultiForwarding SetMultiForwarding = ((Elderix.Communicator.WebServices.CSTA.SetMultiForwarding)(inValues[0]));
            return this.BeginCSTASetForwardingForMultipleTypes(SetMultiForwarding, callback, asyncState);
        }

        private object[] OnEndCSTASetForwardingForMultipleTypes(System.IAsyncResult result) {
            Elderix.Communicator.WebServices.CSTA.SetMultiForwardingResponse retVal = this.EndCSTASetForwardingForMultipleTypes(result);
            // This array becomes e.Results for
            // CSTASetForwardingForMultipleTypesCompletedEventArgs, so keep the response at index
            // 0.
            return new object[] { retVal};
        }
        private void OnCSTASetForwardingForMultipleTypesCompleted(object state) {
            // Without a subscriber the reply and any error are discarded.
            if ((this.CSTASetForwardingForMultipleTypesCompleted != null)) {
                System.ServiceModel.ClientBase<Elderix.Communicator.WebServices.CSTA.CSTAProfile>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<Elderix.Communicator.WebServices.CSTA.CSTAProfile>.InvokeAsyncCompletedEventArgs)(state));
                this.CSTASetForwardingForMultipleTypesCompleted(this, new CSTASetForwardingForMultipleTypesCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }

        public void CSTASetForwardingForMultipleTypesAsync(Elderix.Communicator.WebServices.CSTA.SetMultiForwarding SetMultiForwarding) {
            this.CSTASetForwardingForMultipleTypesAsync(SetMultiForwarding, null);
        }

        /// <summary>
        /// Delegates are cached on the first call. userState is returned as e.UserState.
        /// </summary>
        public void CSTASetForwardingForMultipleTypesAsync(Elderix.Communicator.WebServices.CSTA.SetMultiForwarding SetMultiForwarding, object userState) {
            if ((this.onBeginCSTASetForwardingForMultipleTypesDelegate == null)) {
                this.onBeginCSTASetForwardingForMultipleTypesDelegate = new BeginOperationDelegate(this.OnBeginCSTASetForwardingForMultipleTypes);
            }
            if ((this.onEndCSTASetForwardingForMultipleTypesDelegate == null)) {
                this.onEndCSTASetForwardingForMultipleTypesDelegate = new EndOperationDelegate(this.OnEndCSTASetForwardingForMultipleTypes);
            }
            if ((this.onCSTASetForwardingForMultipleTypesCompletedDelegate == null)) {
                this.onCSTASetForwardingForMultipleTypesCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnCSTASetForwardingForMultipleTypesCompleted);
            }
            base.InvokeAsync(this.onBeginCSTASetForwardingForMultipleTypesDelegate, new object[] {
                        SetMultiForwarding}, this.onEndCSTASetForwardingForMultipleTypesDelegate, this.onCSTASetForwardingForMultipleTypesCompletedDelegate, userState);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Elderix.Communicator.WebServices.CSTA.CSTAGetPhysicalDeviceInformationResponse Elderix.Communicator.WebServices.CSTA.CSTAProfile.CSTAGetPhysicalDeviceInformation(Elderix.Communicator.WebServices.CSTA.CSTAGetPhysicalDeviceInformationRequest request) {
            return base.Channel.CSTAGetPhysicalDeviceInformation(request);
        }

        /// <summary>
        /// Synchronous GetPhysicalDeviceInformation: the body is wrapped in a
        /// CSTAGetPhysicalDeviceInformationRequest and the GetPhysicalDeviceInformationResponse
        /// member is returned.
        /// </summary>
        public Elderix.Communicator.WebServices.CSTA.GetPhysicalDeviceInformationResponse CSTAGetPhysicalDeviceInformation(Elderix.Communicator.WebServices.CSTA.GetPhysicalDeviceInformation GetPhysicalDeviceInformation) {
            Elderix.Communicator.WebServices.CSTA.CSTAGetPhysicalDeviceInformationRequest inValue = new Elderix.Communicator.WebServices.CSTA.CSTAGetPhysicalDeviceInformationRequest();
            inValue.GetPhysicalDeviceInformation = GetPhysicalDeviceInformation;
            Elderix.Communicator.WebServices.CSTA.CSTAGetPhysicalDeviceInformationResponse retVal = ((Elderix.Communicator.WebServices.CSTA.CSTAProfile)(this)).CSTAGetPhysicalDeviceInformation(inValue);
            return retVal.GetPhysicalDeviceInformationResponse;
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult Elderix.Communicator.WebServices.CSTA.CSTAProfile.BeginCSTAGetPhysicalDeviceInformation(Elderix.Communicator.WebServices.CSTA.CSTAGetPhysicalDeviceInformationRequest request, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginCSTAGetPhysicalDeviceInformation(request, callback, asyncState);
        }

        /// <summary>
        /// Pair the returned IAsyncResult with EndCSTAGetPhysicalDeviceInformation; errors from the
        /// call are thrown there.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginCSTAGetPhysicalDeviceInformation(Elderix.Communicator.WebServices.CSTA.GetPhysicalDeviceInformation GetPhysicalDeviceInformation, System.AsyncCallback callback, object asyncState) {
            Elderix.Communicator.WebServices.CSTA.CSTAGetPhysicalDeviceInformationRequest inValue = new Elderix.Communicator.WebServices.CSTA.CSTAGetPhysicalDeviceInformationRequest();
            inValue.GetPhysicalDeviceInformation = GetPhysicalDeviceInformation;
            return ((Elderix.Communicator.WebServices.CSTA.CSTAProfile)(this)).BeginCSTAGetPhysicalDeviceInformation(inValue, callback, asyncState);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Elderix.Communicator.WebServices.CSTA.CSTAGetPhysicalDeviceInformationResponse Elderix.Communicator.WebServices.CSTA.CSTAProfile.EndCSTAGetPhysicalDeviceInformation(System.IAsyncResult result) {
            return base.Channel.EndCSTAGetPhysicalDeviceInformation(result);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public Elderix.Communicator.WebServices.CSTA.GetPhysicalDeviceInformationResponse EndCSTAGetPhysicalDeviceInformation(System.IAsyncResult result) {
            Elderix.Communicator.WebServices.CSTA.CSTAGetPhysicalDeviceInformationResponse retVal = ((Elderix.Communicator.WebServices.CSTA.CSTAProfile)(this)).EndCSTAGetPhysicalDeviceInformation(result);
            return retVal.GetPhysicalDeviceInformationResponse;
        }

        private System.IAsyncResult OnBeginCSTAGetPhysicalDeviceInformation(object[] inValues, System.AsyncCallback callback, object asyncState) {
            // Index 0 must match the array built in CSTAGetPhysicalDeviceInformationAsync.
            Elderix.Communicator.WebServices.CSTA.GetPhysicalDeviceInformation GetPhysicalDeviceInformation = ((Elderix.Communicator.WebServices.CSTA.GetPhysicalDeviceInformation)(inValues[0]));
            return this.BeginCSTAGetPhysicalDeviceInformation(GetPhysicalDeviceInformation, callback, asyncState);
        }

        private object[] OnEndCSTAGetPhysicalDeviceInformation(System.IAsyncResult result) {
            Elderix.Communicator.WebServices.CSTA.GetPhysicalDeviceInformationResponse retVal = this.EndCSTAGetPhysicalDeviceInformation(result);
            // The response must stay at index 0 for
            // CSTAGetPhysicalDeviceInformationCompletedEventArgs.
            return new object[] { retVal};
        }
        private void OnCSTAGetPhysicalDeviceInformationCompleted(object state) {
            // With no subscriber the device information and any error are dropped.
            if ((this.CSTAGetPhysicalDeviceInformationCompleted != null)) {
                System.ServiceModel.ClientBase<Elderix.Communicator.WebServices.CSTA.CSTAProfile>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<Elderix.Communicator.WebServices.CSTA.CSTAProfile>.InvokeAsyncCompletedEventArgs)(state));
                this.CSTAGetPhysicalDeviceInformationCompleted(this, new CSTAGetPhysicalDeviceInformationCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }

        public void CSTAGetPhysicalDeviceInformationAsync(Elderix.Communicator.WebServices.CSTA.GetPhysicalDeviceInformation GetPhysicalDeviceInformation) {
            this.CSTAGetPhysicalDeviceInformationAsync(GetPhysicalDeviceInformation, null);
        }

        /// <summary>
        /// Delegates are cached on the first call. The result arrives on
        /// CSTAGetPhysicalDeviceInformationCompleted with userState as e.UserState.
        /// </summary>
        public void CSTAGetPhysicalDeviceInformationAsync(Elderix.Communicator.WebServices.CSTA.GetPhysicalDeviceInformation GetPhysicalDeviceInformation, object userState) {
            if ((this.onBeginCSTAGetPhysicalDeviceInformationDelegate == null)) {
                this.onBeginCSTAGetPhysicalDeviceInformationDelegate = new BeginOperationDelegate(this.OnBeginCSTAGetPhysicalDeviceInformation);
            }
            if ((this.onEndCSTAGetPhysicalDeviceInformationDelegate == null)) {
                this.onEndCSTAGetPhysicalDeviceInformationDelegate = new EndOperationDelegate(this.OnEndCSTAGetPhysicalDeviceInformation);
            }
            if ((this.onCSTAGetPhysicalDeviceInformationCompletedDelegate == null)) {
                this.onCSTAGetPhysicalDeviceInformationCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnCSTAGetPhysicalDeviceInformationCompleted);
            }
            base.InvokeAsync(this.onBeginCSTAGetPhysicalDeviceInformationDelegate, new object[] {
                        GetPhysicalDeviceInformation}, this.onEndCSTAGetPhysicalDeviceInformationDelegate, this.onCSTAGetPhysicalDeviceInformationCompletedDelegate, userState);
        }
    }
}
