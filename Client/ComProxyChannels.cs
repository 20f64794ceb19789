/*
 * Links the client to programs outside it through WM_COPYDATA: requests arriving in the dial
 * window are decoded as ASCII text and handed to the UI thread, either to dial a number or to look
 * up a contact by e-mail and start a collaboration. In the other direction, Open subscribes to the
 * account's call collection and to each added call's status changes. Each status is mapped to an
 * event ID, repeats for a call are dropped, and the rest is sent to the listener window, with the
 * last event kept for SendLastEvent. Open must run before events flow, and Close undoes its
 * subscriptions.
 */
namespace Elderix.Communicator
{
    using System;
    using System.Collections.Generic;
    using System.Collections.Specialized;
    using System.ComponentModel;
    using System.Linq;
    using System.Text;
    using Common.Logging;
    using GalaSoft.MvvmLight.Threading;
    using Elderix.Communicator.DataProviders;
    using Elderix.Communicator.Models;
    using Elderix.Communicator.Views;
    using Elderix.NativeMethods;

    /// <summary>
    /// The WM_COPYDATA windows through which the COM proxies for other programs reach the client.
    /// 028's CommunicationInitiator sends to the window "8629f55f-…": 0 dials the number it carries,
    /// 100/101/102 invite the contact with the e-mail address it carries to a web, a video or a
    /// conference of the user's choice. 029's Listener waits in the window "YA Invisible Window" for
    /// the client's call events: 0 connected, 1 disconnected, 2 offering (incoming), 3 ringback
    /// (outgoing), each carrying "name=number" of the other party.
    /// </summary>
    public class ComProxyChannels
    {
        private const string DialWindowName = "8629f55f-a454-443d-b4aa-b9e61dc31a8f";
        private const string ListenerWindowName = "YA Invisible Window";

        private const int DialNumber = 0;
        private const int WebCollaboration = 100;
        private const int VideoCollaboration = 101;
        private const int CustomCollaboration = 102;

        private const int Connect = 0;
        private const int Disconnect = 1;
        private const int Offering = 2;
        private const int Ringback = 3;

        private readonly ILog logger = LogManager.GetLogger<ComProxyChannels>();
        private readonly IAccountProvider accountProvider;
        private readonly ICollaborationActions collaborationActions;
        private readonly IContactActions contactActions;
        private readonly IContactsProvider contactsProvider;
        /// <summary>
        /// Named after the dial window, which Initialize in Open creates; outgoing events are
        /// addressed by the listener window's name instead.
        /// </summary>
        private readonly WMCOPYDATA channel = new WMCOPYDATA(DialWindowName);
        /// <summary>
        /// The last event ID sent for each call, used to drop repeats; entries go when the call
        /// leaves the collection, and every access takes a lock on this dictionary.
        /// </summary>
        private readonly Dictionary<IDeviceCall, int> lastCallEvents = new Dictionary<IDeviceCall, int>();
        /// <summary>
        /// -1 means nothing has been sent yet, so SendLastEvent stays silent until the first
        /// Publish.
        /// </summary>
        private int lastEventID = -1;
        private byte[] lastEventData;

        public ComProxyChannels(IAccountProvider accountProvider, ICollaborationActions collaborationActions, IContactActions contactActions, IContactsProvider contactsProvider)
        {
            this.accountProvider = accountProvider;
            this.collaborationActions = collaborationActions;
            this.contactActions = contactActions;
            this.contactsProvider = contactsProvider;
        }

        /// <summary>
        /// Opens the dial window and starts following the calls.
        /// </summary>
        public void Open()
        {
            this.channel.MessageReceived += this.HandleMessageReceived;
            // A false result is only logged; the call collection below is still followed, and
            // events are still sent to the listener window.
            if (!this.channel.Initialize())
            {
                this.logger.ErrorFormat("The window {0} exists already; the COM proxies cannot reach this client.", DialWindowName);
            }

            // Only calls added after this point get a status handler and an event; calls already
            // in the collection do not.
            this.accountProvider.Calls.CollectionChanged += this.HandleCallsChanged;
        }

        public void Close()
        {
            this.accountProvider.Calls.CollectionChanged -= this.HandleCallsChanged;
            this.channel.Close();
        }

        /// <summary>
        /// Sends the last call event again (the API mailslot's "getlastevent").
        /// </summary>
        public void SendLastEvent()
        {
            if (this.lastEventID >= 0)
            {
                // Copied to a local because SendMessage takes its buffer by ref, so a reassignment
                // inside it cannot replace the cached field.
                var data = this.lastEventData;
                this.channel.SendMessage(this.lastEventID, ref data, ListenerWindowName);
            }
        }

        private int HandleMessageReceived(object sender, IPCMessageEventArgs e)
        {
            // Encoding.ASCII turns any byte above 0x7F into '?', so numbers and addresses are
            // expected to be plain ASCII.
            string text = Encoding.ASCII.GetString(e.MessageData);
            this.logger.InfoFormat("COM proxy request {0}: {1}", e.MessageID, text);
            switch (e.MessageID)
            {
                case DialNumber:
                    // The dial dialogs need the UI thread.
                    DispatcherHelper.CheckBeginInvokeOnUI(() => this.contactActions.TranslateAndDialNumber(text));
                    break;
                case WebCollaboration:
                case VideoCollaboration:
                case CustomCollaboration:
                    DispatcherHelper.CheckBeginInvokeOnUI(() => this.Invite(e.MessageID, text));
                    break;
                default:
                    this.logger.ErrorFormat("Unknown COM proxy request {0}.", e.MessageID);
                    break;
            }

            // The message ID goes back to the sender as the reply value, for unknown IDs as well.
            return e.MessageID;
        }

        private void Invite(int messageID, string email)
        {
            // Takes the first contact that has any address equal to the text, ignoring case; later
            // matches are never considered.
            var contact = this.contactsProvider.Contacts.FirstOrDefault(
                c => c.Emails.Any(m => string.Equals(m.EmailAddress, email, StringComparison.OrdinalIgnoreCase)));
            if (contact == null)
            {
                this.logger.InfoFormat("No contact has the e-mail address {0}.", email);
                return;
            }

            var participants = new[] { contact };
            // When the requested kind is not allowed, or the ID is 102, the start-conference
            // window is the fallback. For example, 100 with web conferencing not allowed opens
            // that window if it may be shown; otherwise nothing happens.
            if (messageID == WebCollaboration && this.collaborationActions.IsWebConferenceAllowed(participants))
            {
                this.collaborationActions.StartConference(participants, contact.LogName, false, false, true, null, null, null);
            }
            else if (messageID == VideoCollaboration && this.collaborationActions.IsVideoConferenceAllowed(participants))
            {
                this.collaborationActions.StartConference(participants, contact.LogName, false, true, false, null, null, null);
            }
            else if (this.collaborationActions.CanShowStartConferenceWindow(participants))
            {
                this.collaborationActions.ShowStartConferenceWindow(participants);
            }
        }

        private void HandleCallsChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            // NewItems and OldItems are null for a Reset, so a Reset attaches no handlers and
            // sends no events.
            foreach (IDeviceCall call in e.NewItems ?? new IDeviceCall[0])
            {
                call.PropertyChanged += this.HandleCallPropertyChanged;
                this.Publish(call);
            }

            foreach (IDeviceCall call in e.OldItems ?? new IDeviceCall[0])
            {
                call.PropertyChanged -= this.HandleCallPropertyChanged;
                // Sent before the entry is removed, so a call that already reported Disconnect
                // (status Cleared or Failed) is not reported twice.
                this.Publish(call, Disconnect);
                lock (this.lastCallEvents)
                {
                    this.lastCallEvents.Remove(call);
                }
            }
        }

        private void HandleCallPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // A null or empty property name means every property changed, so the status is checked
            // then too.
            if (string.IsNullOrEmpty(e.PropertyName) || e.PropertyName == "Status")
            {
                this.Publish((IDeviceCall)sender);
            }
        }

        private void Publish(IDeviceCall call)
        {
            // Any other status sends nothing, and the call's last recorded event stays as it was.
            switch (call.Status)
            {
                case DeviceCallStatus.Ringing:
                    this.Publish(call, Offering);
                    break;
                case DeviceCallStatus.Calling:
                case DeviceCallStatus.Dialing:
                    this.Publish(call, Ringback);
                    break;
                case DeviceCallStatus.Connected:
                case DeviceCallStatus.Conferenced:
                    this.Publish(call, Connect);
                    break;
                case DeviceCallStatus.Cleared:
                case DeviceCallStatus.Failed:
                    this.Publish(call, Disconnect);
                    break;
            }
        }

        /// <summary>
        /// Sends a call's event once per change of state.
        /// </summary>
        private void Publish(IDeviceCall call, int eventID)
        {
            lock (this.lastCallEvents)
            {
                int last;
                // For example, Ringing twice in a row sends 2 only once, while Ringing followed by
                // Connected sends 2 and then 0.
                if (this.lastCallEvents.TryGetValue(call, out last) && last == eventID)
                {
                    return;
                }

                this.lastCallEvents[call] = eventID;
            }

            var party = call.Parties.FirstOrDefault();
            // Set outside the lock, so SendLastEvent repeats whichever call published most
            // recently.
            this.lastEventID = eventID;
            // The text is the party's name and number joined by "=", with nulls as empty strings.
            // A party with no name and number 200 gives "=200", and a call with no party gives
            // "=".
            this.lastEventData = Encoding.ASCII.GetBytes(party != null ? (party.Name ?? string.Empty) + "=" + (party.Number ?? string.Empty) : "=");
            var data = this.lastEventData;
            this.channel.SendMessage(eventID, ref data, ListenerWindowName);
        }
    }
}
