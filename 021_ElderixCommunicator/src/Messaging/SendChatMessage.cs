namespace Elderix.Communicator.Messaging
{
    /// <summary>
    /// A message to request that a chat message be sent to a particular chat recipient
    /// </summary>
    public class SendChatMessage : GalaSoft.MvvmLight.Messaging.MessageBase
    {
        public SendChatMessage(string chatRoomID, string chatMessage, long epochTime)
        {
            this.ChatMessage = chatMessage;
            this.ChatRoomID = chatRoomID;
            // EpochTime is stored as given with no unit or range check; ChatRoomID keeps a public
            // setter, so receivers may retarget the message.
            this.EpochTime = epochTime;
        }
          
        /// <summary>
        /// Gets the chat recipient.
        /// </summary>
        /// <value>The chat recipient.</value>
        public string ChatRoomID { get; set; }

        /// <summary>
        /// Gets the chat message.
        /// </summary>
        /// <value>The chat message.</value>
        public string ChatMessage { get; private set; }

        /// <summary>
        /// Platform-Agnostic (UTC) time the message was written
        /// </summary>
        public long EpochTime { get; private set; }
    }
}
