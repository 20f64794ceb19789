using Elderix.Communicator.Models;
using Newtonsoft.Json.Linq;

namespace Elderix.Communicator.Messaging
{
    /// <summary>
    /// A message to indicate that a chat message is being typed, or stopped being typed.
    /// </summary>
    public class SendChatTypingIndicatorMessage : GalaSoft.MvvmLight.Messaging.MessageBase
    {   
        /// <summary>
        /// Initializes a new instance of the <see cref="SendChatTypingIndicatorMessage"/> class.
        /// </summary>
        /// <param name="chatRoomID">The chat room ID.</param>
        /// <param name="status">The typing status.</param>
        public SendChatTypingIndicatorMessage(string chatRoomID, ChatTypingState status)
        {
            this.ChatRoomID = chatRoomID;
            // One message type covers starting and stopping typing; Status says which, and both
            // values are fixed after construction.
            this.Status = status;
        }

        public string ChatRoomID { get; private set; }

        public ChatTypingState Status { get; private set; }  
    }
}
