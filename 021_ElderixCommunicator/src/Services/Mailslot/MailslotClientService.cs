/*
 * Keeps the mailslot handlers alive until the application terminates. The private constructor
 * registers for ApplicationTerminatingMessage, and the public constructor chains to it before
 * storing the handlers.
 */
using System.Collections.Generic;
using GalaSoft.MvvmLight.Messaging;
using Elderix.Communicator.ExtensionMethods;
using Elderix.Communicator.Messaging;

namespace Elderix.Communicator.Services.Mailslot
{
    public class MailslotClientService
    {
        private readonly List<IMailslotMessageHandler> handlers = new List<IMailslotMessageHandler>();

        private MailslotClientService()
        {
            Messenger.Default.ThreadSafeRegister<ApplicationTerminatingMessage>(this, HandleApplicationTerminating);
        }

        /// <summary>
        /// Keeps the handlers (each listening on its mailslot) until the application terminates.
        /// </summary>
        public MailslotClientService(IEnumerable<IMailslotMessageHandler> handlers) : this()
        {
            this.handlers.AddRange(handlers);
        }

        /// <summary>
        /// Each handler is shut down once. The list is then cleared, so a repeated terminating
        /// message finds nothing left to shut down.
        /// </summary>
        private void HandleApplicationTerminating(ApplicationTerminatingMessage message)
        {
            foreach (IMailslotMessageHandler handler in handlers)
            {
                handler.Shutdown();
            }
            this.handlers.Clear();
        }
     }
}
