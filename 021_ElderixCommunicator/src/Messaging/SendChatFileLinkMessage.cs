using System.Collections.Generic;
using Elderix.Communicator.Models;

namespace Elderix.Communicator.Messaging
{
    /// <summary>
    /// A message to request that a file link be sent to a particular chat room
    /// </summary>
    public class SendChatFileLinkMessage : GalaSoft.MvvmLight.Messaging.MessageBase
    {
        public SendChatFileLinkMessage(string chatRoomID, IList<FileTransferInfo> fileInfoCollection)
        {
            this.ChatRoomID = chatRoomID;
            // Stores the caller's list reference, so later changes to that list show through.
            this.FileInfo = fileInfoCollection;
        }

        public SendChatFileLinkMessage(string chatRoomID, FileTransferInfo fileInfo)
        {
            this.ChatRoomID = chatRoomID;
            // Wraps the single item in a new list; a null fileInfo still yields one null entry.
            this.FileInfo = new List<FileTransferInfo>();
            this.FileInfo.Add(fileInfo);
        }

        /// <summary>
        /// Gets the chat room ID.
        /// </summary>
        /// <value>The chat room ID.</value>
        public string ChatRoomID { get; private set; }
        
        /// <summary>
        /// Gets the file transfer information.
        /// </summary>
        /// <value>The file transfer information.</value>
        public IList<FileTransferInfo> FileInfo { get; private set; }
    }
}
