using Elderix.Communicator.Models;
using GalaSoft.MvvmLight.Messaging;

namespace Elderix.Communicator.Messaging
{
    /// <summary>
    /// UnsubscribeForPresenceMessage Class
    /// </summary>
    public class UnsubscribeForPresenceMessage : MessageBase
    {
        /// <summary>
        /// Initializes a new instance of the UnsubscribeForPresenceMessage class.
        /// </summary>
        /// <param name="caller">the call or contact object</param>
        /// <param name="contact">the contact object</param>
        public UnsubscribeForPresenceMessage(string caller, IContact contact)
        {
            // Neither argument is checked, so either may be null. Both are fixed after
            // construction because the setters are private.
            Caller = caller;
            Contact = contact;
        }

        /// <summary>
        /// Gets the caller
        /// </summary>
        public string Caller { get; private set; }

        /// <summary>
        /// Gets the Contact
        /// </summary>
        public IContact Contact { get; private set; }
    }
}
