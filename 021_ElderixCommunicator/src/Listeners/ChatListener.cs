/*
 * Each chat window action reaches this listener as a messenger message registered in the
 * constructor and leaves through Send, which looks the room up in the account's ChatRooms, stamps
 * the room ID and the participants' UUIDs on the JSON and hands it on as a SendWspMessage. Channel
 * items take the opposite path through HandleProcessChatItem, which may create the room, adds
 * participants and then either shows a notification or asks for the room's window.
 * HandleProcessChatPending releases the invites a room queued before it became active.
 * Participants come from FindContact, which grows the contacts provider's UnknownChatContacts for
 * UUIDs the client does not know.
 */
namespace Elderix.Communicator.Listeners
{
    using System;
    using System.Linq;

    using GalaSoft.MvvmLight.Messaging;

    using Elderix.Communicator.DataProviders;
    using Elderix.Communicator.ExtensionMethods;
    using Elderix.Communicator.Messaging;
    using Elderix.Communicator.Models;
    using Elderix.Communicator.Views;

    using Newtonsoft.Json.Linq;

    /// <summary>
    /// Carries the account's chats over the event channel. Each chat action of the chat windows goes
    /// out as the channel's message for it, addressed to the room's participants (their UUIDs); each
    /// chat item from the channel goes into its room, a new room for a chat started by someone else
    /// (shown with the chat notification), and a room whose window was closed opens again.
    /// </summary>
    public class ChatListener
    {
        private readonly IAccountProvider accountProvider;
        private readonly IContactsProvider contactsProvider;
        private readonly IDialogFactory dialogFactory;
        private readonly IViewModelFactory viewModelFactory;
        private readonly IMessageBoxHelper messageBoxHelper;

        public ChatListener(IAccountProvider accountProvider, IContactsProvider contactsProvider, IDialogFactory dialogFactory, IViewModelFactory viewModelFactory, IMessageBoxHelper messageBoxHelper)
        {
            this.accountProvider = accountProvider;
            this.contactsProvider = contactsProvider;
            this.dialogFactory = dialogFactory;
            this.viewModelFactory = viewModelFactory;
            this.messageBoxHelper = messageBoxHelper;

            // Only the type and content are set here; Send adds "chatRoomId" and "to", so every
            // outgoing handler builds just its own fields.
            Messenger.Default.ThreadSafeRegister<SendChatMessage>(this, m => this.Send(m.ChatRoomID, new JObject { ["type"] = "chat", ["text"] = m.ChatMessage, ["time"] = m.EpochTime }));
            Messenger.Default.ThreadSafeRegister<SendChatTypingIndicatorMessage>(this, m => this.Send(m.ChatRoomID, new JObject { ["type"] = "typing", ["state"] = m.Status.ToString() }));
            Messenger.Default.ThreadSafeRegister<SendChatRemoveMeMessage>(this, m => this.Send(m.ChatRoomId, new JObject { ["type"] = "chatLeave" }));
            Messenger.Default.ThreadSafeRegister<SendChatInviteMessage>(this, this.HandleSendChatInvite);
            Messenger.Default.ThreadSafeRegister<SendChatFileLinkMessage>(this, m => this.Send(m.ChatRoomID, new JObject { ["type"] = "chatFileLink", ["files"] = JArray.FromObject(m.FileInfo) }));
            // The failure's payload is not read: each failure shows the same caption and text
            // keys.
            Messenger.Default.ThreadSafeRegister<SendChatMessageFailureMessage>(this, m => this.messageBoxHelper.ShowMessage("DoubleClickToChatFailedCaption", "DoubleClickToChatFailedUnavailable"));
            Messenger.Default.ThreadSafeRegister<ProcessChatItemMessage>(this, this.HandleProcessChatItem);
            Messenger.Default.ThreadSafeRegister<ProcessChatPendingMessage>(this, this.HandleProcessChatPending);
            Messenger.Default.ThreadSafeRegister<ShowChatWindowMessage>(this, this.HandleShowChatWindow);
        }

        /// <summary>
        /// Returns null when no room has the ID; every caller stops on null.
        /// </summary>
        private IChatRoom FindRoom(string chatRoomID)
        {
            return this.accountProvider.ChatRooms.FindFirst(r => r.ID == chatRoomID);
        }

        /// <summary>
        /// A participant known to the client, else an unknown chat contact with only the UUID.
        /// </summary>
        private IContact FindContact(string uuid)
        {
            // Known contacts are searched first, then the unknown chat contacts already made, so a
            // UUID seen twice gives back the same object rather than a second one.
            var contact = this.contactsProvider.Contacts.GetByUUID(uuid) ?? this.contactsProvider.UnknownChatContacts.FindFirst(c => c.UUID == uuid);
            if (contact == null)
            {
                contact = new Contact(uuid) { UUID = uuid };
                this.contactsProvider.UnknownChatContacts.Add(contact);
            }

            return contact;
        }

        private void Send(string chatRoomID, JObject message)
        {
            var room = this.FindRoom(chatRoomID);
            // A message for a room this client does not have is dropped without notice.
            if (room == null)
            {
                return;
            }

            message["chatRoomId"] = chatRoomID;
            // The recipients are a snapshot of the participants at sending time, so anyone added
            // afterwards is not addressed.
            message["to"] = new JArray(room.Participants.ToList().Select(p => p.UUID));
            Messenger.Default.ThreadSafeSend(new SendWspMessage(message));
        }

        private void HandleSendChatInvite(SendChatInviteMessage message)
        {
            var room = this.FindRoom(message.ChatRoomID);
            if (room == null)
            {
                return;
            }

            // Only contacts not yet in the room are added, while "invited" lists every contact of
            // the message; adding them before Send puts the invitees in "to". Example: room with
            // A, invite of A and B gives participants A, B, "invited" [A, B] and "to" [A, B].
            room.Participants.AddRange(message.Contacts.Where(c => !room.HasParticipant(c.UUID)));
            this.Send(message.ChatRoomID, new JObject { ["type"] = "chatInvite", ["invited"] = new JArray(message.Contacts.Select(c => c.UUID)) });
        }

        /// <summary>
        /// The server has the room: it is active and the items that waited for that go out.
        /// </summary>
        private void HandleProcessChatPending(ProcessChatPendingMessage message)
        {
            var room = this.FindRoom(message.ChatRoomID);
            if (room == null)
            {
                return;
            }

            // The room goes active before the queue is drained.
            room.Status = ChatRoomStatus.Active;
            object pending;
            while (room.PendingChatItemsQueue.TryDequeue(out pending))
            {
                // Only queued invites are acted on; items of any other type are taken off the
                // queue without being sent.
                var invite = pending as SendChatInviteMessage;
                if (invite != null)
                {
                    this.HandleSendChatInvite(invite);
                }
            }
        }

        private void HandleProcessChatItem(ProcessChatItemMessage message)
        {
            // The item is the whole channel message, which the event channel passes on unchanged.
            var item = (JObject)message.Data;
            var type = item.GetStringValue("type");
            // The sender is resolved before the room check, so even an item that is then ignored
            // can add an unknown chat contact.
            var from = this.FindContact(item.GetStringValue("from"));
            var room = this.FindRoom(item.GetStringValue("chatRoomId"));
            var isNewRoom = room == null;
            if (isNewRoom)
            {
                // Typing and leave items never open a room; only content-bearing items start one.
                if (type == "typing" || type == "chatLeave")
                {
                    return;
                }

                room = new ChatRoom(item.GetStringValue("chatRoomId"), ChatRoomDirection.Incoming) { Status = ChatRoomStatus.Active };
                this.accountProvider.ChatRooms.Add(room);
            }

            // Participants are taken only from the "to" list, skipping this account's own UUID and
            // anyone already in the room.
            var self = this.accountProvider.AccountContact != null ? this.accountProvider.AccountContact.UUID : null;
            foreach (var uuid in item["to"].Values<string>().Where(id => id != self && !room.HasParticipant(id)))
            {
                room.Participants.Add(this.FindContact(uuid));
            }

            switch (type)
            {
                case "chat":
                    // A message ends the sender's typing indication.
                    room.SetChatTypingState(from, ChatTypingState.Idle);
                    room.ChatItems.Add(new ChatMessageEvent(from, item.GetStringValue("text")));
                    break;
                case "typing":
                    // The state is parsed by its enum name, case-sensitively; an unknown name
                    // makes Enum.Parse throw. Typing returns early, so it never opens or notifies.
                    room.SetChatTypingState(from, (ChatTypingState)Enum.Parse(typeof(ChatTypingState), item.GetStringValue("state")));
                    return;
                case "chatLeave":
                    room.Participants.RemoveAll(p => p.UUID == from.UUID);
                    room.SetChatTypingState(from, ChatTypingState.Idle);
                    // The room is disconnected only when the last participant leaves; a leave also
                    // returns without opening a window.
                    if (room.Participants.Count == 0)
                    {
                        room.Status = ChatRoomStatus.Disconnected;
                    }

                    return;
                case "chatFileLink":
                    // Each file of the item becomes its own chat event.
                    room.ChatItems.AddRange(item["files"].ToObject<FileTransferInfo[]>().Select(f => new ChatFileLinkEvent(from, f)));
                    break;
            }

            // Reached by chat and file link items, and by chatInvite items, which have no case and
            // only add participants. A new room gets the notification, and an existing room whose
            // window is closed has it reopened through HandleShowChatWindow.
            if (isNewRoom)
            {
                this.dialogFactory.Show(DialogWindows.ChatNotificationWindow, this.viewModelFactory.CreateChatNotificationViewModel(room), false);
            }
            else if (room.ChatWindow == null)
            {
                Messenger.Default.ThreadSafeSend(new ShowChatWindowMessage(room));
            }
        }

        private void HandleShowChatWindow(ShowChatWindowMessage message)
        {
            // An open window is brought forward rather than a second one created.
            if (message.ChatRoom.ChatWindow != null)
            {
                message.ChatRoom.ChatWindow.Activate();
            }
            else
            {
                this.dialogFactory.Show(DialogWindows.ChatWindow, this.viewModelFactory.CreateChatWindowViewModel(message.ChatRoom), false);
            }
        }
    }
}
