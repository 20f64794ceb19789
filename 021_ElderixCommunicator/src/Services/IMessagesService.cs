namespace Elderix.Communicator.Services
{
    using System.Collections.Generic;
    using Elderix.Communicator.Models;

    /// <summary>
    /// The user's voice mailbox: its messages and its passcode.
    /// </summary>
    public interface IMessagesService
    {
        IList<IMessageEntry> GetMessages();

        bool SetMailboxPasscode(string passcode);
    }
}
