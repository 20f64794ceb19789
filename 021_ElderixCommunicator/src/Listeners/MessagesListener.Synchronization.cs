namespace Elderix.Communicator.Listeners
{
    using System.Collections.Generic;
    using System.Linq;
    using System.Threading;

    using GalaSoft.MvvmLight.Messaging;

    using Elderix.Communicator.ExtensionMethods;
    using Elderix.Communicator.Messaging;
    using Elderix.Communicator.Models;

    /// <summary>
    /// Synchronizing the mailbox messages and resolving their contacts.
    /// </summary>
    public partial class MessagesListener
    {
        /// <summary>
        /// Runs as the synchronization task (state is its cancellation token): the mailbox's
        /// messages replace the known ones (matched by Id: new ones added, known ones updated,
        /// vanished ones removed), then contacts are resolved and the counts updated.
        /// </summary>
        private void SynchronizeMessages(object state)
        {
            var token = (CancellationToken)state;
            try
            {
                IList<IMessageEntry> serverMessages = this.messagesService.GetMessages();
                if (serverMessages == null || token.IsCancellationRequested)
                {
                    return;
                }

                var messages = this.messagesProvider.Messages;
                messages.RemoveAll(m => !serverMessages.Any(s => s.Id == m.Id));
                foreach (IMessageEntry serverMessage in serverMessages)
                {
                    IMessageEntry known = messages.FindFirst(m => m.Id == serverMessage.Id);
                    if (known == null)
                    {
                        messages.Add(serverMessage);
                    }
                    else
                    {
                        known.CopyPropertiesFrom(serverMessage);
                    }
                }

                this.ResolveContacts();
                this.UpdateMessageCounts();
            }
            finally
            {
                this.messageSynchronizationTask = null;
            }
        }

        private void ResolveContacts()
        {
            foreach (IMessageEntry entry in this.messagesProvider.Messages.ToList())
            {
                this.ResolveContact(entry);
            }

            Messenger.Default.ThreadSafeSend(new MessageContactResolutionFinishedMessage());
        }
    }
}
