using System;
using Elderix.Communicator.Models;

namespace Elderix.Communicator.Messaging
{
    /// <summary>
    /// A message to request a new image for a contact
    /// </summary>
    public class RequestContactImageUpdateMessage : GalaSoft.MvvmLight.Messaging.MessageBase
    {
        /// <summary>
		/// Initializes a new instance of the <see cref="RequestContactImageUpdateMessage"/> class.
		/// </summary>
		/// <param name="contact">The contact</param>
		/// <param name="callback">The callback</param>
        public RequestContactImageUpdateMessage(IContact contact, Action<string> callback)
        {
            this.Contact = contact;
            // The callback is stored, not invoked; whoever handles the message calls it with a
            // string, and a null callback is not rejected.
            this.Callback = callback;
        }

        /// <summary>
        /// Gets the callback.
        /// </summary>
        /// <value>The callback.</value>
        public Action<string> Callback { get; private set; }

        /// <summary>
        /// Gets the contact.
        /// </summary>
        /// <value>The contact.</value>
        public IContact Contact { get; private set; }
    }
}
