using GalaSoft.MvvmLight.Messaging;

namespace Elderix.Communicator.Messaging
{
    /// <summary>
    /// A message to signal that the ACD information has changed
    /// </summary>
    public class ACDInfoChangedMessage : MessageBase
    {
        /// <summary>
        /// Carries no data; receiving the message is the whole signal.
        /// </summary>
        public ACDInfoChangedMessage()
        {
        }
    }
}
