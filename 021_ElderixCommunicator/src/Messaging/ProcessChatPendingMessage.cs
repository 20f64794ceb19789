/*
 * Carries only a chat room ID string, fixed at construction, for receivers handling pending chat.
 */
using Elderix.Communicator.Models;
using Newtonsoft.Json.Linq;

namespace Elderix.Communicator.Messaging
{
    public class ProcessChatPendingMessage : GalaSoft.MvvmLight.Messaging.MessageBase
    {
        public ProcessChatPendingMessage(string chatRoomID)
        {
            this.ChatRoomID = chatRoomID;
        }

        public string ChatRoomID { get; private set; }
    }
}
