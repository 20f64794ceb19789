// Used by the chat notification pop-up (Views/ViewModels/ChatNotificationViewModel).
namespace Elderix.Communicator.Models
{
    using GalaSoft.MvvmLight;

    /// <summary>
    /// A chat item announcing a file a participant shared: its message is the link to the file.
    /// </summary>
    public class ChatFileLinkEvent : ObservableObject, IChatItem
    {
        private readonly FileTransferInfo fileInfo;

        public ChatFileLinkEvent(IContact contact, FileTransferInfo fileInfo)
        {
            this.Contact = contact;
            this.fileInfo = fileInfo;
        }

        public IContact Contact { get; private set; }

        public string FileName
        {
            get { return this.fileInfo.FileName; }
        }

        public string Message
        {
            get { return this.fileInfo.Url; }
        }
    }
}
