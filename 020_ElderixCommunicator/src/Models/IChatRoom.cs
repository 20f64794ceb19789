using Elderix.Communicator.Collections;
using System.Collections.Concurrent;
using System.ComponentModel;
using System.Windows;

namespace Elderix.Communicator.Models
{
    /// <summary>
    /// Defines the chat room contract.
    /// </summary>
    public interface IChatRoom : INotifyPropertyChanged
    {
        /// <summary>
        /// Gets the chat items.
        /// </summary>
        /// <value>
        /// The chat items.
        /// </value>
        ThreadSafeObservableCollection<IChatItem> ChatItems { get; }

        /// <summary>
        /// Gets the collection for chat typing participants
        /// </summary>
        ThreadSafeObservableCollection<IContact> ChatTypingCollection { get; }

        /// <summary>
        /// Gets or sets the chat window.
        /// </summary>
        /// <value>Chat window.</value>
        Window ChatWindow { get; set; }

        /// <summary>
        /// Gets or sets the corr ID.
        /// </summary>
        /// <value>The corr ID.</value>
        string CorrID { get; set; }

        /// <summary>
        /// Gets the direction.
        /// </summary>
        /// <value>The direction.</value>
        ChatRoomDirection Direction { get; }

        /// <summary>
        /// Gets or sets the ID.
        /// </summary>
        /// <value>
        /// The ID.
        /// </value>
        string ID { get; set; }

        /// <summary>
        /// Gets the pending chat items queue.
        /// </summary>
        ConcurrentQueue<object> PendingChatItemsQueue { get; }

        /// <summary>
        /// Gets the participants.
        /// </summary>
        /// <value>
        /// The participants.
        /// </value>
        ThreadSafeObservableCollection<IContact> Participants { get; }

       /// <summary>
       /// Gets or sets the status.
       /// </summary>
       /// <value>
       /// The status.
       /// </value>
        ChatRoomStatus Status { get; set; }

        /// <summary>
        /// Determines whether the specified participant has participant.
        /// </summary>
        /// <param name="uuid">The participant.</param>
        /// <returns>
        ///   <c>true</c> if the specified participant has participant; otherwise, <c>false</c>.
        /// </returns>
        bool HasParticipant(string uuid);

        /// <summary>
        /// Sets the CHAT typing state.
        /// </summary>
        /// <param name="participant">The participant.</param>
        /// <param name="chatTypingState">The CHAT typing state.</param>
        void SetChatTypingState(IContact participant, ChatTypingState chatTypingState);

        /// <summary>
        /// Adds the participant.
        /// </summary>
        /// <param name="participant">The participant.</param>
        void AddParticipant(IContact participant);

        /// <summary>
        /// Removes the participant.
        /// </summary>
        /// <param name="participant">The participant.</param>
        void RemoveParticipant(IContact participant);
    }
}
