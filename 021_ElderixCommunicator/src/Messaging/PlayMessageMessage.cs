using GalaSoft.MvvmLight.Messaging;

namespace Elderix.Communicator.Messaging
{
    /// <summary>
    /// A message to signal that a message needs to be played for the user to hear
    /// </summary>
    public class PlayMessageMessage : MessageBase
    {
        /// <summary>
        /// The id is unchecked. The flag marks requests raised from a tear-off window, so receivers
        /// can tell them from other requests.
        /// </summary>
        public PlayMessageMessage(int messageId, bool isTearOffWindowPlaySource)
        {
            MessageId = messageId;
            IsTearOffWindowPlaySource = isTearOffWindowPlaySource;
        }

        /// <summary>
        /// The message ID.
        /// </summary>
        public int MessageId { get; private set; }

        /// <summary>
        /// Indicates that a tearoff window has requested that the message be played
        /// </summary>
        public bool IsTearOffWindowPlaySource { get; private set; }
    }
}
