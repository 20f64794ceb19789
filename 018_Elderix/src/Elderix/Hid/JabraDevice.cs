/*
 * Tracks softphone calls for a headset and keeps the headset's ringer, hook and microphone mute in
 * step with them through the shared JabraDeviceHandler. Calls from the application update a list
 * of Call records and drive the handler. The handler's CallAnswered, CallEnded and MuteChanged
 * events, raised from headset buttons, are matched against that list and reported back through
 * CallAction and IOAction. Every lookup by id goes through GetCall, which creates an inbound
 * ringing record for an unknown id, so any method given a new id also registers a call.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Jabra.UC.DeviceApiWrapper;
using SyriFen.HidService;
using Common.Logging;

namespace Elderix.Hid
{
    public class JabraDevice : HidDevice, ISmartHidDevice
    {
        public enum CallDirection
        {
            Inbound,
            Outbound,
        }

        public enum CallState
        {
            Ringing,
            InProgress,
            OnHold
        }


        public enum SpeakerMute
        {
            MuteON,
            MuteOFF
        }

        public event EventHandler<CallActionEventArgs> CallAction;
        public event EventHandler<IOActionEventArgs> IOAction;

        /// <summary>
        /// Per-call record. The mute value is a flag kept by Mute, Unmute and the headset mute
        /// toggle, not read back from the device.
        /// </summary>
        class Call
        {
            public string callId { get; set; }
            public CallState State { get; set; }
            public CallDirection Direction { get; set; }
            public SpeakerMute mute { get; set; }
        }

        public JabraDevice(
                    IHidController controller,
                    JabraDeviceHandler jabraDeviceHandler
        )
            : base(false)
        {
            // Call the base type
            this.Initialize(controller);
            // From here on, hook-switch and mute-button events from the shared handler are matched
            // against this instance's call list.
            this.jabraDeviceHandler = jabraDeviceHandler;
            this.jabraDeviceHandler.CallAnswered += jabra_CallAnswered;
            this.jabraDeviceHandler.CallEnded += jabraDeviceHandler_CallEnded;
            this.jabraDeviceHandler.MuteChanged += jabraDeviceHandler_MuteChanged;
        }

        /// <summary>
        /// Calls are kept in insertion order. Find in the event handlers returns the earliest
        /// match, so when several calls qualify, the oldest one is acted on.
        /// </summary>
        private List<Call> calls = new List<Call>();
        Jabra.UC.DeviceApiWrapper.JabraDeviceHandler jabraDeviceHandler;

        #region Set of APIs which we implement

        public void OutgoingCall(string callId)
        {
            // Start Call
            Call call = this.GetCall(callId);
            // GetCall creates an unknown id as an Inbound, Ringing record, and only State is
            // changed here, so Direction stays Inbound for this outgoing call.
            call.State = CallState.InProgress;

            // The handler locks the headset and puts it off hook. If the lock fails it only logs,
            // and the call stays marked InProgress.
            this.jabraDeviceHandler.FromSoftphoneCallInProgress(callId);
        }

        public void IncomingCall(string callId, string callerId)
        {
            Call call = this.GetCall(callId);

            // Only a call still Ringing rings the headset, so repeating IncomingCall for an
            // answered id does nothing. A new id always passes, because GetCall creates it
            // Ringing.
            if (call.State == CallState.Ringing)
            {
                this.jabraDeviceHandler.FromSoftphoneIncomingCall(callId, callerId);
            }
        }

        public void AnswerCall(string callId)
        {
            Call call = this.GetCall(callId);

            // For an id never seen before, a Ringing record is created and answered at once, and
            // it stays in the list as InProgress.
            if (call.State == CallState.Ringing)
            {
                // Make sound stop
                call.State = CallState.InProgress;

                // The ringer is turned off before going off hook. Both calls return false without
                // effect when no headset is selected or it is not locked.
                this.jabraDeviceHandler.SetDeviceRinger(false);
                this.jabraDeviceHandler.SetDeviceOffHookState(true);
            }
        }

        public void EndCall(string callId)
        {
            Call call = this.GetCall(callId);

            // GetCall creates a record for an unknown id, so an unknown id is added and removed
            // again here, still turning the ringer off.
            if (call != null)
            {
                this.jabraDeviceHandler.SetDeviceRinger(false);
                calls.Remove(call);

                // Mute and hook are released only when the last tracked call ends. For example,
                // with two calls, ending one stops the ringer but leaves the headset off hook.
                if (calls.Count <= 0)
                {
                    this.jabraDeviceHandler.SetMicrophoneMute(false);
                    this.jabraDeviceHandler.SetDeviceOffHookState(false);
                }
            }
        }

        public void Mute(IOType type)
        {
            // Only the Send direction, which maps to the microphone, is handled; other IOType
            // values are ignored.
            if (type == IOType.Send)
            {
                // The per-call flags change only when the handler reports that the mute was sent.
                // With no locked headset it returns false and every flag stays as it was.
                if (this.jabraDeviceHandler.SetMicrophoneMute(true))
                {
                    foreach (Call currentChannel in calls)
                    {
                        currentChannel.mute = SpeakerMute.MuteON;
                    }
                }
            }
        }

        public void Unmute(IOType type)
        {
            if (type == IOType.Send)
            {
                // Same rule as Mute: the flags are cleared only after the headset accepted the
                // unmute.
                if (jabraDeviceHandler.SetMicrophoneMute(false))
                {
                    foreach (Call currentChannel in calls)
                    {
                        currentChannel.mute = SpeakerMute.MuteOFF;
                    }
                }
            }
        }

        #endregion

        #region Event Handlers

        /// <summary>
        /// This toggles from the tracked flags, not from state read back from the headset. The
        /// first call marked muted is unmuted; otherwise the first unmuted call is muted. Only that
        /// one call's flag changes. With no calls the headset is untouched and None is reported.
        /// Either toggle is reported as Mute, the press of the mute button, which the client toggles.
        /// </summary>
        void jabraDeviceHandler_MuteChanged(object sender, EventArgs e)
        {
            IOActionType actionType = IOActionType.None;

            Call call = calls.Find(c => c.mute == SpeakerMute.MuteON);
            if (call != null)
            {
                actionType = IOActionType.Mute;
                call.mute = SpeakerMute.MuteOFF;
                // The headset is set to match the flipped flag. Its return value is not checked,
                // so the flag changes even when no headset is locked.
                jabraDeviceHandler.SetMicrophoneMute(false);
            }
            else
            {
                call = calls.Find(c => c.mute == SpeakerMute.MuteOFF);
                if (call != null)
                {
                    actionType = IOActionType.Mute;
                    call.mute = SpeakerMute.MuteON;
                    jabraDeviceHandler.SetMicrophoneMute(true);
                }
            }

            this.OnIOAction(IOType.Send, actionType);
        }

        private void jabra_CallAnswered(object sender, EventArgs e)
        {
            // Only an inbound ringing call is picked up. A hook-off press with no such call, such
            // as an outgoing call already InProgress, raises no CallAction but still takes the
            // headset off hook and stops the ringer.
            Call call = calls.Find(c => c.Direction == CallDirection.Inbound && c.State == CallState.Ringing);
            if (call != null)
            {
                // Pickup is reported before the record becomes InProgress. A second hook-off press
                // then finds no ringing call and reports nothing.
                OnCallAction(CallActionType.Pickup, call.callId);
                call.State = CallState.InProgress;
            }
            jabraDeviceHandler.SetDeviceOffHookState(true);
            jabraDeviceHandler.SetDeviceRinger(false);
        }

        private void jabraDeviceHandler_CallEnded(object sender, EventArgs e)
        {
            // A hook-on press ends the earliest call that is in progress or on hold. A call still
            // ringing is left alone, and when no call matches, the headset is not touched.
            Call call = calls.Find(c => c.State == CallState.InProgress || c.State == CallState.OnHold);
            if (call != null)
            {
                OnCallAction(CallActionType.Hangup, call.callId);
                calls.Remove(call);

                // Unlike EndCall, this releases hook, ringer and mute even when other calls remain
                // in the list.
                jabraDeviceHandler.SetDeviceOffHookState(false);
                jabraDeviceHandler.SetDeviceRinger(false);
                jabraDeviceHandler.SetMicrophoneMute(false);
            }
        }
        #endregion

        /// <summary>
        /// Ids are compared with ordinal string equality. A missing id is appended as a new
        /// Inbound, Ringing, unmuted record, and the found or new record is returned.
        /// </summary>
        private Call GetCall(string callId)
        {
            Call call = calls.Find(c => c.callId == callId);
            if (call == null)
            {
                call = new Call()
                {
                    callId = callId,
                    Direction = CallDirection.Inbound,
                    State = CallState.Ringing,
                    mute = SpeakerMute.MuteOFF
                };

                calls.Add(call);
            }
            return call;
        }

        #region Private Methods

        private void OnCallAction(CallActionType type, string callId)
        {
            // Subscribers run synchronously on whichever thread delivered the handler event.
            if (CallAction != null) CallAction(this, new CallActionEventArgs(type, callId));
        }

        private void OnIOAction(IOType IO, IOActionType Action)
        {
            if (IOAction != null) IOAction(this, new IOActionEventArgs(IO, Action));
        }
        #endregion
    }
}
