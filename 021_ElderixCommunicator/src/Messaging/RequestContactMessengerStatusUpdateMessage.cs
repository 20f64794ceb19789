using Elderix.Communicator.Models;

namespace Elderix.Communicator.Messaging
{
    /// <summary>
    /// A message to request a messenger status update for a contact
    /// </summary>
    public class RequestContactMessengerStatusUpdateMessage : GalaSoft.MvvmLight.Messaging.MessageBase
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="RequestContactMessengerStatusUpdateMessage"/> class.
        /// </summary>
        /// <param name="contact">The contact</param>
        public RequestContactMessengerStatusUpdateMessage(IContact contact)
        {
            // Only the contact is carried, with no callback for a result; null is not rejected.
            this.Contact = contact;
        }

        /// <summary>
        /// Gets the contact.
        /// </summary>
        /// <value>The contact.</value>
        public IContact Contact { get; private set; }
    }
}
