namespace Elderix.Communicator.Services.Mailslot
{
    using System;
    using System.Threading;
    using System.Threading.Tasks;
    using SyriFen.Library;

    /// <summary>
    /// One-way communication (Start Client to Interface) Mailslot Client instance
    /// </summary>
    public class ClientCommandDispatcher
    {
        #region Fields

        /// <summary>
        /// A background thread waits on the mailslot and raises Perform for each message received.
        /// </summary>
        private readonly Thread thread;
        private readonly MailslotStreamServer mailslot;
        private string cmd;
        [ThreadStatic]
        private static string command;
        private string name;
        private static int id;

        #endregion

        #region Constructor

        /// <summary>
        /// Creates instance of Mailslot client
        /// </summary>
        /// <param name="name">
        /// The mailslot name
        /// </param>
        public ClientCommandDispatcher(string name)
        {
            this.name = name;
            this.thread = new Thread(ProcessingLoop)
            {
                IsBackground = true,
                Name = "ClientCommandDispatcher.ProcessingLoop_" + id++
            };
            this.thread.SetApartmentState(ApartmentState.STA);
            this.mailslot = new MailslotStreamServer(name);

            // The thread starts only if the mailslot was created. Otherwise no messages are ever
            // received.
            if (this.mailslot.IsMailslotCreated)
            {
                this.thread.Start();
            }
        }

        #endregion

        #region Private Methods

        private void ProcessingLoop()
        {
            while (mailslot.Wait())
            {
                if (mailslot.Stop)
                {
                    return;
                }

                try
                {
                    mailslot.Receive(ref cmd);
                    if (this.Perform != null)
                    {
                        // Handlers run on the thread pool. Command gives each handler the text
                        // of its own message, so the next message cannot replace it.
                        var text = cmd;
                        Task.Factory.StartNew(() => { command = text; this.Perform(this, EventArgs.Empty); });
                    }
                }
                catch (Exception ex)
                {
                    HandleException(ex);
                }
            }
        }

        /// <summary>
        /// The default swallows the error, so one bad message does not end the loop.
        /// </summary>
        protected virtual void HandleException(Exception ex)
        {
        }

        #endregion

        #region Public methods

        /// <summary>
        /// Shutdowns this instance.
        /// </summary>
        public void Shutdown()
        {
            if (this.mailslot.IsMailslotCreated && mailslot.Stop == false)
            {
                // Stop must be set before the dummy write, so the woken Wait finds it and the loop
                // returns. Join then waits for that exit.
                mailslot.Stop = true;

                // Send dummy message to stop server thread
                byte[] bytes = new byte[1];
                mailslot.Write(bytes, 0, 1);
                mailslot.Close();

                this.thread.Join();
            }
        }

        /// <summary>
        /// Gets the Link's command
        /// </summary>
        public String Command
        {
            get
            {
                return command;
            }
        }

        public event EventHandler Perform;

        #endregion
    }
}
