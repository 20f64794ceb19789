/*
 * Tracks missed messages and voice mail. It starts one background synchronization task when
 * online, resolves message entries to contacts after the corporate directory sync, and keeps the
 * unread fax and voice mail counters on the messages provider up to date. A message-waiting
 * notification sets the indicator at once, but the synchronization it triggers is debounced
 * through a one-shot two-second timer. Cancellation goes through a token source that is cancelled
 * on termination or going offline and replaced when the client comes back.
 */
namespace Elderix.Communicator.Listeners
{
    using System;
    using System.Linq;
    using System.Threading;
    using System.Threading.Tasks;

    using Common.Logging;

    using GalaSoft.MvvmLight.Messaging;

    using Elderix.Communicator.DataProviders;
    using Elderix.Communicator.ExtensionMethods;
    using Elderix.Communicator.Messaging;
    using Elderix.Communicator.Models;
    using Elderix.Communicator.Services;
    using Elderix.Communicator.Settings;

    /// <summary>
    /// Starts a thread for synchronizing missed messages and voice mail.
    /// </summary>
    public partial class MessagesListener
    {
        private readonly ILog logger = LogManager.GetLogger<MessagesListener>();

        private readonly IAccountProvider accountProvider;
        private readonly IContactsProvider contactsProvider;
        private readonly IMessagesProvider messagesProvider;
        private readonly IMessagesService messagesService;
        private readonly IStateProvider stateProvider;

        /// <summary>
        /// One-shot debounce timer, replaced on every synchronize request and disposed when it
        /// fires.
        /// </summary>
        private Timer messageSynchronizationTimer;

        /// <summary>
        /// Once set by the first start, this field blocks any later start in this file. It holds
        /// the logging continuation, not the synchronization task itself.
        /// </summary>
        private Task messageSynchronizationTask;

        /// <summary>
        /// Its token is handed to the task both as state and as the cancellation token. A cancelled
        /// source is not reused, because coming back online installs a new one.
        /// </summary>
        private CancellationTokenSource tokenSource = new CancellationTokenSource();

        public MessagesListener(IAccountProvider accountProvider, IContactsProvider contactsProvider, IMessagesProvider messagesProvider, IMessagesService messagesService, IStateProvider stateProvider)
        {
            this.accountProvider = accountProvider;
            this.contactsProvider = contactsProvider;
            this.messagesProvider = messagesProvider;
            this.messagesService = messagesService;
            this.stateProvider = stateProvider;

            Messenger.Default.ThreadSafeRegister<ApplicationTerminatingMessage>(this, this.HandleApplicationTerminating);
            Messenger.Default.ThreadSafeRegister<CorporateContactsSyncFinishedMessage>(this, this.HandleCorporateContactsSyncFinished);
            Messenger.Default.ThreadSafeRegister<CredentialsValidatedMessage>(this, this.HandleCredentialsValidated);
            Messenger.Default.ThreadSafeRegister<OfflineStateChangedMessage>(this, this.HandleOfflineStateChanged);
            Messenger.Default.ThreadSafeRegister<SetMessageWaitingIndicatorMessage>(this, this.HandleSetMessageWaitingIndicator);
            Messenger.Default.ThreadSafeRegister<SynchronizeMessagesMessage>(this, this.HandleSynchronizeMessages);
            Messenger.Default.ThreadSafeRegister<UpdateMissedMessagesCountMessage>(this, this.HandleUpdateMissedMessagesCount);
        }

        private void HandleApplicationTerminating(ApplicationTerminatingMessage message)
        {
            this.tokenSource.Cancel();
        }

        private void HandleCorporateContactsSyncFinished(CorporateContactsSyncFinishedMessage message)
        {
            Task.Factory.StartNew(() => this.ResolveContacts());
        }

        private void HandleCredentialsValidated(CredentialsValidatedMessage message)
        {
            if (this.stateProvider.IsOnline)
            {
                this.StartSynchronizationThread();
            }
        }

        private void HandleOfflineStateChanged(OfflineStateChangedMessage message)
        {
            if (message.IsOnline || message.ClientState == ClientConnectionState.ConnectedSfB)
            {
                // A new source is also made in the ConnectedSfB state, but synchronization starts
                // only when online and only if no task was started before.
                this.tokenSource = new CancellationTokenSource();
                if (message.IsOnline && this.messageSynchronizationTask == null)
                {
                    this.StartSynchronizationThread();
                }
            }
            else
            {
                // Cancels the current token; the task field stays set.
                this.tokenSource.Cancel();
            }
        }

        private void HandleSetMessageWaitingIndicator(SetMessageWaitingIndicatorMessage message)
        {
            // Applies only without NuPoint and with a voice mailbox configured. A value of -1
            // lights the indicator without a count, and 0 clears it.
            if (!this.accountProvider.IsUsingNuPoint && this.accountProvider.AccountInfo != null && !string.IsNullOrWhiteSpace(this.accountProvider.AccountInfo.VoiceMailbox))
            {
                this.messagesProvider.NumberOfUnreadVoiceMessages = message.IsMessageWaiting ? -1 : 0;
            }
        }

        private void HandleSynchronizeMessages(SynchronizeMessagesMessage message)
        {
            // Any pending timer is disposed first, so each request restarts the two-second wait.
            // Requests at 0 s, 1 s and 1.5 s lead to a single synchronization about 3.5 s after
            // the first.
            if (this.messageSynchronizationTimer != null)
            {
                this.messageSynchronizationTimer.Dispose();
                this.messageSynchronizationTimer = null;
            }

            // If message waiting is set, immediately turn on the message waiting indicator to give some feedback to the user.  Synchronize will
            // try to determine the number of messages that need to be displayed
            if (message.IsMessageWaiting && this.messagesProvider.NumberOfUnreadVoiceMessages == 0)
            {
                this.messagesProvider.NumberOfUnreadVoiceMessages = -1;
            }
            else if (!message.IsMessageWaiting && this.messagesProvider.NumberOfUnreadVoiceMessages != 0)
            {
                this.messagesProvider.NumberOfUnreadVoiceMessages = 0;
            }

            // Call synchronization in a couple of seconds so that we have time to get in after a burst of messages that may appear over a couple of seconds to the client
            this.messageSynchronizationTimer = new Timer(this.MessageSynchronizationTimerCallback, null, 2000, -1);
        }

        private void MessageSynchronizationTimerCallback(object state)
        {
            // The timer disposes itself and the field is cleared for the next request; with a
            // period of -1 it would fire only once anyway.
            if (this.messageSynchronizationTimer != null)
            {
                this.messageSynchronizationTimer.Dispose();
                this.messageSynchronizationTimer = null;
            }

            // If the client is offline when the timer fires, the request is dropped and nothing
            // here retries it.
            if (this.stateProvider.IsOnline)
            {
                this.StartSynchronizationThread();
            }
        }

        private void HandleUpdateMissedMessagesCount(UpdateMissedMessagesCountMessage message)
        {
            this.UpdateMessageCounts();
        }

        /// <summary>
        /// An entry with no number loses its contact, and its children are not visited. Otherwise
        /// the number is looked up, retried with the PBX prefix if needed, and the result applied
        /// before recursing into the children.
        /// </summary>
        private void ResolveContact(IMessageEntry entry)
        {
            if (entry == null || string.IsNullOrEmpty(entry.Number))
            {
                if (entry != null)
                {
                    entry.Contact = null;
                }

                return;
            }
            else
            {
                var contacts = this.contactsProvider.Contacts.GetByNumber(entry.Number, null, "", false);
                // The retry runs only when the lookup returned null, the prefix is set, the number
                // lacks it and is no longer than an extension. For example, prefix "9", extension
                // length 4 and number "1234" retry as "91234".
                if (contacts == null &&
                    !string.IsNullOrEmpty(entry.Number) &&
                    !string.IsNullOrEmpty(ApplicationSettings.Default.PbxPNI) &&
                    !entry.Number.StartsWith(ApplicationSettings.Default.PbxPNI) &&
                    entry.Number.Length <= this.accountProvider.AccountInfo.ExtensionLength)
                {
                    var copyPNIEntry = ApplicationSettings.Default.PbxPNI + entry.Number;
                    contacts = this.contactsProvider.Contacts.GetByNumber(copyPNIEntry, null, "", false);
                    this.logger.InfoFormat("Resolving Contact after adding PNI to number : {0}", copyPNIEntry);
                    // Only a unique match rewrites the entry's number; the contact itself is set
                    // below from this same lookup.
                    if (contacts != null && contacts.Count == 1)
                    {
                        //With the change of issue# GCA-408 [Message->Call failure with PBX Dial Prefix] the outgoing call will be using PNI when the PBX Line prefix is empty  or dialcode invalid,
                        //so update the Number from missed call display.
                        entry.Number = copyPNIEntry;
                    }
                }

                if (contacts != null && contacts.Count > 0)
                {
                    // Several matches set ContactNumberIsNotUnique and keep any earlier contact;
                    // no match clears it.
                    if (contacts.Count == 1)
                    {
                        entry.Contact = contacts[0];
                    }
                    else
                    {
                        entry.ContactNumberIsNotUnique = true;
                    }
                }
                else if (entry.Contact != null)
                {
                    entry.Contact = null;
                }
            }
            // Children are resolved by the same rules, each against the full contact list.
            foreach (var child in entry.Children)
            {
                this.ResolveContact(child);
            }
        }

        private void StartSynchronizationThread()
        {
            // Only one start can happen: once the field is set, later calls return here.
            if (messageSynchronizationTask != null)
            {
                return;
            }

            try
            {
                // SynchronizeMessages receives the token as its state argument. The continuation
                // logs only faults, and when the body does not fault the continuation is cancelled
                // instead of run.
                this.messageSynchronizationTask = Task.Factory
                    .StartNew(this.SynchronizeMessages, this.tokenSource.Token, this.tokenSource.Token)
                        .ContinueWith(
                            t => { this.logger.Error("Failed to synchronize messages.", t.Exception); },
                            TaskContinuationOptions.OnlyOnFaulted);
            }
            catch (Exception e)
            {
                this.logger.Error("Failed to start message synchronization thread.", e);
            }
        }

        /// <summary>
        /// Recounts from the whole message list and overwrites each counter, replacing any -1 set
        /// by the indicator handlers. It counts unread faxes, unread non-urgent voice mails, and
        /// urgent voice mails whether read or not.
        /// </summary>
        private void UpdateMessageCounts()
        {
            var unreadFaxes = this.messagesProvider.Messages.Where(message => message.Type == MessageType.Fax && !message.Read);
            this.messagesProvider.NumberOfUnreadFaxes = unreadFaxes != null ? unreadFaxes.Count() : 0;
            this.logger.DebugFormat("Number of unread faxes = {0}", this.messagesProvider.NumberOfUnreadFaxes);

            var voiceMails = this.messagesProvider.Messages.Where(message => message.Type == MessageType.VoiceMail && !message.Read && !message.Urgent);
            this.messagesProvider.NumberOfUnreadVoiceMessages = voiceMails != null ? voiceMails.Count() : 0;
            this.logger.DebugFormat("Number of voice messages = {0}", this.messagesProvider.NumberOfUnreadVoiceMessages);

            var voiceMailsUrgent = this.messagesProvider.Messages.Where(message => message.Type == MessageType.VoiceMail && message.Urgent);
            this.messagesProvider.NumberOfUrgentVoiceMessages = voiceMailsUrgent != null ? voiceMailsUrgent.Count() : 0;
            this.logger.DebugFormat("Number of urgent voice messages = {0}", this.messagesProvider.NumberOfUrgentVoiceMessages);
        }
    }
}
