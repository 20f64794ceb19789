using GalaSoft.MvvmLight.Messaging;

namespace Elderix.Communicator.Messaging
{
    /// <summary>
    /// Signals that the tear-off window of the content panel ContentID was closed.
    /// </summary>
    public class TearOffWindowClosedMessage : MessageBase
    {
        public TearOffWindowClosedMessage(string contentID)
        {
            this.ContentID = contentID;
        }

        public string ContentID { get; private set; }
    }
}
