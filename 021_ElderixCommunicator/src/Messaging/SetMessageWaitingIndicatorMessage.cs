using GalaSoft.MvvmLight.Messaging;

namespace Elderix.Communicator.Messaging
{
    /// <summary>
    /// A message used to signal that the device on the current destination has a Message Waiting Indicator.
    /// </summary>
    public class SetMessageWaitingIndicatorMessage : MessageBase
    {
        public SetMessageWaitingIndicatorMessage(bool isMessageWaiting)
        {
            // One message type covers both set and clear: false means no message is waiting, and
            // receivers must act on it too.
            IsMessageWaiting = isMessageWaiting;
        }

        /// <summary>
        /// Get if the destination has a MWI.
        /// </summary>
        /// <value>The destination has a MWI or not.</value>
        public bool IsMessageWaiting { get; private set; }
    }
}
