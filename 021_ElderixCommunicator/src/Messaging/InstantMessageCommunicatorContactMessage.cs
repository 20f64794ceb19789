using Elderix.Communicator.Models;

namespace Elderix.Communicator.Messaging
{
    /// <summary>
    /// A message to request to communicate via Live Communicator using the contact parameter IMAddress
    /// </summary>
    public class InstantMessageCommunicatorContactMessage : GalaSoft.MvvmLight.Messaging.MessageBase
    {
        public InstantMessageCommunicatorContactMessage(IContact contact)
        {
            // Contact is stored unchecked; a null contact reaches the receiver as null.
            this.Contact = contact;
        }

        /// <summary>
        /// Gets the contact.
        /// </summary>
        /// <value>The contact.</value>
        public IContact Contact { get; private set; }
    }
}
