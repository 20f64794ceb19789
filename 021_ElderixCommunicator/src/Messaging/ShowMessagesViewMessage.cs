using Elderix.Communicator.Models;

namespace Elderix.Communicator.Messaging
{
    /// <summary>
	/// A message to request that the messages view be shown
	/// </summary>
    public class ShowMessagesViewMessage : GalaSoft.MvvmLight.Messaging.MessageBase
    {
        /// <summary>
         /// Initializes a new instance of the <see cref="ShowMessagesViewMessage"/> class.
         /// </summary>
         /// <param name="filterByUnreadMessages"><c>true</c> to filter by unread messages.</param>
        public ShowMessagesViewMessage(bool filterByUnreadMessages)
            : this(filterByUnreadMessages, null)
        {
        }

        /// <summary>
        /// The one-argument form passes null here, so receivers must handle a null MessageToSelect.
        /// </summary>
        public ShowMessagesViewMessage(bool filterByUnreadMessages, IMessageEntry message)
        {
            this.FilterByUnreadMessages = filterByUnreadMessages;
            // Both values are stored unchecked and cannot change after construction.
            this.MessageToSelect = message;
        }

        /// <summary>
        /// Gets a value indicating if unread messages will be displayed.
         /// </summary>
         /// <value>True if filtering for unread messages.</value>
        public bool FilterByUnreadMessages { get; private set; }

        /// <summary>
        /// Gets the message to select.
        /// </summary>
        /// <value>The message to select.</value>
        public IMessageEntry MessageToSelect { get; private set; }
    }
}
