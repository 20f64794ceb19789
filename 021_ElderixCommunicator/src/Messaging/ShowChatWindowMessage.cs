using Elderix.Communicator.Models;

namespace Elderix.Communicator.Messaging
{
    /// <summary>
	/// A message to request that the chat window be shown
	/// </summary>
    public class ShowChatWindowMessage : GalaSoft.MvvmLight.Messaging.MessageBase
    {
        /// <summary>
		/// Initializes a new instance of the <see cref="ShowChatWindowMessage"/> class.
		/// </summary>
		/// <param name="chatRoom">The associated chatRoom</param>
        public ShowChatWindowMessage(IChatRoom chatRoom)
        {
            // The room is stored unchecked; a null room reaches receivers as null.
            this.ChatRoom = chatRoom;
        }

        /// <summary>
		/// Gets the associated chatRoom.
		/// </summary>
		/// <value>The associated chatRoom.</value>
        public IChatRoom ChatRoom { get; private set; }
    }
}
