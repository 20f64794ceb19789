using System.Collections.Generic;
using Elderix.Communicator.Models;

namespace Elderix.Communicator.Messaging
{
    /// <summary>
    /// A message to request to communicate via UC  using the contact parameter 
    /// </summary>
    public class InstantMessageUCContactMessage : GalaSoft.MvvmLight.Messaging.MessageBase
    {
        /// <summary>
        /// Leaves ChatRoom null, so receivers can tell a plain contact list from a room.
        /// </summary>
        public InstantMessageUCContactMessage(IList<IContact> contacts)
        {
            this.Contacts = contacts;
        }

        public InstantMessageUCContactMessage(IChatRoom chatRoom)
        {
            this.ChatRoom = chatRoom;
            // Participants is read at construction, so a null chatRoom throws
            // NullReferenceException here.
            this.Contacts = chatRoom.Participants;
        }

        public IChatRoom ChatRoom { get; private set; }
        
        /// <summary>
        /// Gets the contact.
        /// </summary>
        /// <value>The contact.</value>
        public IList<IContact> Contacts { get; private set; }
    }
}
