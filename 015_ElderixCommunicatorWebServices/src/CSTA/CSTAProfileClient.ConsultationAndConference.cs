namespace Elderix.Communicator.WebServices.CSTA {
    using System;
    
    
    public partial class CSTAProfileClient : System.ServiceModel.ClientBase<CSTAProfile>, CSTAProfile {

        /// <summary>
        /// Runs inside ClientBase.InvokeAsync once the operation has finished. The one-element
        /// array it returns becomes e.Results, so CSTACamponCallCompletedEventArgs finds the
        /// response at index 0. An exception thrown by EndCSTACamponCall here is caught by the base
        /// class and reaches handlers as e.Error instead of reaching the caller.
        /// </summary>
        private object[] OnEndCSTACamponCall(System.IAsyncResult result) {
            Elderix.Communicator.WebServices.CSTA.CamponCallResponse retVal = this.EndCSTACamponCall(result);
            return new object[] {
                    retVal};
        }

        /// <summary>
        /// ClientBase posts this callback through the SynchronizationContext captured when
        /// CSTACamponCallAsync was called, so on a UI thread the handlers run back on that thread.
        /// With no subscriber, the result and any error are dropped without notice.
        /// </summary>
        private void OnCSTACamponCallCompleted(object state) {
            if ((this.CSTACamponCallCompleted != null)) {
                // ClientBase passes its own InvokeAsyncCompletedEventArgs as the state, and this
                // cast relies on that. Results, Error, Cancelled and UserState are copied across
                // unchanged.
                System.ServiceModel.ClientBase<CSTAProfile>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<CSTAProfile>.InvokeAsyncCompletedEventArgs)(state));
                this.CSTACamponCallCompleted(this, new CSTACamponCallCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }

        /// <summary>
        /// Passes null as userState, so handlers cannot use e.UserState to tell overlapping CampOn
        /// requests apart.
        /// </summary>
        public void CSTACamponCallAsync(Elderix.Communicator.WebServices.CSTA.CamponCall CamponCall) {
            this.CSTACamponCallAsync(CamponCall, null);
        }

        /// <summary>
        /// Event-based entry point that returns at once; the outcome arrives only through
        /// CSTACamponCallCompleted. The three delegates are built on first use and kept in fields
        /// so later calls reuse them. The null checks are not locked, so concurrent first calls may
        /// each build one, and the last assignment stays.
        /// </summary>
        public void CSTACamponCallAsync(Elderix.Communicator.WebServices.CSTA.CamponCall CamponCall, object userState) {
            if ((this.onBeginCSTACamponCallDelegate == null)) {
                this.onBeginCSTACamponCallDelegate = new System.ServiceModel.ClientBase<CSTAProfile>.BeginOperationDelegate(this.OnBeginCSTACamponCall);
            }
            if ((this.onEndCSTACamponCallDelegate == null)) {
                this.onEndCSTACamponCallDelegate = new System.ServiceModel.ClientBase<CSTAProfile>.EndOperationDelegate(this.OnEndCSTACamponCall);
            }
            if ((this.onCSTACamponCallCompletedDelegate == null)) {
                this.onCSTACamponCallCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnCSTACamponCallCompleted);
            }
            // The array order must match the Begin adapter, which reads the request back from
            // index 0.
            base.InvokeAsync(this.onBeginCSTACamponCallDelegate, new object[] {
                        CamponCall}, this.onEndCSTACamponCallDelegate, this.onCSTACamponCallCompletedDelegate, userState);
        }
        
        /// <summary>
        /// Hidden from IntelliSense. This explicit implementation takes the wrapping request
        /// message and hands it to the channel unchanged.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Elderix.Communicator.WebServices.CSTA.CSTAConsultationCallResponse Elderix.Communicator.WebServices.CSTA.CSTAProfile.CSTAConsultationCall(Elderix.Communicator.WebServices.CSTA.CSTAConsultationCallRequest request) {
            return base.Channel.CSTAConsultationCall(request);
        }
        
        /// <summary>
        /// Blocking call. It wraps the body in CSTAConsultationCallRequest, waits for the reply,
        /// and returns only the ConsultationCallResponse part. Transport errors and service faults
        /// surface here as exceptions.
        /// </summary>
        public Elderix.Communicator.WebServices.CSTA.ConsultationCallResponse CSTAConsultationCall(Elderix.Communicator.WebServices.CSTA.ConsultationCall ConsultationCall) {
            Elderix.Communicator.WebServices.CSTA.CSTAConsultationCallRequest inValue = new Elderix.Communicator.WebServices.CSTA.CSTAConsultationCallRequest();
            inValue.ConsultationCall = ConsultationCall;
            // The cast is needed to reach the explicit interface member. Without it, overload
            // resolution sees only this public method, whose parameter type differs.
            Elderix.Communicator.WebServices.CSTA.CSTAConsultationCallResponse retVal = ((Elderix.Communicator.WebServices.CSTA.CSTAProfile)(this)).CSTAConsultationCall(inValue);
            return retVal.ConsultationCallResponse;
        }
        
        /// <summary>
        /// Hidden from IntelliSense. It starts the channel operation with the already wrapped
        /// request and returns the channel's IAsyncResult unchanged.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult Elderix.Communicator.WebServices.CSTA.CSTAProfile.BeginCSTAConsultationCall(Elderix.Communicator.WebServices.CSTA.CSTAConsultationCallRequest request, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginCSTAConsultationCall(request, callback, asyncState);
        }
        
        /// <summary>
        /// Start of the Begin/End pair. The callback fires once the reply arrives. The returned
        /// IAsyncResult must go to EndCSTAConsultationCall on this same client to get the response
        /// or the exception.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginCSTAConsultationCall(Elderix.Communicator.WebServices.CSTA.ConsultationCall ConsultationCall, System.AsyncCallback callback, object asyncState) {
            Elderix.Communicator.WebServices.CSTA.CSTAConsultationCallRequest inValue = new Elderix.Communicator.WebServices.CSTA.CSTAConsultationCallRequest();
            inValue.ConsultationCall = ConsultationCall;
            // The interface cast reaches the explicit Begin member. callback and asyncState pass
            // straight through, so asyncState comes back as result.AsyncState.
            return ((Elderix.Communicator.WebServices.CSTA.CSTAProfile)(this)).BeginCSTAConsultationCall(inValue, callback, asyncState);
        }
        
        /// <summary>
        /// Hidden from IntelliSense. It returns the whole response message; the public End overload
        /// below unwraps it.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Elderix.Communicator.WebServices.CSTA.CSTAConsultationCallResponse Elderix.Communicator.WebServices.CSTA.CSTAProfile.EndCSTAConsultationCall(System.IAsyncResult result) {
            return base.Channel.EndCSTAConsultationCall(result);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public Elderix.Communicator.WebServices.CSTA.ConsultationCallResponse EndCSTAConsultationCall(System.IAsyncResult result) {
            Elderix.Communicator.WebServices.CSTA.CSTAConsultationCallResponse retVal = ((Elderix.Communicator.WebServices.CSTA.CSTAProfile)(this)).EndCSTAConsultationCall(result);
            return retVal.ConsultationCallResponse;
        }
        
        /// <summary>
        /// Called only by InvokeAsync with the array built in CSTAConsultationCallAsync. Index 0
        /// holds the ConsultationCall, and an element of another type would throw
        /// InvalidCastException here.
        /// </summary>
        private System.IAsyncResult OnBeginCSTAConsultationCall(object[] inValues, System.AsyncCallback callback, object asyncState) {
            Elderix.Communicator.WebServices.CSTA.ConsultationCall ConsultationCall = ((Elderix.Communicator.WebServices.CSTA.ConsultationCall)(inValues[0]));
            return this.BeginCSTAConsultationCall(ConsultationCall, callback, asyncState);
        }
        
        /// <summary>
        /// The one-element array becomes e.Results for CSTAConsultationCallCompletedEventArgs, so
        /// the response must stay at index 0.
        /// </summary>
        private object[] OnEndCSTAConsultationCall(System.IAsyncResult result) {
            Elderix.Communicator.WebServices.CSTA.ConsultationCallResponse retVal = this.EndCSTAConsultationCall(result);
            return new object[] {
                    retVal};
        }
        
        /// <summary>
        /// Posted to the captured SynchronizationContext. Without subscribers the outcome,
        /// including e.Error, is discarded.
        /// </summary>
        private void OnCSTAConsultationCallCompleted(object state) {
            if ((this.CSTAConsultationCallCompleted != null)) {
                System.ServiceModel.ClientBase<CSTAProfile>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<CSTAProfile>.InvokeAsyncCompletedEventArgs)(state));
                this.CSTAConsultationCallCompleted(this, new CSTAConsultationCallCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <summary>
        /// Sends null as userState, so overlapping consultation requests cannot be told apart in
        /// the handler.
        /// </summary>
        public void CSTAConsultationCallAsync(Elderix.Communicator.WebServices.CSTA.ConsultationCall ConsultationCall) {
            this.CSTAConsultationCallAsync(ConsultationCall, null);
        }
        
        /// <summary>
        /// Returns without waiting. Success, failure and cancellation all arrive through
        /// CSTAConsultationCallCompleted. The delegates are created once per client and reused
        /// afterwards.
        /// </summary>
        public void CSTAConsultationCallAsync(Elderix.Communicator.WebServices.CSTA.ConsultationCall ConsultationCall, object userState) {
            if ((this.onBeginCSTAConsultationCallDelegate == null)) {
                this.onBeginCSTAConsultationCallDelegate = new System.ServiceModel.ClientBase<CSTAProfile>.BeginOperationDelegate(this.OnBeginCSTAConsultationCall);
            }
            if ((this.onEndCSTAConsultationCallDelegate == null)) {
                this.onEndCSTAConsultationCallDelegate = new System.ServiceModel.ClientBase<CSTAProfile>.EndOperationDelegate(this.OnEndCSTAConsultationCall);
            }
            if ((this.onCSTAConsultationCallCompletedDelegate == null)) {
                this.onCSTAConsultationCallCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnCSTAConsultationCallCompleted);
            }
            // The request goes in as a one-element array; OnBeginCSTAConsultationCall reads it
            // back from index 0.
            base.InvokeAsync(this.onBeginCSTAConsultationCallDelegate, new object[] {
                        ConsultationCall}, this.onEndCSTAConsultationCallDelegate, this.onCSTAConsultationCallCompletedDelegate, userState);
        }
        
        /// <summary>
        /// Hidden from IntelliSense. It forwards the wrapped conference request to the channel
        /// unchanged.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Elderix.Communicator.WebServices.CSTA.CSTAConferenceCallResponse Elderix.Communicator.WebServices.CSTA.CSTAProfile.CSTAConferenceCall(Elderix.Communicator.WebServices.CSTA.CSTAConferenceCallRequest request) {
            return base.Channel.CSTAConferenceCall(request);
        }
        
        /// <summary>
        /// Blocking call. It wraps ConferenceCall in CSTAConferenceCallRequest and returns only the
        /// ConferenceCallResponse part of the reply. Faults and transport errors propagate as
        /// exceptions.
        /// </summary>
        public Elderix.Communicator.WebServices.CSTA.ConferenceCallResponse CSTAConferenceCall(Elderix.Communicator.WebServices.CSTA.ConferenceCall ConferenceCall) {
            Elderix.Communicator.WebServices.CSTA.CSTAConferenceCallRequest inValue = new Elderix.Communicator.WebServices.CSTA.CSTAConferenceCallRequest();
            inValue.ConferenceCall = ConferenceCall;
            // The interface cast is required to reach the explicit member that takes the request
            // wrapper.
            Elderix.Communicator.WebServices.CSTA.CSTAConferenceCallResponse retVal = ((Elderix.Communicator.WebServices.CSTA.CSTAProfile)(this)).CSTAConferenceCall(inValue);
            return retVal.ConferenceCallResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult Elderix.Communicator.WebServices.CSTA.CSTAProfile.BeginCSTAConferenceCall(Elderix.Communicator.WebServices.CSTA.CSTAConferenceCallRequest request, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginCSTAConferenceCall(request, callback, asyncState);
        }
        
        /// <summary>
        /// Begin half of the pair. Pass the returned IAsyncResult to EndCSTAConferenceCall on this
        /// client to collect the response or its exception.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginCSTAConferenceCall(Elderix.Communicator.WebServices.CSTA.ConferenceCall ConferenceCall, System.AsyncCallback callback, object asyncState) {
            Elderix.Communicator.WebServices.CSTA.CSTAConferenceCallRequest inValue = new Elderix.Communicator.WebServices.CSTA.CSTAConferenceCallRequest();
            inValue.ConferenceCall = ConferenceCall;
            return ((Elderix.Communicator.WebServices.CSTA.CSTAProfile)(this)).BeginCSTAConferenceCall(inValue, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Elderix.Communicator.WebServices.CSTA.CSTAConferenceCallResponse Elderix.Communicator.WebServices.CSTA.CSTAProfile.EndCSTAConferenceCall(System.IAsyncResult result) {
            return base.Channel.EndCSTAConferenceCall(result);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public Elderix.Communicator.WebServices.CSTA.ConferenceCallResponse EndCSTAConferenceCall(System.IAsyncResult result) {
            Elderix.Communicator.WebServices.CSTA.CSTAConferenceCallResponse retVal = ((Elderix.Communicator.WebServices.CSTA.CSTAProfile)(this)).EndCSTAConferenceCall(result);
            return retVal.ConferenceCallResponse;
        }
        
        /// <summary>
        /// Reads the ConferenceCall back from index 0 of the array built in
        /// CSTAConferenceCallAsync; the two must stay in step.
        /// </summary>
        private System.IAsyncResult OnBeginCSTAConferenceCall(object[] inValues, System.AsyncCallback callback, object asyncState) {
            Elderix.Communicator.WebServices.CSTA.ConferenceCall ConferenceCall = ((Elderix.Communicator.WebServices.CSTA.ConferenceCall)(inValues[0]));
            return this.BeginCSTAConferenceCall(ConferenceCall, callback, asyncState);
        }
        
        /// <summary>
        /// The response stays at index 0 because the completed-event args read it from e.Results.
        /// </summary>
        private object[] OnEndCSTAConferenceCall(System.IAsyncResult result) {
            Elderix.Communicator.WebServices.CSTA.ConferenceCallResponse retVal = this.EndCSTAConferenceCall(result);
            return new object[] {
                    retVal};
        }
        
        /// <summary>
        /// Runs on the SynchronizationContext captured at the Async call. With no handler attached,
        /// the result and any error are lost.
        /// </summary>
        private void OnCSTAConferenceCallCompleted(object state) {
            if ((this.CSTAConferenceCallCompleted != null)) {
                System.ServiceModel.ClientBase<CSTAProfile>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<CSTAProfile>.InvokeAsyncCompletedEventArgs)(state));
                this.CSTAConferenceCallCompleted(this, new CSTAConferenceCallCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <summary>
        /// userState is null, so concurrent conference requests look the same to handlers.
        /// </summary>
        public void CSTAConferenceCallAsync(Elderix.Communicator.WebServices.CSTA.ConferenceCall ConferenceCall) {
            this.CSTAConferenceCallAsync(ConferenceCall, null);
        }
        
        /// <summary>
        /// Non-blocking entry point that reports only through CSTAConferenceCallCompleted. The
        /// adapter delegates are cached in fields after the first call.
        /// </summary>
        public void CSTAConferenceCallAsync(Elderix.Communicator.WebServices.CSTA.ConferenceCall ConferenceCall, object userState) {
            if ((this.onBeginCSTAConferenceCallDelegate == null)) {
                this.onBeginCSTAConferenceCallDelegate = new System.ServiceModel.ClientBase<CSTAProfile>.BeginOperationDelegate(this.OnBeginCSTAConferenceCall);
            }
            if ((this.onEndCSTAConferenceCallDelegate == null)) {
                this.onEndCSTAConferenceCallDelegate = new System.ServiceModel.ClientBase<CSTAProfile>.EndOperationDelegate(this.OnEndCSTAConferenceCall);
            }
            if ((this.onCSTAConferenceCallCompletedDelegate == null)) {
                this.onCSTAConferenceCallCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnCSTAConferenceCallCompleted);
            }
            base.InvokeAsync(this.onBeginCSTAConferenceCallDelegate, new object[] {
                        ConferenceCall}, this.onEndCSTAConferenceCallDelegate, this.onCSTAConferenceCallCompletedDelegate, userState);
        }
        
        /// <summary>
        /// Hidden from IntelliSense. It passes the wrapped split request through to the channel.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Elderix.Communicator.WebServices.CSTA.CSTASplitConferenceCallResponse Elderix.Communicator.WebServices.CSTA.CSTAProfile.CSTASplitConferenceCall(Elderix.Communicator.WebServices.CSTA.CSTASplitConferenceCallRequest request) {
            return base.Channel.CSTASplitConferenceCall(request);
        }
        
        /// <summary>
        /// Blocking call. It returns just the SplitConferenceCallResponse body, and any fault
        /// surfaces as an exception.
        /// </summary>
        public Elderix.Communicator.WebServices.CSTA.SplitConferenceCallResponse CSTASplitConferenceCall(Elderix.Communicator.WebServices.CSTA.SplitConferenceCall SplitConferenceCall) {
            Elderix.Communicator.WebServices.CSTA.CSTASplitConferenceCallRequest inValue = new Elderix.Communicator.WebServices.CSTA.CSTASplitConferenceCallRequest();
            inValue.SplitConferenceCall = SplitConferenceCall;
            // The cast selects the explicit interface member that takes the request wrapper.
            Elderix.Communicator.WebServices.CSTA.CSTASplitConferenceCallResponse retVal = ((Elderix.Communicator.WebServices.CSTA.CSTAProfile)(this)).CSTASplitConferenceCall(inValue);
            return retVal.SplitConferenceCallResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult Elderix.Communicator.WebServices.CSTA.CSTAProfile.BeginCSTASplitConferenceCall(Elderix.Communicator.WebServices.CSTA.CSTASplitConferenceCallRequest request, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginCSTASplitConferenceCall(request, callback, asyncState);
        }
        
        /// <summary>
        /// Begin half. The returned IAsyncResult belongs to EndCSTASplitConferenceCall on this
        /// client.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginCSTASplitConferenceCall(Elderix.Communicator.WebServices.CSTA.SplitConferenceCall SplitConferenceCall, System.AsyncCallback callback, object asyncState) {
            Elderix.Communicator.WebServices.CSTA.CSTASplitConferenceCallRequest inValue = new Elderix.Communicator.WebServices.CSTA.CSTASplitConferenceCallRequest();
            inValue.SplitConferenceCall = SplitConferenceCall;
            return ((Elderix.Communicator.WebServices.CSTA.CSTAProfile)(this)).BeginCSTASplitConferenceCall(inValue, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Elderix.Communicator.WebServices.CSTA.CSTASplitConferenceCallResponse Elderix.Communicator.WebServices.CSTA.CSTAProfile.EndCSTASplitConferenceCall(System.IAsyncResult result) {
            return base.Channel.EndCSTASplitConferenceCall(result);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public Elderix.Communicator.WebServices.CSTA.SplitConferenceCallResponse EndCSTASplitConferenceCall(System.IAsyncResult result) {
            Elderix.Communicator.WebServices.CSTA.CSTASplitConferenceCallResponse retVal = ((Elderix.Communicator.WebServices.CSTA.CSTAProfile)(this)).EndCSTASplitConferenceCall(result);
            return retVal.SplitConferenceCallResponse;
        }
        
        /// <summary>
        /// Index 0 must hold the SplitConferenceCall placed there by CSTASplitConferenceCallAsync.
        /// </summary>
        private System.IAsyncResult OnBeginCSTASplitConferenceCall(object[] inValues, System.AsyncCallback callback, object asyncState) {
            Elderix.Communicator.WebServices.CSTA.SplitConferenceCall SplitConferenceCall = ((Elderix.Communicator.WebServices.CSTA.SplitConferenceCall)(inValues[0]));
            return this.BeginCSTASplitConferenceCall(SplitConferenceCall, callback, asyncState);
        }
        
        /// <summary>
        /// e.Results receives this array; the response stays at index 0.
        /// </summary>
        private object[] OnEndCSTASplitConferenceCall(System.IAsyncResult result) {
            Elderix.Communicator.WebServices.CSTA.SplitConferenceCallResponse retVal = this.EndCSTASplitConferenceCall(result);
            return new object[] {
                    retVal};
        }
        
        /// <summary>
        /// Posted to the captured SynchronizationContext; dropped if nobody subscribed.
        /// </summary>
        private void OnCSTASplitConferenceCallCompleted(object state) {
            if ((this.CSTASplitConferenceCallCompleted != null)) {
                System.ServiceModel.ClientBase<CSTAProfile>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<CSTAProfile>.InvokeAsyncCompletedEventArgs)(state));
                this.CSTASplitConferenceCallCompleted(this, new CSTASplitConferenceCallCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <summary>
        /// A null userState leaves handlers no way to tell requests apart.
        /// </summary>
        public void CSTASplitConferenceCallAsync(Elderix.Communicator.WebServices.CSTA.SplitConferenceCall SplitConferenceCall) {
            this.CSTASplitConferenceCallAsync(SplitConferenceCall, null);
        }
        
        /// <summary>
        /// Returns at once. The adapter delegates are cached after first use, and the outcome
        /// arrives only through CSTASplitConferenceCallCompleted.
        /// </summary>
        public void CSTASplitConferenceCallAsync(Elderix.Communicator.WebServices.CSTA.SplitConferenceCall SplitConferenceCall, object userState) {
            if ((this.onBeginCSTASplitConferenceCallDelegate == null)) {
                this.onBeginCSTASplitConferenceCallDelegate = new System.ServiceModel.ClientBase<CSTAProfile>.BeginOperationDelegate(this.OnBeginCSTASplitConferenceCall);
            }
            if ((this.onEndCSTASplitConferenceCallDelegate == null)) {
                this.onEndCSTASplitConferenceCallDelegate = new System.ServiceModel.ClientBase<CSTAProfile>.EndOperationDelegate(this.OnEndCSTASplitConferenceCall);
            }
            if ((this.onCSTASplitConferenceCallCompletedDelegate == null)) {
                this.onCSTASplitConferenceCallCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnCSTASplitConferenceCallCompleted);
            }
            base.InvokeAsync(this.onBeginCSTASplitConferenceCallDelegate, new object[] {
                        SplitConferenceCall}, this.onEndCSTASplitConferenceCallDelegate, this.onCSTASplitConferenceCallCompletedDelegate, userState);
        }
        
        /// <summary>
        /// Hidden from IntelliSense. The wrapped alternate request goes to the channel unchanged.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Elderix.Communicator.WebServices.CSTA.CSTAAlternateCallResponse Elderix.Communicator.WebServices.CSTA.CSTAProfile.CSTAAlternateCall(Elderix.Communicator.WebServices.CSTA.CSTAAlternateCallRequest request) {
            return base.Channel.CSTAAlternateCall(request);
        }
        
        /// <summary>
        /// Blocking call that unwraps AlternateCallResponse from the reply. Faults surface as
        /// exceptions.
        /// </summary>
        public Elderix.Communicator.WebServices.CSTA.AlternateCallResponse CSTAAlternateCall(Elderix.Communicator.WebServices.CSTA.AlternateCall AlternateCall) {
            Elderix.Communicator.WebServices.CSTA.CSTAAlternateCallRequest inValue = new Elderix.Communicator.WebServices.CSTA.CSTAAlternateCallRequest();
            inValue.AlternateCall = AlternateCall;
            // The cast reaches the explicit member; without it this public overload cannot accept
            // the wrapper type.
            Elderix.Communicator.WebServices.CSTA.CSTAAlternateCallResponse retVal = ((Elderix.Communicator.WebServices.CSTA.CSTAProfile)(this)).CSTAAlternateCall(inValue);
            return retVal.AlternateCallResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult Elderix.Communicator.WebServices.CSTA.CSTAProfile.BeginCSTAAlternateCall(Elderix.Communicator.WebServices.CSTA.CSTAAlternateCallRequest request, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginCSTAAlternateCall(request, callback, asyncState);
        }
        
        /// <summary>
        /// Begin half. Finish it with EndCSTAAlternateCall on this client.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginCSTAAlternateCall(Elderix.Communicator.WebServices.CSTA.AlternateCall AlternateCall, System.AsyncCallback callback, object asyncState) {
            Elderix.Communicator.WebServices.CSTA.CSTAAlternateCallRequest inValue = new Elderix.Communicator.WebServices.CSTA.CSTAAlternateCallRequest();
            inValue.AlternateCall = AlternateCall;
            return ((Elderix.Communicator.WebServices.CSTA.CSTAProfile)(this)).BeginCSTAAlternateCall(inValue, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Elderix.Communicator.WebServices.CSTA.CSTAAlternateCallResponse Elderix.Communicator.WebServices.CSTA.CSTAProfile.EndCSTAAlternateCall(System.IAsyncResult result) {
            return base.Channel.EndCSTAAlternateCall(result);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public Elderix.Communicator.WebServices.CSTA.AlternateCallResponse EndCSTAAlternateCall(System.IAsyncResult result) {
            Elderix.Communicator.WebServices.CSTA.CSTAAlternateCallResponse retVal = ((Elderix.Communicator.WebServices.CSTA.CSTAProfile)(this)).EndCSTAAlternateCall(result);
            return retVal.AlternateCallResponse;
        }
        
        /// <summary>
        /// Relies on CSTAAlternateCallAsync having put the AlternateCall at index 0.
        /// </summary>
        private System.IAsyncResult OnBeginCSTAAlternateCall(object[] inValues, System.AsyncCallback callback, object asyncState) {
            Elderix.Communicator.WebServices.CSTA.AlternateCall AlternateCall = ((Elderix.Communicator.WebServices.CSTA.AlternateCall)(inValues[0]));
            return this.BeginCSTAAlternateCall(AlternateCall, callback, asyncState);
        }
        
        /// <summary>
        /// The one-element layout is what CSTAAlternateCallCompletedEventArgs receives as
        /// e.Results.
        /// </summary>
        private object[] OnEndCSTAAlternateCall(System.IAsyncResult result) {
            Elderix.Communicator.WebServices.CSTA.AlternateCallResponse retVal = this.EndCSTAAlternateCall(result);
            return new object[] {
                    retVal};
        }
        
        /// <summary>
        /// Handlers run on the captured context; with none attached, the outcome is discarded.
        /// </summary>
        private void OnCSTAAlternateCallCompleted(object state) {
            if ((this.CSTAAlternateCallCompleted != null)) {
                System.ServiceModel.ClientBase<CSTAProfile>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<CSTAProfile>.InvokeAsyncCompletedEventArgs)(state));
                this.CSTAAlternateCallCompleted(this, new CSTAAlternateCallCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <summary>
        /// Null userState: overlapping alternate requests share the same e.UserState.
        /// </summary>
        public void CSTAAlternateCallAsync(Elderix.Communicator.WebServices.CSTA.AlternateCall AlternateCall) {
            this.CSTAAlternateCallAsync(AlternateCall, null);
        }
        
        /// <summary>
        /// Event-based entry point. The delegates are built once, and the result comes back only
        /// via CSTAAlternateCallCompleted.
        /// </summary>
        public void CSTAAlternateCallAsync(Elderix.Communicator.WebServices.CSTA.AlternateCall AlternateCall, object userState) {
            if ((this.onBeginCSTAAlternateCallDelegate == null)) {
                this.onBeginCSTAAlternateCallDelegate = new System.ServiceModel.ClientBase<CSTAProfile>.BeginOperationDelegate(this.OnBeginCSTAAlternateCall);
            }
            if ((this.onEndCSTAAlternateCallDelegate == null)) {
                this.onEndCSTAAlternateCallDelegate = new System.ServiceModel.ClientBase<CSTAProfile>.EndOperationDelegate(this.OnEndCSTAAlternateCall);
            }
            if ((this.onCSTAAlternateCallCompletedDelegate == null)) {
                this.onCSTAAlternateCallCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnCSTAAlternateCallCompleted);
            }
            base.InvokeAsync(this.onBeginCSTAAlternateCallDelegate, new object[] {
                        AlternateCall}, this.onEndCSTAAlternateCallDelegate, this.onCSTAAlternateCallCompletedDelegate, userState);
        }
        
        /// <summary>
        /// Hidden from IntelliSense. It forwards the wrapped transfer request to the channel.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Elderix.Communicator.WebServices.CSTA.CSTATransferCallResponse Elderix.Communicator.WebServices.CSTA.CSTAProfile.CSTATransferCall(Elderix.Communicator.WebServices.CSTA.CSTATransferCallRequest request) {
            return base.Channel.CSTATransferCall(request);
        }
        
        /// <summary>
        /// Blocking call that returns only TransferCallResponse. Transport errors and faults
        /// propagate to the caller.
        /// </summary>
        public Elderix.Communicator.WebServices.CSTA.TransferCallResponse CSTATransferCall(Elderix.Communicator.WebServices.CSTA.TransferCall TransferCall) {
            Elderix.Communicator.WebServices.CSTA.CSTATransferCallRequest inValue = new Elderix.Communicator.WebServices.CSTA.CSTATransferCallRequest();
            inValue.TransferCall = TransferCall;
            // The interface cast reaches the explicit member taking CSTATransferCallRequest.
            Elderix.Communicator.WebServices.CSTA.CSTATransferCallResponse retVal = ((Elderix.Communicator.WebServices.CSTA.CSTAProfile)(this)).CSTATransferCall(inValue);
            return retVal.TransferCallResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult Elderix.Communicator.WebServices.CSTA.CSTAProfile.BeginCSTATransferCall(Elderix.Communicator.WebServices.CSTA.CSTATransferCallRequest request, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginCSTATransferCall(request, callback, asyncState);
        }
        
        /// <summary>
        /// Begin half. The IAsyncResult must be passed to EndCSTATransferCall on this client.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginCSTATransferCall(Elderix.Communicator.WebServices.CSTA.TransferCall TransferCall, System.AsyncCallback callback, object asyncState) {
            Elderix.Communicator.WebServices.CSTA.CSTATransferCallRequest inValue = new Elderix.Communicator.WebServices.CSTA.CSTATransferCallRequest();
            inValue.TransferCall = TransferCall;
            return ((Elderix.Communicator.WebServices.CSTA.CSTAProfile)(this)).BeginCSTATransferCall(inValue, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Elderix.Communicator.WebServices.CSTA.CSTATransferCallResponse Elderix.Communicator.WebServices.CSTA.CSTAProfile.EndCSTATransferCall(System.IAsyncResult result) {
            return base.Channel.EndCSTATransferCall(result);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public Elderix.Communicator.WebServices.CSTA.TransferCallResponse EndCSTATransferCall(System.IAsyncResult result) {
            Elderix.Communicator.WebServices.CSTA.CSTATransferCallResponse retVal = ((Elderix.Communicator.WebServices.CSTA.CSTAProfile)(this)).EndCSTATransferCall(result);
            return retVal.TransferCallResponse;
        }
        
        /// <summary>
        /// Index 0 holds the TransferCall placed there by CSTATransferCallAsync.
        /// </summary>
        private System.IAsyncResult OnBeginCSTATransferCall(object[] inValues, System.AsyncCallback callback, object asyncState) {
            Elderix.Communicator.WebServices.CSTA.TransferCall TransferCall = ((Elderix.Communicator.WebServices.CSTA.TransferCall)(inValues[0]));
            return this.BeginCSTATransferCall(TransferCall, callback, asyncState);
        }
        
        /// <summary>
        /// Keep the response at index 0; it becomes e.Results for the completed-event args.
        /// </summary>
        private object[] OnEndCSTATransferCall(System.IAsyncResult result) {
            Elderix.Communicator.WebServices.CSTA.TransferCallResponse retVal = this.EndCSTATransferCall(result);
            return new object[] {
                    retVal};
        }
        
        /// <summary>
        /// Posted to the captured context and skipped when nobody listens, so errors are then lost.
        /// </summary>
        private void OnCSTATransferCallCompleted(object state) {
            if ((this.CSTATransferCallCompleted != null)) {
                System.ServiceModel.ClientBase<CSTAProfile>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<CSTAProfile>.InvokeAsyncCompletedEventArgs)(state));
                this.CSTATransferCallCompleted(this, new CSTATransferCallCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <summary>
        /// Null userState, so handlers cannot distinguish concurrent transfers.
        /// </summary>
        public void CSTATransferCallAsync(Elderix.Communicator.WebServices.CSTA.TransferCall TransferCall) {
            this.CSTATransferCallAsync(TransferCall, null);
        }
        
        /// <summary>
        /// Returns immediately. Delegates are cached after the first call, and the outcome arrives
        /// only through CSTATransferCallCompleted.
        /// </summary>
        public void CSTATransferCallAsync(Elderix.Communicator.WebServices.CSTA.TransferCall TransferCall, object userState) {
            if ((this.onBeginCSTATransferCallDelegate == null)) {
                this.onBeginCSTATransferCallDelegate = new System.ServiceModel.ClientBase<CSTAProfile>.BeginOperationDelegate(this.OnBeginCSTATransferCall);
            }
            if ((this.onEndCSTATransferCallDelegate == null)) {
                this.onEndCSTATransferCallDelegate = new System.ServiceModel.ClientBase<CSTAProfile>.EndOperationDelegate(this.OnEndCSTATransferCall);
            }
            if ((this.onCSTATransferCallCompletedDelegate == null)) {
                this.onCSTATransferCallCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnCSTATransferCallCompleted);
            }
            base.InvokeAsync(this.onBeginCSTATransferCallDelegate, new object[] {
                        TransferCall}, this.onEndCSTATransferCallDelegate, this.onCSTATransferCallCompletedDelegate, userState);
        }
        
        /// <summary>
        /// Hidden from IntelliSense. It hands the wrapped reconnect request straight to the
        /// channel.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Elderix.Communicator.WebServices.CSTA.CSTAReconnectCallResponse Elderix.Communicator.WebServices.CSTA.CSTAProfile.CSTAReconnectCall(Elderix.Communicator.WebServices.CSTA.CSTAReconnectCallRequest request) {
            return base.Channel.CSTAReconnectCall(request);
        }
        
        /// <summary>
        /// Blocking call returning only ReconnectCallResponse. Faults surface as exceptions.
        /// </summary>
        public Elderix.Communicator.WebServices.CSTA.ReconnectCallResponse CSTAReconnectCall(Elderix.Communicator.WebServices.CSTA.ReconnectCall ReconnectCall) {
            Elderix.Communicator.WebServices.CSTA.CSTAReconnectCallRequest inValue = new Elderix.Communicator.WebServices.CSTA.CSTAReconnectCallRequest();
            inValue.ReconnectCall = ReconnectCall;
            // The cast is needed to call the explicit member taking the request wrapper.
            Elderix.Communicator.WebServices.CSTA.CSTAReconnectCallResponse retVal = ((Elderix.Communicator.WebServices.CSTA.CSTAProfile)(this)).CSTAReconnectCall(inValue);
            return retVal.ReconnectCallResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult Elderix.Communicator.WebServices.CSTA.CSTAProfile.BeginCSTAReconnectCall(Elderix.Communicator.WebServices.CSTA.CSTAReconnectCallRequest request, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginCSTAReconnectCall(request, callback, asyncState);
        }
        
        /// <summary>
        /// Begin half. Complete it with EndCSTAReconnectCall on this client.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginCSTAReconnectCall(Elderix.Communicator.WebServices.CSTA.ReconnectCall ReconnectCall, System.AsyncCallback callback, object asyncState) {
            Elderix.Communicator.WebServices.CSTA.CSTAReconnectCallRequest inValue = new Elderix.Communicator.WebServices.CSTA.CSTAReconnectCallRequest();
            inValue.ReconnectCall = ReconnectCall;
            return ((Elderix.Communicator.WebServices.CSTA.CSTAProfile)(this)).BeginCSTAReconnectCall(inValue, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Elderix.Communicator.WebServices.CSTA.CSTAReconnectCallResponse Elderix.Communicator.WebServices.CSTA.CSTAProfile.EndCSTAReconnectCall(System.IAsyncResult result) {
            return base.Channel.EndCSTAReconnectCall(result);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public Elderix.Communicator.WebServices.CSTA.ReconnectCallResponse EndCSTAReconnectCall(System.IAsyncResult result) {
            Elderix.Communicator.WebServices.CSTA.CSTAReconnectCallResponse retVal = ((Elderix.Communicator.WebServices.CSTA.CSTAProfile)(this)).EndCSTAReconnectCall(result);
            return retVal.ReconnectCallResponse;
        }
        
        /// <summary>
        /// Reads the ReconnectCall from index 0 of the array built in CSTAReconnectCallAsync.
        /// </summary>
        private System.IAsyncResult OnBeginCSTAReconnectCall(object[] inValues, System.AsyncCallback callback, object asyncState) {
            Elderix.Communicator.WebServices.CSTA.ReconnectCall ReconnectCall = ((Elderix.Communicator.WebServices.CSTA.ReconnectCall)(inValues[0]));
            return this.BeginCSTAReconnectCall(ReconnectCall, callback, asyncState);
        }
        
        /// <summary>
        /// e.Results gets this one-element array, with the response at index 0.
        /// </summary>
        private object[] OnEndCSTAReconnectCall(System.IAsyncResult result) {
            Elderix.Communicator.WebServices.CSTA.ReconnectCallResponse retVal = this.EndCSTAReconnectCall(result);
            return new object[] {
                    retVal};
        }
        
        /// <summary>
        /// Runs on the captured SynchronizationContext; with no subscriber, the outcome is dropped.
        /// </summary>
        private void OnCSTAReconnectCallCompleted(object state) {
            if ((this.CSTAReconnectCallCompleted != null)) {
                System.ServiceModel.ClientBase<CSTAProfile>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<CSTAProfile>.InvokeAsyncCompletedEventArgs)(state));
                this.CSTAReconnectCallCompleted(this, new CSTAReconnectCallCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <summary>
        /// userState is null, so requests cannot be told apart in the handler.
        /// </summary>
        public void CSTAReconnectCallAsync(Elderix.Communicator.WebServices.CSTA.ReconnectCall ReconnectCall) {
            this.CSTAReconnectCallAsync(ReconnectCall, null);
        }
        
        /// <summary>
        /// Non-blocking. The delegates are cached on first use, and the result arrives only via
        /// CSTAReconnectCallCompleted.
        /// </summary>
        public void CSTAReconnectCallAsync(Elderix.Communicator.WebServices.CSTA.ReconnectCall ReconnectCall, object userState) {
            if ((this.onBeginCSTAReconnectCallDelegate == null)) {
                this.onBeginCSTAReconnectCallDelegate = new System.ServiceModel.ClientBase<CSTAProfile>.BeginOperationDelegate(this.OnBeginCSTAReconnectCall);
            }
            if ((this.onEndCSTAReconnectCallDelegate == null)) {
                this.onEndCSTAReconnectCallDelegate = new System.ServiceModel.ClientBase<CSTAProfile>.EndOperationDelegate(this.OnEndCSTAReconnectCall);
            }
            if ((this.onCSTAReconnectCallCompletedDelegate == null)) {
                this.onCSTAReconnectCallCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnCSTAReconnectCallCompleted);
            }
            base.InvokeAsync(this.onBeginCSTAReconnectCallDelegate, new object[] {
                        ReconnectCall}, this.onEndCSTAReconnectCallDelegate, this.onCSTAReconnectCallCompletedDelegate, userState);
        }
        
        /// <summary>
        /// Hidden from IntelliSense. It forwards the wrapped DialDigits request to the channel.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Elderix.Communicator.WebServices.CSTA.CSTADialDigitsCallResponse Elderix.Communicator.WebServices.CSTA.CSTAProfile.CSTADialDigitsCall(Elderix.Communicator.WebServices.CSTA.CSTADialDigitsCallRequest request) {
            return base.Channel.CSTADialDigitsCall(request);
        }
        
        /// <summary>
        /// Blocking call. The operation is named ...Call, but the body types are DialDigits and
        /// DialDigitsResponse; only DialDigitsResponse is returned.
        /// </summary>
        public Elderix.Communicator.WebServices.CSTA.DialDigitsResponse CSTADialDigitsCall(Elderix.Communicator.WebServices.CSTA.DialDigits DialDigits) {
            Elderix.Communicator.WebServices.CSTA.CSTADialDigitsCallRequest inValue = new Elderix.Communicator.WebServices.CSTA.CSTADialDigitsCallRequest();
            inValue.DialDigits = DialDigits;
            // The interface cast reaches the explicit member that takes CSTADialDigitsCallRequest.
            Elderix.Communicator.WebServices.CSTA.CSTADialDigitsCallResponse retVal = ((Elderix.Communicator.WebServices.CSTA.CSTAProfile)(this)).CSTADialDigitsCall(inValue);
            return retVal.DialDigitsResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult Elderix.Communicator.WebServices.CSTA.CSTAProfile.BeginCSTADialDigitsCall(Elderix.Communicator.WebServices.CSTA.CSTADialDigitsCallRequest request, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginCSTADialDigitsCall(request, callback, asyncState);
        }
        
        /// <summary>
        /// Begin half. Pair it with EndCSTADialDigitsCall on this client.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginCSTADialDigitsCall(Elderix.Communicator.WebServices.CSTA.DialDigits DialDigits, System.AsyncCallback callback, object asyncState) {
            Elderix.Communicator.WebServices.CSTA.CSTADialDigitsCallRequest inValue = new Elderix.Communicator.WebServices.CSTA.CSTADialDigitsCallRequest();
            inValue.DialDigits = DialDigits;
            return ((Elderix.Communicator.WebServices.CSTA.CSTAProfile)(this)).BeginCSTADialDigitsCall(inValue, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Elderix.Communicator.WebServices.CSTA.CSTADialDigitsCallResponse Elderix.Communicator.WebServices.CSTA.CSTAProfile.EndCSTADialDigitsCall(System.IAsyncResult result) {
            return base.Channel.EndCSTADialDigitsCall(result);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public Elderix.Communicator.WebServices.CSTA.DialDigitsResponse EndCSTADialDigitsCall(System.IAsyncResult result) {
            Elderix.Communicator.WebServices.CSTA.CSTADialDigitsCallResponse retVal = ((Elderix.Communicator.WebServices.CSTA.CSTAProfile)(this)).EndCSTADialDigitsCall(result);
            return retVal.DialDigitsResponse;
        }
        
        /// <summary>
        /// Index 0 must hold the DialDigits value placed there by CSTADialDigitsCallAsync.
        /// </summary>
        private System.IAsyncResult OnBeginCSTADialDigitsCall(object[] inValues, System.AsyncCallback callback, object asyncState) {
            Elderix.Communicator.WebServices.CSTA.DialDigits DialDigits = ((Elderix.Communicator.WebServices.CSTA.DialDigits)(inValues[0]));
            return this.BeginCSTADialDigitsCall(DialDigits, callback, asyncState);
        }
        
        /// <summary>
        /// The response stays at index 0 for the completed-event args.
        /// </summary>
        private object[] OnEndCSTADialDigitsCall(System.IAsyncResult result) {
            Elderix.Communicator.WebServices.CSTA.DialDigitsResponse retVal = this.EndCSTADialDigitsCall(result);
            return new object[] {
                    retVal};
        }
        
        /// <summary>
        /// Posted to the captured context; ignored when no handler is attached.
        /// </summary>
        private void OnCSTADialDigitsCallCompleted(object state) {
            if ((this.CSTADialDigitsCallCompleted != null)) {
                System.ServiceModel.ClientBase<CSTAProfile>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<CSTAProfile>.InvokeAsyncCompletedEventArgs)(state));
                this.CSTADialDigitsCallCompleted(this, new CSTADialDigitsCallCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <summary>
        /// Null userState leaves handlers unable to separate overlapping digit requests.
        /// </summary>
        public void CSTADialDigitsCallAsync(Elderix.Communicator.WebServices.CSTA.DialDigits DialDigits) {
            this.CSTADialDigitsCallAsync(DialDigits, null);
        }
        
        /// <summary>
        /// Returns at once. The delegates are cached, and the outcome arrives only via
        /// CSTADialDigitsCallCompleted.
        /// </summary>
        public void CSTADialDigitsCallAsync(Elderix.Communicator.WebServices.CSTA.DialDigits DialDigits, object userState) {
            if ((this.onBeginCSTADialDigitsCallDelegate == null)) {
                this.onBeginCSTADialDigitsCallDelegate = new System.ServiceModel.ClientBase<CSTAProfile>.BeginOperationDelegate(this.OnBeginCSTADialDigitsCall);
            }
            if ((this.onEndCSTADialDigitsCallDelegate == null)) {
                this.onEndCSTADialDigitsCallDelegate = new System.ServiceModel.ClientBase<CSTAProfile>.EndOperationDelegate(this.OnEndCSTADialDigitsCall);
            }
            if ((this.onCSTADialDigitsCallCompletedDelegate == null)) {
                this.onCSTADialDigitsCallCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnCSTADialDigitsCallCompleted);
            }
            base.InvokeAsync(this.onBeginCSTADialDigitsCallDelegate, new object[] {
                        DialDigits}, this.onEndCSTADialDigitsCallDelegate, this.onCSTADialDigitsCallCompletedDelegate, userState);
        }
        
        /// <summary>
        /// Hidden from IntelliSense. It passes the wrapped intrude request to the channel
        /// unchanged.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Elderix.Communicator.WebServices.CSTA.CSTAIntrudeCallResponse Elderix.Communicator.WebServices.CSTA.CSTAProfile.CSTAIntrudeCall(Elderix.Communicator.WebServices.CSTA.CSTAIntrudeCallRequest request) {
            return base.Channel.CSTAIntrudeCall(request);
        }
        
        /// <summary>
        /// Blocking call that returns only IntrudeCallResponse. Faults and transport errors
        /// propagate as exceptions.
        /// </summary>
        public Elderix.Communicator.WebServices.CSTA.IntrudeCallResponse CSTAIntrudeCall(Elderix.Communicator.WebServices.CSTA.IntrudeCall IntrudeCall) {
            Elderix.Communicator.WebServices.CSTA.CSTAIntrudeCallRequest inValue = new Elderix.Communicator.WebServices.CSTA.CSTAIntrudeCallRequest();
            inValue.IntrudeCall = IntrudeCall;
            // The cast is required to reach the explicit interface member taking the wrapper.
            Elderix.Communicator.WebServices.CSTA.CSTAIntrudeCallResponse retVal = ((Elderix.Communicator.WebServices.CSTA.CSTAProfile)(this)).CSTAIntrudeCall(inValue);
            return retVal.IntrudeCallResponse;
        }
    }
}
