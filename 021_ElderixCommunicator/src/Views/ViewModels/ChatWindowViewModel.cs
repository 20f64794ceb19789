/*
 * Drives one chat room's window over a shared IChatRoom whose ChatItems, ChatTypingCollection and
 * Participants collections it watches through weak collection-changed events. New chat items and
 * the user's own sent lines are appended to per-contact history text files, typing changes refresh
 * TypingText, and participant changes refresh Title. Typing state and sent messages go out through
 * the MvvmLight Messenger. OnWindowClose must run to detach the listeners, clear the room's window
 * reference and send the leave message.
 */
namespace Elderix.Communicator.Views.ViewModels
{
    using System;
    using System.Collections.Specialized;
    using System.IO;
    using System.Linq;
    using System.Windows;
    using System.Windows.Input;

    using Common.Logging;
    using GalaSoft.MvvmLight.Command;
    using GalaSoft.MvvmLight.Messaging;

    using Elderix.Communicator.Collections;
    using Elderix.Communicator.DataProviders;
    using Elderix.Communicator.ExtensionMethods;
    using Elderix.Communicator.Messaging;
    using Elderix.Communicator.Models;
    using Elderix.Communicator.Settings;
    using Elderix.Communicator.WebServices;

    /// <summary>
    /// The chat window of one chat room: the conversation, the participants and who is typing,
    /// the text being written and the commands to send it, invite others, call or see the
    /// history. Every line of the conversation is kept in the chat history file of each other
    /// participant. Closing the window leaves the room.
    /// </summary>
    public class ChatWindowViewModel : WindowViewModel, IWeakEventListener
    {
        private readonly ILog logger = LogManager.GetLogger<ChatWindowViewModel>();
        private readonly IAccountProvider accountProvider;
        private readonly IContactActions contactActions;
        private readonly IViewModelFactory viewModelFactory;
        private readonly IDialogFactory dialogFactory;
        private string messageText;
        private ICommand sendCommand;
        private ICommand inviteCommand;
        private ICommand callCommand;
        private ICommand showHistoryCommand;

        public ChatWindowViewModel(
            IAccountProvider accountProvider,
            IContactsProvider contactsProvider,
            IContactActions contactActions,
            IViewModelFactory viewModelFactory,
            IFeatureListProvider featureListProvider,
            ICallActions callActions,
            ICollaborationActions collaborationActions,
            IWebServicesService webServicesService,
            IDialogFactory dialogFactory,
            IMessageBoxHelper messageBoxHelper,
            IChatRoom chatRoom,
            IApplicationSettings applicationSettings)
        {
            this.accountProvider = accountProvider;
            this.contactActions = contactActions;
            this.viewModelFactory = viewModelFactory;
            this.dialogFactory = dialogFactory;
            this.ChatRoom = chatRoom;

            // Weak listeners keep the room's collections from holding this view model alive; they
            // are removed in OnWindowClose, and ReceiveWeakEvent tells the three sources apart by
            // reference.
            CollectionChangedEventManager.AddListener(chatRoom.ChatItems, this);
            CollectionChangedEventManager.AddListener(chatRoom.ChatTypingCollection, this);
            CollectionChangedEventManager.AddListener(chatRoom.Participants, this);
        }

        public IChatRoom ChatRoom { get; private set; }

        public ThreadSafeObservableCollection<IChatItem> ChatItems
        {
            get { return this.ChatRoom.ChatItems; }
        }

        public ThreadSafeObservableCollection<IContact> Participants
        {
            get { return this.ChatRoom.Participants; }
        }

        /// <summary>
        /// Gets the window title: the names of the other participants.
        /// </summary>
        public string Title
        {
            // Names every participant except the account itself; for example, with the account and
            // contacts shown as A and B, the title is "A, B". It is refreshed whenever
            // Participants changes.
            get { return string.Join(", ", this.OtherParticipants.Select(c => ContactViewModelBase.GetDisplayName(c))); }
        }

        /// <summary>
        /// Gets the names of the participants that are typing, or an empty text.
        /// </summary>
        public string TypingText
        {
            // ToList takes a snapshot of the thread-safe collection before enumerating it; an
            // empty collection joins to an empty string.
            get { return string.Join(", ", this.ChatRoom.ChatTypingCollection.ToList().Select(c => ContactViewModelBase.GetDisplayName(c))); }
        }

        public string MessageText
        {
            get
            {
                return this.messageText;
            }

            set
            {
                // A typing message is sent only when the text changes between empty and non-empty:
                // "" to "h" sends Typing, "h" to "he" sends nothing, and "he" back to "" sends
                // Idle, so single keystrokes do not each produce a message.
                var wasEmpty = string.IsNullOrEmpty(this.messageText);
                if (this.messageText != value)
                {
                    this.messageText = value;
                    this.RaisePropertyChanged("MessageText");
                    if (wasEmpty != string.IsNullOrEmpty(value))
                    {
                        Messenger.Default.ThreadSafeSend(new SendChatTypingIndicatorMessage(this.ChatRoom.ID, wasEmpty ? ChatTypingState.Typing : ChatTypingState.Idle));
                    }
                }
            }
        }

        public ICommand SendCommand
        {
            // Enabled only for text with a non-blank character while the room is not Disconnected;
            // the command is created on first use and cached.
            get { return this.sendCommand ?? (this.sendCommand = new RelayCommand(this.Send, () => !string.IsNullOrWhiteSpace(this.MessageText) && this.ChatRoom.Status != ChatRoomStatus.Disconnected)); }
        }

        public ICommand InviteCommand
        {
            get { return this.inviteCommand ?? (this.inviteCommand = new RelayCommand(this.Invite, () => this.viewModelFactory != null && this.dialogFactory != null)); }
        }

        /// <summary>
        /// Gets the command that calls the other participant of a two-party chat.
        /// </summary>
        public ICommand CallCommand
        {
            // Enabled only when exactly one other participant remains and contactActions allows
            // calling them, so Single in the execute delegate finds one contact; the call goes to
            // that contact's DefaultPhone.
            get { return this.callCommand ?? (this.callCommand = new RelayCommand(() => this.contactActions.Call(this.OtherParticipants.Single(), this.OtherParticipants.Single().DefaultPhone, false), () => this.contactActions != null && this.OtherParticipants.Count() == 1 && this.contactActions.CanCall(this.OtherParticipants.Single()))); }
        }

        public ICommand ShowHistoryCommand
        {
            // Disabled when there are no other participants; in a group chat, the history shown is
            // that of the first other participant in snapshot order.
            get { return this.showHistoryCommand ?? (this.showHistoryCommand = new RelayCommand(() => this.contactActions.ShowChatHistory(this.OtherParticipants.First()), () => this.contactActions != null && this.OtherParticipants.Any())); }
        }

        private IContact[] OtherParticipants
        {
            get
            {
                var self = this.accountProvider.AccountContact;
                // With no account contact, nothing is filtered out and every participant counts as
                // other; otherwise the UUID comparison drops the account's own entry.
                return this.ChatRoom.Participants.ToList().Where(p => self == null || p.UUID != self.UUID).ToArray();
            }
        }

        /// <summary>
        /// Gets the chat history file of a contact.
        /// </summary>
        public static string GetLogFileName(string uuid)
        {
            // There is one file per contact UUID in the configured history directory; for example,
            // uuid "abc" gives ChatHistoryDirectory\abc.txt.
            return Path.Combine(ApplicationSettings.Default.ChatHistoryDirectory, uuid + ".txt");
        }

        public bool ReceiveWeakEvent(Type managerType, object sender, EventArgs e)
        {
            // Returning false for any other manager type reports the event as not handled.
            if (managerType != typeof(CollectionChangedEventManager))
            {
                return false;
            }

            if (sender == this.ChatRoom.ChatItems)
            {
                var args = (NotifyCollectionChangedEventArgs)e;
                // Only added items are logged; removals, moves and resets write nothing.
                if (args.Action == NotifyCollectionChangedAction.Add)
                {
                    foreach (IChatItem item in args.NewItems)
                    {
                        this.WriteToHistory(item.Contact, item.Message);
                    }
                }
            }
            else if (sender == this.ChatRoom.ChatTypingCollection)
            {
                this.RaisePropertyChanged("TypingText");
            }
            else
            {
                this.RaisePropertyChanged("Title");
            }

            return true;
        }

        protected override void OnWindowClose()
        {
            // Detaching follows the base close handling; clearing ChatRoom.ChatWindow and sending
            // SendChatRemoveMeMessage then leave the room.
            base.OnWindowClose();
            CollectionChangedEventManager.RemoveListener(this.ChatRoom.ChatItems, this);
            CollectionChangedEventManager.RemoveListener(this.ChatRoom.ChatTypingCollection, this);
            CollectionChangedEventManager.RemoveListener(this.ChatRoom.Participants, this);
            this.ChatRoom.ChatWindow = null;
            Messenger.Default.ThreadSafeSend(new SendChatRemoveMeMessage(this.ChatRoom.ID));
        }

        private void Send()
        {
            var text = this.MessageText.Trim();
            // Gives whole milliseconds since the Unix epoch in UTC, truncated; 1.5 seconds after
            // the epoch gives 1500.
            var epochTime = (long)(DateTime.UtcNow - new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc)).TotalMilliseconds;
            Messenger.Default.ThreadSafeSend(new SendChatMessage(this.ChatRoom.ID, text, epochTime));
            // The user's own line is written here directly, with the account contact as author;
            // incoming lines are written from the ChatItems Add events.
            this.WriteToHistory(this.accountProvider.AccountContact, text);
            // Clearing the box also sends the Idle typing message through the MessageText setter.
            this.MessageText = string.Empty;
        }

        private void Invite()
        {
            var invite = this.viewModelFactory.CreateInviteChatParticipantsViewModel(this.ChatRoom.Participants.ToList(), this.ChatRoom);
            this.dialogFactory.ShowDialog("InviteChatParticipantsWindow", invite);
        }

        /// <summary>
        /// Appends a line of the conversation to the history of every other participant.
        /// </summary>
        private void WriteToHistory(IContact author, string message)
        {
            // The local time uses the "g" short date and time format of the current culture, and
            // the trailing newline keeps appended lines separate.
            var line = string.Format("[{0:g}] {1}: {2}{3}", DateTime.Now, ContactViewModelBase.GetDisplayName(author), message, Environment.NewLine);
            foreach (var participant in this.OtherParticipants)
            {
                // Each participant's file is written in its own try block, so one failing write is
                // logged while the others still get the line; CreateDirectory does nothing when
                // the directory already exists.
                try
                {
                    Directory.CreateDirectory(ApplicationSettings.Default.ChatHistoryDirectory);
                    File.AppendAllText(GetLogFileName(participant.UUID), line);
                }
                catch (Exception ex)
                {
                    this.logger.Error("Writing the chat history of " + participant.UUID + " failed.", ex);
                }
            }
        }
    }
}
