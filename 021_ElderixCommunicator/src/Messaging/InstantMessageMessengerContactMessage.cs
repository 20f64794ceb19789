using Elderix.Communicator.Models;

namespace Elderix.Communicator.Messaging
{
    /// <summary>
    /// A message to request to communicate via Live Messenger using the contact parameter EmailAddress
    /// </summary>
    public class InstantMessageMessengerContactMessage : GalaSoft.MvvmLight.Messaging.MessageBase
    {
        public InstantMessageMessengerContactMessage(IContact contact)
        {
            // Contact is stored as passed; nothing here checks that it has an email address.
            this.Contact = contact;
        }

        /// <summary>
        /// Gets the contact.
        /// </summary>
        /// <value>The contact.</value>
        public IContact Contact { get; private set; }
    }
}
