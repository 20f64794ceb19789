namespace Elderix.Communicator.Messaging
{
    public class SendChatRemoveMeMessage : GalaSoft.MvvmLight.Messaging.MessageBase
    {
        /// <summary>
        /// A message to request that the card for this chat be removed from both users' interface
        /// </summary>
        public SendChatRemoveMeMessage(string chatRoomID)
        {
            // The room id is stored as given; null or empty ids are not rejected.
            this.ChatRoomId = chatRoomID;
        }

        /// <summary>
        /// The ChatRoomId of the chat
        /// </summary>
        public string ChatRoomId { get; private set; }        
    }
}
