/*
 * Exposes call intrusion, call-related callback, and the auto-answer, do-not-disturb and
 * message-waiting-indicator get/set operations of a CSTA service as client methods over the WCF
 * channel held by ClientBase. Each operation is layered: an explicit CSTAProfile member forwards a
 * ready request message straight to base.Channel; public overloads take the bare payload, wrap it
 * in the request type, reach the explicit member through a cast and unwrap the response body. The
 * event-based Async methods go through ClientBase.InvokeAsync, using private OnBegin/OnEnd
 * adapters that convert between object arrays and typed calls, then raise a per-operation
 * Completed event. The three adapter delegates per operation live in instance fields, built on
 * first use and reused afterwards.
 */
namespace Elderix.Communicator.WebServices.CSTA
{
    public partial class CSTAProfileClient : System.ServiceModel.ClientBase<CSTAProfile>, CSTAProfile
    {
        /// <summary>
        /// Explicit interface member, reachable only through a CSTAProfile reference; it hands the
        /// already-built request message to the channel proxy unchanged. The IAsyncResult it
        /// returns must later be passed to the matching end member to collect the response.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult CSTAProfile.BeginCSTAIntrudeCall(CSTAIntrudeCallRequest request, System.AsyncCallback callback, object asyncState)
        {
            return base.Channel.BeginCSTAIntrudeCall(request, callback, asyncState);
        }

        /// <summary>
        /// Caller-facing begin form: wraps the bare IntrudeCall payload in a new
        /// CSTAIntrudeCallRequest and calls the explicit member. The cast to CSTAProfile is what
        /// selects that member, since explicit implementations are not visible on the class type.
        /// callback and asyncState pass through untouched to the channel.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginCSTAIntrudeCall(IntrudeCall IntrudeCall, System.AsyncCallback callback, object asyncState)
        {
            CSTAIntrudeCallRequest inValue = new CSTAIntrudeCallRequest();
            inValue.IntrudeCall = IntrudeCall;
            return ((CSTAProfile)(this)).BeginCSTAIntrudeCall(inValue, callback, asyncState);
        }

        /// <summary>
        /// Returns the whole response message; result must come from a begin call on this client's
        /// channel, and errors from the completed exchange are raised here rather than at begin
        /// time.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        CSTAIntrudeCallResponse CSTAProfile.EndCSTAIntrudeCall(System.IAsyncResult result)
        {
            return base.Channel.EndCSTAIntrudeCall(result);
        }

        /// <summary>
        /// Public end form that unwraps the IntrudeCallResponse body. It has the same parameter
        /// list as the explicit member above, so the cast on the next line matters: calling
        /// EndCSTAIntrudeCall(result) on this directly would bind back to this same method and
        /// recurse instead of reaching the channel.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public IntrudeCallResponse EndCSTAIntrudeCall(System.IAsyncResult result)
        {
            CSTAIntrudeCallResponse retVal = ((CSTAProfile)(this)).EndCSTAIntrudeCall(result);
            return retVal.IntrudeCallResponse;
        }

        /// <summary>
        /// Adapter with the BeginOperationDelegate shape. InvokeAsync hands back the array built in
        /// CSTAIntrudeCallAsync, so index 0 holds the IntrudeCall payload passed by the caller.
        /// </summary>
        private System.IAsyncResult OnBeginCSTAIntrudeCall(object[] inValues, System.AsyncCallback callback, object asyncState)
        {
            IntrudeCall IntrudeCall = ((IntrudeCall)(inValues[0]));
            return this.BeginCSTAIntrudeCall(IntrudeCall, callback, asyncState);
        }

        /// <summary>
        /// Adapter with the EndOperationDelegate shape: completes the call through the typed end
        /// method and packs the single response into a one-element array, which InvokeAsync exposes
        /// as Results on InvokeAsyncCompletedEventArgs.
        /// </summary>
        private object[] OnEndCSTAIntrudeCall(System.IAsyncResult result)
        {
            IntrudeCallResponse retVal = this.EndCSTAIntrudeCall(result);
            return new object[] {
                    retVal};
        }

        /// <summary>
        /// SendOrPostCallback that InvokeAsync posts once the operation finishes; state is the
        /// InvokeAsyncCompletedEventArgs it produced, carrying results, error, cancellation flag
        /// and the caller's userState.
        /// </summary>
        private void OnCSTAIntrudeCallCompleted(object state)
        {
            // With no subscriber the outcome, including any Error, is dropped without notice.
            if ((this.CSTAIntrudeCallCompleted != null))
            {
                // The generic args are copied field by field into the operation-specific args
                // type, so handlers receive a typed event instead of a raw object array.
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.CSTAIntrudeCallCompleted(this, new CSTAIntrudeCallCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            } 
        }

        /// <summary>
        /// Convenience overload that passes a null userState, so handlers cannot tell concurrent
        /// intrude calls apart by UserState.
        /// </summary>
        public void CSTAIntrudeCallAsync(IntrudeCall IntrudeCall)
        {
            this.CSTAIntrudeCallAsync(IntrudeCall, null);
        }

        /// <summary>
        /// Event-based entry point: returns at once and reports the outcome through
        /// CSTAIntrudeCallCompleted.
        /// </summary>
        public void CSTAIntrudeCallAsync(IntrudeCall IntrudeCall, object userState)
        {
            // The three delegates are built lazily and cached in instance fields, so repeated
            // calls reuse the same delegate objects instead of allocating new ones each time.
            if ((this.onBeginCSTAIntrudeCallDelegate == null))
            {
                this.onBeginCSTAIntrudeCallDelegate = new BeginOperationDelegate(this.OnBeginCSTAIntrudeCall);
            }
            if ((this.onEndCSTAIntrudeCallDelegate == null))
            {
                this.onEndCSTAIntrudeCallDelegate = new EndOperationDelegate(this.OnEndCSTAIntrudeCall);
            }
            if ((this.onCSTAIntrudeCallCompletedDelegate == null))
            {
                this.onCSTAIntrudeCallCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnCSTAIntrudeCallCompleted);
            }
            // InvokeAsync calls the begin adapter with the one-element array, the end adapter when
            // the channel completes, then posts the completed callback through the synchronization
            // context captured at this call, so from a UI thread the event is raised back on that
            // thread. Example: CSTAIntrudeCallAsync(x, token) sends new object[]{x};
            // OnBeginCSTAIntrudeCall takes x from index 0, and the handler later sees token as
            // UserState and the response at Results index 0.
            base.InvokeAsync(this.onBeginCSTAIntrudeCallDelegate, new object[] {
                        IntrudeCall}, this.onEndCSTAIntrudeCallDelegate, this.onCSTAIntrudeCallCompletedDelegate, userState);
        }

        /// <summary>
        /// Synchronous explicit member: blocks the calling thread until the channel returns the
        /// CSTACallBackCallRelatedResponse message or throws.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        CSTACallBackCallRelatedResponse CSTAProfile.CSTACallBackCallRelated(CSTACallBackCallRelatedRequest request)
        {
            return base.Channel.CSTACallBackCallRelated(request);
        }

        /// <summary>
        /// Blocking caller-facing form: wraps CallBack in a request message, sends it through the
        /// explicit member reached by the cast and returns only the CallBackResponse body. It runs
        /// on the calling thread, so calling it from a UI thread stalls that thread for the whole
        /// round trip.
        /// </summary>
        public CallBackResponse CSTACallBackCallRelated(CallBack CallBack)
        {
            CSTACallBackCallRelatedRequest inValue = new CSTACallBackCallRelatedRequest();
            inValue.CallBack = CallBack;
            CSTACallBackCallRelatedResponse retVal = ((CSTAProfile)(this)).CSTACallBackCallRelated(inValue);
            return retVal.CallBackResponse;
        }

        /// <summary>
        /// Starts the call-related callback without blocking; the returned IAsyncResult must be
        /// passed to EndCSTACallBackCallRelated to obtain the response or its error.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult CSTAProfile.BeginCSTACallBackCallRelated(CSTACallBackCallRelatedRequest request, System.AsyncCallback callback, object asyncState)
        {
            return base.Channel.BeginCSTACallBackCallRelated(request, callback, asyncState);
        }

        /// <summary>
        /// Same wrapping as the synchronous form, but returns as soon as the channel starts the
        /// exchange; callback runs when it completes, and asyncState comes back on the
        /// IAsyncResult.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginCSTACallBackCallRelated(CallBack CallBack, System.AsyncCallback callback, object asyncState)
        {
            CSTACallBackCallRelatedRequest inValue = new CSTACallBackCallRelatedRequest();
            inValue.CallBack = CallBack;
            return ((CSTAProfile)(this)).BeginCSTACallBackCallRelated(inValue, callback, asyncState);
        }

        /// <summary>
        /// Ends the exchange on the channel and returns the full response message, raising any
        /// error the exchange produced.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        CSTACallBackCallRelatedResponse CSTAProfile.EndCSTACallBackCallRelated(System.IAsyncResult result)
        {
            return base.Channel.EndCSTACallBackCallRelated(result);
        }

        /// <summary>
        /// Unwraps CallBackResponse; as with the other end methods, the cast avoids binding to this
        /// method itself, which shares the same parameter list.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public CallBackResponse EndCSTACallBackCallRelated(System.IAsyncResult result)
        {
            CSTACallBackCallRelatedResponse retVal = ((CSTAProfile)(this)).EndCSTACallBackCallRelated(result);
            return retVal.CallBackResponse;
        }

        /// <summary>
        /// inValues is the array built in CSTACallBackCallRelatedAsync, holding the CallBack
        /// payload at index 0.
        /// </summary>
        private System.IAsyncResult OnBeginCSTACallBackCallRelated(object[] inValues, System.AsyncCallback callback, object asyncState)
        {
            CallBack CallBack = ((CallBack)(inValues[0]));
            return this.BeginCSTACallBackCallRelated(CallBack, callback, asyncState);
        }

        /// <summary>
        /// Wraps the typed result so InvokeAsync can carry it as an object array; index 0 is the
        /// only slot filled.
        /// </summary>
        private object[] OnEndCSTACallBackCallRelated(System.IAsyncResult result)
        {
            CallBackResponse retVal = this.EndCSTACallBackCallRelated(result);
            return new object[] {
                    retVal};
        }

        /// <summary>
        /// Runs on the context captured when the Async call started; it narrows state to
        /// InvokeAsyncCompletedEventArgs and republishes it as
        /// CSTACallBackCallRelatedCompletedEventArgs, or does nothing if no handler is attached.
        /// </summary>
        private void OnCSTACallBackCallRelatedCompleted(object state)
        {
            if ((this.CSTACallBackCallRelatedCompleted != null))
            {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.CSTACallBackCallRelatedCompleted(this, new CSTACallBackCallRelatedCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            } 
        }

        /// <summary>
        /// Forwards to the two-argument form with userState set to null.
        /// </summary>
        public void CSTACallBackCallRelatedAsync(CallBack CallBack)
        {
            this.CSTACallBackCallRelatedAsync(CallBack, null);
        }

        /// <summary>
        /// Non-blocking form that reports through CSTACallBackCallRelatedCompleted instead of
        /// returning a value.
        /// </summary>
        public void CSTACallBackCallRelatedAsync(CallBack CallBack, object userState)
        {
            // Delegate fields start null and are filled once per client instance; later calls skip
            // these branches.
            if ((this.onBeginCSTACallBackCallRelatedDelegate == null))
            {
                this.onBeginCSTACallBackCallRelatedDelegate = new BeginOperationDelegate(this.OnBeginCSTACallBackCallRelated);
            }
            if ((this.onEndCSTACallBackCallRelatedDelegate == null))
            {
                this.onEndCSTACallBackCallRelatedDelegate = new EndOperationDelegate(this.OnEndCSTACallBackCallRelated);
            }
            if ((this.onCSTACallBackCallRelatedCompletedDelegate == null))
            {
                this.onCSTACallBackCallRelatedCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnCSTACallBackCallRelatedCompleted);
            }
            // The payload travels to OnBeginCSTACallBackCallRelated inside a one-element array;
            // userState lets InvokeAsync track this operation and is echoed back to the handler.
            base.InvokeAsync(this.onBeginCSTACallBackCallRelatedDelegate, new object[] {
                        CallBack}, this.onEndCSTACallBackCallRelatedDelegate, this.onCSTACallBackCallRelatedCompletedDelegate, userState);
        }

        /// <summary>
        /// Sends the auto-answer query message over base.Channel and blocks until the response
        /// message arrives.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        CSTAGetAutoAnswerResponse CSTAProfile.CSTAGetAutoAnswer(CSTAGetAutoAnswerRequest request)
        {
            return base.Channel.CSTAGetAutoAnswer(request);
        }

        /// <summary>
        /// Query form: the GetAutoAnswer payload goes out inside CSTAGetAutoAnswerRequest, and only
        /// the GetAutoAnswerResponse body comes back; the outer message object is discarded.
        /// </summary>
        public GetAutoAnswerResponse CSTAGetAutoAnswer(GetAutoAnswer GetAutoAnswer)
        {
            CSTAGetAutoAnswerRequest inValue = new CSTAGetAutoAnswerRequest();
            inValue.GetAutoAnswer = GetAutoAnswer;
            CSTAGetAutoAnswerResponse retVal = ((CSTAProfile)(this)).CSTAGetAutoAnswer(inValue);
            return retVal.GetAutoAnswerResponse;
        }

        /// <summary>
        /// Begin half of the explicit asynchronous pair; pairs with the explicit
        /// EndCSTAGetAutoAnswer.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult CSTAProfile.BeginCSTAGetAutoAnswer(CSTAGetAutoAnswerRequest request, System.AsyncCallback callback, object asyncState)
        {
            return base.Channel.BeginCSTAGetAutoAnswer(request, callback, asyncState);
        }

        /// <summary>
        /// Wraps the payload exactly as the blocking form does, then starts the exchange without
        /// waiting for it.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginCSTAGetAutoAnswer(GetAutoAnswer GetAutoAnswer, System.AsyncCallback callback, object asyncState)
        {
            CSTAGetAutoAnswerRequest inValue = new CSTAGetAutoAnswerRequest();
            inValue.GetAutoAnswer = GetAutoAnswer;
            return ((CSTAProfile)(this)).BeginCSTAGetAutoAnswer(inValue, callback, asyncState);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        CSTAGetAutoAnswerResponse CSTAProfile.EndCSTAGetAutoAnswer(System.IAsyncResult result)
        {
            return base.Channel.EndCSTAGetAutoAnswer(result);
        }

        /// <summary>
        /// Unwraps GetAutoAnswerResponse after the channel completes; the cast routes to the
        /// explicit member rather than recursing into this one.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public GetAutoAnswerResponse EndCSTAGetAutoAnswer(System.IAsyncResult result)
        {
            CSTAGetAutoAnswerResponse retVal = ((CSTAProfile)(this)).EndCSTAGetAutoAnswer(result);
            return retVal.GetAutoAnswerResponse;
        }

        /// <summary>
        /// Restores the typed payload from slot 0 of the array InvokeAsync received from
        /// CSTAGetAutoAnswerAsync.
        /// </summary>
        private System.IAsyncResult OnBeginCSTAGetAutoAnswer(object[] inValues, System.AsyncCallback callback, object asyncState)
        {
            GetAutoAnswer GetAutoAnswer = ((GetAutoAnswer)(inValues[0]));
            return this.BeginCSTAGetAutoAnswer(GetAutoAnswer, callback, asyncState);
        }

        /// <summary>
        /// The one-element array returned here becomes Results in the completion args handed to
        /// OnCSTAGetAutoAnswerCompleted.
        /// </summary>
        private object[] OnEndCSTAGetAutoAnswer(System.IAsyncResult result)
        {
            GetAutoAnswerResponse retVal = this.EndCSTAGetAutoAnswer(result);
            return new object[] {
                    retVal};
        }

        /// <summary>
        /// Raises CSTAGetAutoAnswerCompleted only when a handler is attached; otherwise the
        /// response and any error are discarded.
        /// </summary>
        private void OnCSTAGetAutoAnswerCompleted(object state)
        {
            if ((this.CSTAGetAutoAnswerCompleted != null))
            {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.CSTAGetAutoAnswerCompleted(this, new CSTAGetAutoAnswerCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            } 
        }

        /// <summary>
        /// Single-argument overload; userState is null.
        /// </summary>
        public void CSTAGetAutoAnswerAsync(GetAutoAnswer GetAutoAnswer)
        {
            this.CSTAGetAutoAnswerAsync(GetAutoAnswer, null);
        }

        /// <summary>
        /// Starts the query and returns at once; the answer arrives later through
        /// CSTAGetAutoAnswerCompleted.
        /// </summary>
        public void CSTAGetAutoAnswerAsync(GetAutoAnswer GetAutoAnswer, object userState)
        {
            // Lazy creation keeps one delegate per operation per client rather than one per call.
            if ((this.onBeginCSTAGetAutoAnswerDelegate == null))
            {
                this.onBeginCSTAGetAutoAnswerDelegate = new BeginOperationDelegate(this.OnBeginCSTAGetAutoAnswer);
            }
            if ((this.onEndCSTAGetAutoAnswerDelegate == null))
            {
                this.onEndCSTAGetAutoAnswerDelegate = new EndOperationDelegate(this.OnEndCSTAGetAutoAnswer);
            }
            if ((this.onCSTAGetAutoAnswerCompletedDelegate == null))
            {
                this.onCSTAGetAutoAnswerCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnCSTAGetAutoAnswerCompleted);
            }
            // The begin adapter, end adapter and completion callback are handed over together;
            // InvokeAsync calls them in that order for this single request.
            base.InvokeAsync(this.onBeginCSTAGetAutoAnswerDelegate, new object[] {
                        GetAutoAnswer}, this.onEndCSTAGetAutoAnswerDelegate, this.onCSTAGetAutoAnswerCompletedDelegate, userState);
        }

        /// <summary>
        /// Sends the auto-answer update message and blocks until the service replies.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        CSTASetAutoAnswerResponse CSTAProfile.CSTASetAutoAnswer(CSTASetAutoAnswerRequest request)
        {
            return base.Channel.CSTASetAutoAnswer(request);
        }

        /// <summary>
        /// Update form: wraps SetAutoAnswer in its request message and returns only the
        /// SetAutoAnswerResponse body.
        /// </summary>
        public SetAutoAnswerResponse CSTASetAutoAnswer(SetAutoAnswer SetAutoAnswer)
        {
            CSTASetAutoAnswerRequest inValue = new CSTASetAutoAnswerRequest();
            inValue.SetAutoAnswer = SetAutoAnswer;
            CSTASetAutoAnswerResponse retVal = ((CSTAProfile)(this)).CSTASetAutoAnswer(inValue);
            return retVal.SetAutoAnswerResponse;
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult CSTAProfile.BeginCSTASetAutoAnswer(CSTASetAutoAnswerRequest request, System.AsyncCallback callback, object asyncState)
        {
            return base.Channel.BeginCSTASetAutoAnswer(request, callback, asyncState);
        }

        /// <summary>
        /// Starts the update without blocking; the IAsyncResult must later reach
        /// EndCSTASetAutoAnswer.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginCSTASetAutoAnswer(SetAutoAnswer SetAutoAnswer, System.AsyncCallback callback, object asyncState)
        {
            CSTASetAutoAnswerRequest inValue = new CSTASetAutoAnswerRequest();
            inValue.SetAutoAnswer = SetAutoAnswer;
            return ((CSTAProfile)(this)).BeginCSTASetAutoAnswer(inValue, callback, asyncState);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        CSTASetAutoAnswerResponse CSTAProfile.EndCSTASetAutoAnswer(System.IAsyncResult result)
        {
            return base.Channel.EndCSTASetAutoAnswer(result);
        }

        /// <summary>
        /// Unwraps the update response; the cast reaches the explicit member that shares this
        /// parameter list.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public SetAutoAnswerResponse EndCSTASetAutoAnswer(System.IAsyncResult result)
        {
            CSTASetAutoAnswerResponse retVal = ((CSTAProfile)(this)).EndCSTASetAutoAnswer(result);
            return retVal.SetAutoAnswerResponse;
        }

        /// <summary>
        /// Slot 0 of inValues holds the SetAutoAnswer payload placed there by
        /// CSTASetAutoAnswerAsync.
        /// </summary>
        private System.IAsyncResult OnBeginCSTASetAutoAnswer(object[] inValues, System.AsyncCallback callback, object asyncState)
        {
            SetAutoAnswer SetAutoAnswer = ((SetAutoAnswer)(inValues[0]));
            return this.BeginCSTASetAutoAnswer(SetAutoAnswer, callback, asyncState);
        }

        /// <summary>
        /// Packs the single response so it reaches the completion handler as Results index 0.
        /// </summary>
        private object[] OnEndCSTASetAutoAnswer(System.IAsyncResult result)
        {
            SetAutoAnswerResponse retVal = this.EndCSTASetAutoAnswer(result);
            return new object[] {
                    retVal};
        }

        /// <summary>
        /// Converts the generic completion state into CSTASetAutoAnswerCompletedEventArgs when a
        /// handler exists.
        /// </summary>
        private void OnCSTASetAutoAnswerCompleted(object state)
        {
            if ((this.CSTASetAutoAnswerCompleted != null))
            {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.CSTASetAutoAnswerCompleted(this, new CSTASetAutoAnswerCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            } 
        }

        public void CSTASetAutoAnswerAsync(SetAutoAnswer SetAutoAnswer)
        {
            this.CSTASetAutoAnswerAsync(SetAutoAnswer, null);
        }

        /// <summary>
        /// Event-based update; the result is reported only through CSTASetAutoAnswerCompleted.
        /// </summary>
        public void CSTASetAutoAnswerAsync(SetAutoAnswer SetAutoAnswer, object userState)
        {
            if ((this.onBeginCSTASetAutoAnswerDelegate == null))
            {
                this.onBeginCSTASetAutoAnswerDelegate = new BeginOperationDelegate(this.OnBeginCSTASetAutoAnswer);
            }
            if ((this.onEndCSTASetAutoAnswerDelegate == null))
            {
                this.onEndCSTASetAutoAnswerDelegate = new EndOperationDelegate(this.OnEndCSTASetAutoAnswer);
            }
            if ((this.onCSTASetAutoAnswerCompletedDelegate == null))
            {
                this.onCSTASetAutoAnswerCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnCSTASetAutoAnswerCompleted);
            }
            // Same begin, end and post sequence as the other Async methods, with the SetAutoAnswer
            // payload in a one-element array.
            base.InvokeAsync(this.onBeginCSTASetAutoAnswerDelegate, new object[] {
                        SetAutoAnswer}, this.onEndCSTASetAutoAnswerDelegate, this.onCSTASetAutoAnswerCompletedDelegate, userState);
        }

        /// <summary>
        /// Sends the do-not-disturb query message and blocks for the reply.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        CSTAGetDoNotDisturbResponse CSTAProfile.CSTAGetDoNotDisturb(CSTAGetDoNotDisturbRequest request)
        {
            return base.Channel.CSTAGetDoNotDisturb(request);
        }

        /// <summary>
        /// Wraps GetDoNotDisturb, calls the explicit member through the cast and returns just the
        /// GetDoNotDisturbResponse body.
        /// </summary>
        public GetDoNotDisturbResponse CSTAGetDoNotDisturb(GetDoNotDisturb GetDoNotDisturb)
        {
            CSTAGetDoNotDisturbRequest inValue = new CSTAGetDoNotDisturbRequest();
            inValue.GetDoNotDisturb = GetDoNotDisturb;
            CSTAGetDoNotDisturbResponse retVal = ((CSTAProfile)(this)).CSTAGetDoNotDisturb(inValue);
            return retVal.GetDoNotDisturbResponse;
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult CSTAProfile.BeginCSTAGetDoNotDisturb(CSTAGetDoNotDisturbRequest request, System.AsyncCallback callback, object asyncState)
        {
            return base.Channel.BeginCSTAGetDoNotDisturb(request, callback, asyncState);
        }

        /// <summary>
        /// Non-blocking start of the do-not-disturb query; callback and asyncState are passed to
        /// the channel unchanged.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginCSTAGetDoNotDisturb(GetDoNotDisturb GetDoNotDisturb, System.AsyncCallback callback, object asyncState)
        {
            CSTAGetDoNotDisturbRequest inValue = new CSTAGetDoNotDisturbRequest();
            inValue.GetDoNotDisturb = GetDoNotDisturb;
            return ((CSTAProfile)(this)).BeginCSTAGetDoNotDisturb(inValue, callback, asyncState);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        CSTAGetDoNotDisturbResponse CSTAProfile.EndCSTAGetDoNotDisturb(System.IAsyncResult result)
        {
            return base.Channel.EndCSTAGetDoNotDisturb(result);
        }

        /// <summary>
        /// Collects the query response; errors from the completed exchange are raised here, and the
        /// cast avoids self-recursion.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public GetDoNotDisturbResponse EndCSTAGetDoNotDisturb(System.IAsyncResult result)
        {
            CSTAGetDoNotDisturbResponse retVal = ((CSTAProfile)(this)).EndCSTAGetDoNotDisturb(result);
            return retVal.GetDoNotDisturbResponse;
        }

        /// <summary>
        /// Reads the GetDoNotDisturb payload back out of slot 0.
        /// </summary>
        private System.IAsyncResult OnBeginCSTAGetDoNotDisturb(object[] inValues, System.AsyncCallback callback, object asyncState)
        {
            GetDoNotDisturb GetDoNotDisturb = ((GetDoNotDisturb)(inValues[0]));
            return this.BeginCSTAGetDoNotDisturb(GetDoNotDisturb, callback, asyncState);
        }

        private object[] OnEndCSTAGetDoNotDisturb(System.IAsyncResult result)
        {
            GetDoNotDisturbResponse retVal = this.EndCSTAGetDoNotDisturb(result);
            return new object[] {
                    retVal};
        }

        /// <summary>
        /// Republishes the outcome as CSTAGetDoNotDisturbCompletedEventArgs; skipped when nobody
        /// subscribes.
        /// </summary>
        private void OnCSTAGetDoNotDisturbCompleted(object state)
        {
            if ((this.CSTAGetDoNotDisturbCompleted != null))
            {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.CSTAGetDoNotDisturbCompleted(this, new CSTAGetDoNotDisturbCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            } 
        }

        public void CSTAGetDoNotDisturbAsync(GetDoNotDisturb GetDoNotDisturb)
        {
            this.CSTAGetDoNotDisturbAsync(GetDoNotDisturb, null);
        }

        /// <summary>
        /// Starts the do-not-disturb query and reports through CSTAGetDoNotDisturbCompleted.
        /// </summary>
        public void CSTAGetDoNotDisturbAsync(GetDoNotDisturb GetDoNotDisturb, object userState)
        {
            if ((this.onBeginCSTAGetDoNotDisturbDelegate == null))
            {
                this.onBeginCSTAGetDoNotDisturbDelegate = new BeginOperationDelegate(this.OnBeginCSTAGetDoNotDisturb);
            }
            if ((this.onEndCSTAGetDoNotDisturbDelegate == null))
            {
                this.onEndCSTAGetDoNotDisturbDelegate = new EndOperationDelegate(this.OnEndCSTAGetDoNotDisturb);
            }
            if ((this.onCSTAGetDoNotDisturbCompletedDelegate == null))
            {
                this.onCSTAGetDoNotDisturbCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnCSTAGetDoNotDisturbCompleted);
            }
            // The delegates cached above are reused here on every call after the first.
            base.InvokeAsync(this.onBeginCSTAGetDoNotDisturbDelegate, new object[] {
                        GetDoNotDisturb}, this.onEndCSTAGetDoNotDisturbDelegate, this.onCSTAGetDoNotDisturbCompletedDelegate, userState);
        }

        /// <summary>
        /// Sends the do-not-disturb update message and blocks until the channel returns.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        CSTASetDoNotDisturbResponse CSTAProfile.CSTASetDoNotDisturb(CSTASetDoNotDisturbRequest request)
        {
            return base.Channel.CSTASetDoNotDisturb(request);
        }

        /// <summary>
        /// Wraps SetDoNotDisturb in its request message and unwraps SetDoNotDisturbResponse from
        /// the reply.
        /// </summary>
        public SetDoNotDisturbResponse CSTASetDoNotDisturb(SetDoNotDisturb SetDoNotDisturb)
        {
            CSTASetDoNotDisturbRequest inValue = new CSTASetDoNotDisturbRequest();
            inValue.SetDoNotDisturb = SetDoNotDisturb;
            CSTASetDoNotDisturbResponse retVal = ((CSTAProfile)(this)).CSTASetDoNotDisturb(inValue);
            return retVal.SetDoNotDisturbResponse;
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult CSTAProfile.BeginCSTASetDoNotDisturb(CSTASetDoNotDisturbRequest request, System.AsyncCallback callback, object asyncState)
        {
            return base.Channel.BeginCSTASetDoNotDisturb(request, callback, asyncState);
        }

        /// <summary>
        /// Starts the update asynchronously; pair it with EndCSTASetDoNotDisturb using the returned
        /// IAsyncResult.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginCSTASetDoNotDisturb(SetDoNotDisturb SetDoNotDisturb, System.AsyncCallback callback, object asyncState)
        {
            CSTASetDoNotDisturbRequest inValue = new CSTASetDoNotDisturbRequest();
            inValue.SetDoNotDisturb = SetDoNotDisturb;
            return ((CSTAProfile)(this)).BeginCSTASetDoNotDisturb(inValue, callback, asyncState);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        CSTASetDoNotDisturbResponse CSTAProfile.EndCSTASetDoNotDisturb(System.IAsyncResult result)
        {
            return base.Channel.EndCSTASetDoNotDisturb(result);
        }

        /// <summary>
        /// Unwraps the update response after completion, via the explicit member reached by the
        /// cast.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public SetDoNotDisturbResponse EndCSTASetDoNotDisturb(System.IAsyncResult result)
        {
            CSTASetDoNotDisturbResponse retVal = ((CSTAProfile)(this)).EndCSTASetDoNotDisturb(result);
            return retVal.SetDoNotDisturbResponse;
        }

        /// <summary>
        /// The cast expects the SetDoNotDisturb payload placed at index 0 by
        /// CSTASetDoNotDisturbAsync.
        /// </summary>
        private System.IAsyncResult OnBeginCSTASetDoNotDisturb(object[] inValues, System.AsyncCallback callback, object asyncState)
        {
            SetDoNotDisturb SetDoNotDisturb = ((SetDoNotDisturb)(inValues[0]));
            return this.BeginCSTASetDoNotDisturb(SetDoNotDisturb, callback, asyncState);
        }

        private object[] OnEndCSTASetDoNotDisturb(System.IAsyncResult result)
        {
            SetDoNotDisturbResponse retVal = this.EndCSTASetDoNotDisturb(result);
            return new object[] {
                    retVal};
        }

        /// <summary>
        /// Raises CSTASetDoNotDisturbCompleted with the results, error, cancellation flag and
        /// userState from InvokeAsync.
        /// </summary>
        private void OnCSTASetDoNotDisturbCompleted(object state)
        {
            if ((this.CSTASetDoNotDisturbCompleted != null))
            {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.CSTASetDoNotDisturbCompleted(this, new CSTASetDoNotDisturbCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            } 
        }

        public void CSTASetDoNotDisturbAsync(SetDoNotDisturb SetDoNotDisturb)
        {
            this.CSTASetDoNotDisturbAsync(SetDoNotDisturb, null);
        }

        /// <summary>
        /// Event-based update; returns before the service replies.
        /// </summary>
        public void CSTASetDoNotDisturbAsync(SetDoNotDisturb SetDoNotDisturb, object userState)
        {
            if ((this.onBeginCSTASetDoNotDisturbDelegate == null))
            {
                this.onBeginCSTASetDoNotDisturbDelegate = new BeginOperationDelegate(this.OnBeginCSTASetDoNotDisturb);
            }
            if ((this.onEndCSTASetDoNotDisturbDelegate == null))
            {
                this.onEndCSTASetDoNotDisturbDelegate = new EndOperationDelegate(this.OnEndCSTASetDoNotDisturb);
            }
            if ((this.onCSTASetDoNotDisturbCompletedDelegate == null))
            {
                this.onCSTASetDoNotDisturbCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnCSTASetDoNotDisturbCompleted);
            }
            // Hands the payload to InvokeAsync in a one-element array, matching what
            // OnBeginCSTASetDoNotDisturb reads.
            base.InvokeAsync(this.onBeginCSTASetDoNotDisturbDelegate, new object[] {
                        SetDoNotDisturb}, this.onEndCSTASetDoNotDisturbDelegate, this.onCSTASetDoNotDisturbCompletedDelegate, userState);
        }

        /// <summary>
        /// Sends the message-waiting-indicator query and blocks for the response message.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        CSTAGetMessageWaitingIndicatorResponse CSTAProfile.CSTAGetMessageWaitingIndicator(CSTAGetMessageWaitingIndicatorRequest request)
        {
            return base.Channel.CSTAGetMessageWaitingIndicator(request);
        }

        /// <summary>
        /// Wraps GetMessageWaitingIndicator and returns only the GetMessageWaitingIndicatorResponse
        /// body of the reply.
        /// </summary>
        public GetMessageWaitingIndicatorResponse CSTAGetMessageWaitingIndicator(GetMessageWaitingIndicator GetMessageWaitingIndicator)
        {
            CSTAGetMessageWaitingIndicatorRequest inValue = new CSTAGetMessageWaitingIndicatorRequest();
            inValue.GetMessageWaitingIndicator = GetMessageWaitingIndicator;
            CSTAGetMessageWaitingIndicatorResponse retVal = ((CSTAProfile)(this)).CSTAGetMessageWaitingIndicator(inValue);
            return retVal.GetMessageWaitingIndicatorResponse;
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult CSTAProfile.BeginCSTAGetMessageWaitingIndicator(CSTAGetMessageWaitingIndicatorRequest request, System.AsyncCallback callback, object asyncState)
        {
            return base.Channel.BeginCSTAGetMessageWaitingIndicator(request, callback, asyncState);
        }

        /// <summary>
        /// Starts the indicator query without blocking, wrapping the payload the same way as the
        /// blocking form.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginCSTAGetMessageWaitingIndicator(GetMessageWaitingIndicator GetMessageWaitingIndicator, System.AsyncCallback callback, object asyncState)
        {
            CSTAGetMessageWaitingIndicatorRequest inValue = new CSTAGetMessageWaitingIndicatorRequest();
            inValue.GetMessageWaitingIndicator = GetMessageWaitingIndicator;
            return ((CSTAProfile)(this)).BeginCSTAGetMessageWaitingIndicator(inValue, callback, asyncState);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        CSTAGetMessageWaitingIndicatorResponse CSTAProfile.EndCSTAGetMessageWaitingIndicator(System.IAsyncResult result)
        {
            return base.Channel.EndCSTAGetMessageWaitingIndicator(result);
        }

        /// <summary>
        /// Unwraps the indicator response; the cast reaches the explicit end member rather than
        /// this one.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public GetMessageWaitingIndicatorResponse EndCSTAGetMessageWaitingIndicator(System.IAsyncResult result)
        {
            CSTAGetMessageWaitingIndicatorResponse retVal = ((CSTAProfile)(this)).EndCSTAGetMessageWaitingIndicator(result);
            return retVal.GetMessageWaitingIndicatorResponse;
        }

        /// <summary>
        /// Restores the typed payload from slot 0 of the array built in
        /// CSTAGetMessageWaitingIndicatorAsync.
        /// </summary>
        private System.IAsyncResult OnBeginCSTAGetMessageWaitingIndicator(object[] inValues, System.AsyncCallback callback, object asyncState)
        {
            GetMessageWaitingIndicator GetMessageWaitingIndicator = ((GetMessageWaitingIndicator)(inValues[0]));
            return this.BeginCSTAGetMessageWaitingIndicator(GetMessageWaitingIndicator, callback, asyncState);
        }

        private object[] OnEndCSTAGetMessageWaitingIndicator(System.IAsyncResult result)
        {
            GetMessageWaitingIndicatorResponse retVal = this.EndCSTAGetMessageWaitingIndicator(result);
            return new object[] {
                    retVal};
        }

        /// <summary>
        /// Converts the completion state into CSTAGetMessageWaitingIndicatorCompletedEventArgs when
        /// a handler is attached.
        /// </summary>
        private void OnCSTAGetMessageWaitingIndicatorCompleted(object state)
        {
            if ((this.CSTAGetMessageWaitingIndicatorCompleted != null))
            {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.CSTAGetMessageWaitingIndicatorCompleted(this, new CSTAGetMessageWaitingIndicatorCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            } 
        }

        public void CSTAGetMessageWaitingIndicatorAsync(GetMessageWaitingIndicator GetMessageWaitingIndicator)
        {
            this.CSTAGetMessageWaitingIndicatorAsync(GetMessageWaitingIndicator, null);
        }

        /// <summary>
        /// Starts the indicator query and reports the outcome through
        /// CSTAGetMessageWaitingIndicatorCompleted.
        /// </summary>
        public void CSTAGetMessageWaitingIndicatorAsync(GetMessageWaitingIndicator GetMessageWaitingIndicator, object userState)
        {
            if ((this.onBeginCSTAGetMessageWaitingIndicatorDelegate == null))
            {
                this.onBeginCSTAGetMessageWaitingIndicatorDelegate = new BeginOperationDelegate(this.OnBeginCSTAGetMessageWaitingIndicator);
            }
            if ((this.onEndCSTAGetMessageWaitingIndicatorDelegate == null))
            {
                this.onEndCSTAGetMessageWaitingIndicatorDelegate = new EndOperationDelegate(this.OnEndCSTAGetMessageWaitingIndicator);
            }
            if ((this.onCSTAGetMessageWaitingIndicatorCompletedDelegate == null))
            {
                this.onCSTAGetMessageWaitingIndicatorCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnCSTAGetMessageWaitingIndicatorCompleted);
            }
            // Final handoff to InvokeAsync; userState identifies this call in the completion args.
            base.InvokeAsync(this.onBeginCSTAGetMessageWaitingIndicatorDelegate, new object[] {
                        GetMessageWaitingIndicator}, this.onEndCSTAGetMessageWaitingIndicatorDelegate, this.onCSTAGetMessageWaitingIndicatorCompletedDelegate, userState);
        }
    }
}
