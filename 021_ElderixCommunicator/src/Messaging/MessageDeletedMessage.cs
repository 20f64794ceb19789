using GalaSoft.MvvmLight.Messaging;

namespace Elderix.Communicator.Messaging
{
    /// <summary>
    /// A message to signal that a message has been deleted
    /// </summary>
    public class MessageDeletedMessage : MessageBase
    {
        /// <summary>
        /// The id is stored as given, with no check that it is positive.
        /// </summary>
        public MessageDeletedMessage(int messageId, bool isTearOffWindowDeleteSource)
        {
            MessageId = messageId;
            // True when a tear-off window made the deletion, so receivers can tell it from other
            // sources.
            IsTearOffWindowDeleteSource = isTearOffWindowDeleteSource;
        }

        /// <summary>
        /// The deleted message ID.                
        /// </summary>
        public int MessageId { get; private set; }

        /// <summary>
        /// Indicates that a tearoff window has deleted the message
        /// </summary>
        public bool IsTearOffWindowDeleteSource { get; private set; }
    }
}
