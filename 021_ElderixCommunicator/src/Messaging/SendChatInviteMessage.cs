using System.Collections.Generic;
using Elderix.Communicator.Models;

namespace Elderix.Communicator.Messaging
{
    /// <summary>
    /// A message to request that a chat invite be sent to a particular user
    /// </summary>
    public class SendChatInviteMessage : GalaSoft.MvvmLight.Messaging.MessageBase
    {
        public SendChatInviteMessage(string chatRoomID, IContact contact)
        {
            // A one-element list; a null contact gives a list holding one null.
            this.Contacts = new List<IContact> { contact };
            this.ChatRoomID = chatRoomID;
        }

        public SendChatInviteMessage(string chatRoomID, IList<IContact> contacts)
        {
            // Stores the caller's list as given; ChatRoomID has a public setter and may change
            // after construction.
            this.Contacts = contacts;
            this.ChatRoomID = chatRoomID;
        }

        /// <summary>
        /// The ChatRoomId of the chat to invite named contacts to.
        /// </summary>
        public string ChatRoomID { get; set; }

        /// <summary>
        /// Gets the chat recipient.
        /// </summary>
        /// <value>The chat recipient.</value>
        public IList<IContact> Contacts { get; private set; }
    }
}
