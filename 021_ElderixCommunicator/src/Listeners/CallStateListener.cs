namespace Elderix.Communicator.Listeners
{
    using System.Collections.Generic;
    using System.Linq;

    using GalaSoft.MvvmLight.Messaging;

    using Elderix.Communicator.DataProviders;
    using Elderix.Communicator.ExtensionMethods;
    using Elderix.Communicator.Messaging;
    using Elderix.Communicator.Models;
    using Elderix.Communicator.Settings;
    using Elderix.Communicator.Views;

    /// <summary>
    /// Keeps the account's calls in step with the call states: the server's (from the event channel)
    /// and the local softphone's. A state for a new call creates it on the line of its monitor handle
    /// (or initializes the call that was dialled on that line), a later state updates it, and a
    /// cleared call leaves the account's calls. A new ringing call shows the call notification where
    /// its destination's settings ask for it.
    /// </summary>
    public class CallStateListener
    {
        /// <summary>The call event that each status of a softphone call stands for.</summary>
        private static readonly Dictionary<DeviceCallStatus, DeviceCallEvent> SoftPhoneEvents = new Dictionary<DeviceCallStatus, DeviceCallEvent>
        {
            { DeviceCallStatus.Dialing, DeviceCallEvent.CallOriginated },
            { DeviceCallStatus.Calling, DeviceCallEvent.CallDelivered },
            { DeviceCallStatus.Ringing, DeviceCallEvent.CallReceived },
            { DeviceCallStatus.Connected, DeviceCallEvent.CallEstablished },
            { DeviceCallStatus.Hold, DeviceCallEvent.CallHeld },
            { DeviceCallStatus.Cleared, DeviceCallEvent.CallCleared },
        };

        private readonly IAccountProvider accountProvider;
        private readonly IContactsProvider contactsProvider;
        private readonly IDialogFactory dialogFactory;
        private readonly IViewModelFactory viewModelFactory;

        public CallStateListener(IAccountProvider accountProvider, IContactsProvider contactsProvider, IDialogFactory dialogFactory, IViewModelFactory viewModelFactory)
        {
            this.accountProvider = accountProvider;
            this.contactsProvider = contactsProvider;
            this.dialogFactory = dialogFactory;
            this.viewModelFactory = viewModelFactory;
            Messenger.Default.ThreadSafeRegister<ProcessCallStateItemMessage>(this, m => this.Apply(m.CallState, false));
            Messenger.Default.ThreadSafeRegister<SoftPhoneCallEventMessage>(this, this.HandleSoftPhoneCallEvent);
        }

        /// <summary>
        /// Applies a call state. Server states of a call on this client's own softphone only add what
        /// the server knows (IDs, parties); the softphone's own states keep the server's IDs.
        /// </summary>
        public void Apply(IDeviceCallState state, bool isLocal)
        {
            if (state == null || string.IsNullOrEmpty(state.ID))
            {
                return;
            }

            var lines = this.accountProvider.DeviceLines.ToList();
            var line = lines.FirstOrDefault(l => l.MonitorHandle == state.MonitorHandle);
            var calls = this.accountProvider.Calls;
            var call = calls.ThreadSafeFirstOrDefault(c => c.ID == state.ID || (!string.IsNullOrEmpty(state.PreviousID) && c.ID == state.PreviousID))
                ?? calls.ThreadSafeFirstOrDefault(c => !c.IsInitialized && c.ID == null && c.Line != null && c.Line == line);
            if (call == null)
            {
                if (line == null || state.EventType == DeviceCallEvent.CallCleared)
                {
                    return;
                }

                call = new DeviceCall(lines, state);
                calls.Add(call);
                if (call.Status == DeviceCallStatus.Ringing)
                {
                    this.ShowCallNotification(call, line);
                }
            }
            else if (!call.IsInitialized)
            {
                call.Initialize(lines, state);
            }
            else if (isLocal)
            {
                call.CopyPropertiesFromLocal(lines, state);
            }
            else if (line != null && line.IsLocalSoftPhone)
            {
                call.CopyPropertiesFromServer(lines, state);
            }
            else
            {
                call.CopyPropertiesFrom(lines, state);
            }

            if (state.Parties.Count > 0)
            {
                Messenger.Default.ThreadSafeSend(new CallPartiesUpdatedMessage(call));
            }

            if (call.Status == DeviceCallStatus.Cleared)
            {
                calls.Remove(call);
                call.Line = null;
                Messenger.Default.ThreadSafeSend(new ClearCallMessage(call));
            }
        }

        private void ShowCallNotification(IDeviceCall call, IDestinationLine line)
        {
            var settings = ApplicationSettings.Default.DestinationCallNotifications.FirstOrDefault(n => n.DestinationNumber == line.Destination.Number && n.Extension == line.Extension);
            if (settings == null || settings.IncomingCallPopup)
            {
                var party = call.Parties.FirstOrDefault();
                var contact = party == null || string.IsNullOrEmpty(party.Number) ? null : this.contactsProvider.Contacts.GetByNumber(party.Number).FirstOrDefault();
                this.dialogFactory.Show(DialogWindows.CallNotificationWindow, this.viewModelFactory.CreateCallNotificationViewModel(call, contact), false);
            }
        }

        private void HandleSoftPhoneCallEvent(SoftPhoneCallEventMessage message)
        {
            var call = this.accountProvider.Calls.ThreadSafeFirstOrDefault(c => c.FullyQualifiedGlobalCallID == message.CallId);
            DeviceCallEvent eventType;
            if (call == null || call.Line == null || !SoftPhoneEvents.TryGetValue(message.CallStatus, out eventType))
            {
                return;
            }

            this.Apply(new DeviceCallState { ID = call.ID, SessionID = call.SessionID, EventCallID = call.EventCallID, MonitorHandle = call.Line.MonitorHandle, EventType = eventType }, true);
        }
    }
}
