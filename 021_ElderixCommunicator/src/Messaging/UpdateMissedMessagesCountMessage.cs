using GalaSoft.MvvmLight.Messaging;

namespace Elderix.Communicator.Messaging
{
    /// <summary>
    /// UpdateMissedMessagesCountMessage Class
    /// </summary>
    public class UpdateMissedMessagesCountMessage : MessageBase
    {
        /// <summary>
        /// Initializes a new instance of the UpdateMissedMessagesCountMessage class.
        /// </summary>
        public UpdateMissedMessagesCountMessage()
        {
        }
    }
}
