/*
 * Keeps the state of one chat session. The items, the contacts shown as typing and the
 * participants are held in thread-safe observable collections, so changes made from any thread
 * reach bound views on the collections' dispatcher. Participants are matched by UUID when they are
 * added or removed, while the typing list uses the contacts' own equality. The scalar properties
 * raise PropertyChanged on every set, even when the value is unchanged.
 */
using System.Collections.Concurrent;
using System.Windows;
using Elderix.Communicator.Collections;

namespace Elderix.Communicator.Models
{
    using System;
    using System.ComponentModel;

    /// <summary>
    /// A chat session: its participants, the items exchanged, who is typing, and the items
    /// waiting to be sent while the room is not connected yet.
    /// </summary>
    public class ChatRoom : IChatRoom
    {
        private readonly ThreadSafeObservableCollection<IChatItem> chatItems = new ThreadSafeObservableCollection<IChatItem>();
        private readonly ThreadSafeObservableCollection<IContact> chatTypingCollection = new ThreadSafeObservableCollection<IContact>();
        private readonly ThreadSafeObservableCollection<IContact> participants = new ThreadSafeObservableCollection<IContact>();
        /// <summary>
        /// Holds objects of any type in arrival order; the room only exposes this queue and never
        /// adds to it or drains it itself.
        /// </summary>
        private readonly ConcurrentQueue<object> pendingChatItemsQueue = new ConcurrentQueue<object>();
        private Window chatWindow;
        private string corrID;
        private string id;
        private ChatRoomStatus status = ChatRoomStatus.Unknown;

        /// <summary>
        /// Direction has a private setter and is set only here, so it stays as given for the life
        /// of the room.
        /// </summary>
        public ChatRoom(string id, ChatRoomDirection direction)
        {
            this.id = id;
            this.Direction = direction;
        }

        public event PropertyChangedEventHandler PropertyChanged;

        public ThreadSafeObservableCollection<IChatItem> ChatItems { get { return this.chatItems; } }

        public ThreadSafeObservableCollection<IContact> ChatTypingCollection { get { return this.chatTypingCollection; } }

        public ThreadSafeObservableCollection<IContact> Participants { get { return this.participants; } }

        public ConcurrentQueue<object> PendingChatItemsQueue { get { return this.pendingChatItemsQueue; } }

        public ChatRoomDirection Direction { get; private set; }

        public Window ChatWindow
        {
            get { return this.chatWindow; }
            set { this.chatWindow = value; this.RaisePropertyChanged("ChatWindow"); }
        }

        public string CorrID
        {
            get { return this.corrID; }
            set { this.corrID = value; this.RaisePropertyChanged("CorrID"); }
        }

        public string ID
        {
            get { return this.id; }
            set { this.id = value; this.RaisePropertyChanged("ID"); }
        }

        public ChatRoomStatus Status
        {
            get { return this.status; }
            set { this.status = value; this.RaisePropertyChanged("Status"); }
        }

        public bool HasParticipant(string uuid)
        {
            // A contact matches when its UUID equals the given one; FindFirst reads under the
            // collection's lock.
            return this.participants.FindFirst(p => p.UUID == uuid) != null;
        }

        /// <summary>
        /// Adds the participant to, or removes it from, the contacts shown as typing.
        /// </summary>
        public void SetChatTypingState(IContact participant, ChatTypingState chatTypingState)
        {
            // Contains uses the contact's equality, so the same participant is never listed twice.
            // Other states, and a Typing or Idle request that is already in effect, change
            // nothing.
            var typing = this.chatTypingCollection.Contains(participant);
            if (chatTypingState == ChatTypingState.Typing && !typing)
            {
                this.chatTypingCollection.Add(participant);
            }
            else if (chatTypingState == ChatTypingState.Idle && typing)
            {
                this.chatTypingCollection.Remove(participant);
            }
        }

        /// <summary>
        /// Adds the participant unless a participant with its UUID is already in the room.
        /// </summary>
        public void AddParticipant(IContact participant)
        {
            // Example: adding a second contact object with the UUID of one already in the room
            // leaves the room unchanged; a null participant is ignored.
            if (participant != null && !this.HasParticipant(participant.UUID))
            {
                this.participants.Add(participant);
            }
        }

        public void RemoveParticipant(IContact participant)
        {
            if (participant == null)
            {
                return;
            }

            // Every participant with this UUID is removed, so duplicates by UUID all go. The
            // typing entry is removed by equality; when the contact is not typing, Remove just
            // returns false.
            this.participants.RemoveAll(p => p.UUID == participant.UUID);
            this.chatTypingCollection.Remove(participant);
        }

        protected void RaisePropertyChanged(string propertyName)
        {
            var handler = this.PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
