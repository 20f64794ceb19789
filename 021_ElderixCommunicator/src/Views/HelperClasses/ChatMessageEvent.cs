// A chat message of a chat room: shown by the chat window and the chat notification pop-up.
namespace Elderix.Communicator.Models
{
    using GalaSoft.MvvmLight;

    public class ChatMessageEvent : ObservableObject, IChatItem
    {
        public ChatMessageEvent(IContact contact, string message)
        {
            this.Contact = contact;
            this.Message = message;
        }

        public IContact Contact { get; private set; }

        public string Message { get; private set; }
    }
}
