using GalaSoft.MvvmLight.Messaging;

namespace Elderix.Communicator.Messaging
{
    /// <summary>
    /// SynchronizeMessagesMessage Class
    /// </summary>
    public class SynchronizeMessagesMessage : MessageBase
    {
        /// <summary>
        /// Initializes a new instance of the SynchronizeMessagesMessage class.
        /// </summary>
        public SynchronizeMessagesMessage(bool isMessageWaiting = false)
        {
            // The default is false, so a message built with no argument reports that no message is
            // waiting.
            IsMessageWaiting = isMessageWaiting;
        }

        /// <summary>
        /// Gets the bool indicating if the user has a message waiting.
        /// </summary>
        /// <value>
        /// An instance of bool
        /// </value>
        public bool IsMessageWaiting { get; private set; }
    }
}
