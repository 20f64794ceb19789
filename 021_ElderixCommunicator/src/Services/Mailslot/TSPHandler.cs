/*
 * Handles TSP commands arriving on a mailslot whose name is built per Windows user, and turns a
 * dial command into a call. ProcessCommand hands the number to DialImp through the WPF application
 * dispatcher, so the dialing, dialogs and message boxes run on the UI thread. There the dial
 * service may let the user edit the number before it is dialed.
 */
namespace Elderix.Communicator.Services.Mailslot
{
    using System;
    using System.Collections;
    using System.Security.Principal;
    using System.Windows;
    using Common.Logging;
    using Views;

    /// <summary>
    /// Implementation of AbstractMailslotMessageServer for TSP commands
    /// </summary>
    public class TSPHandler : AbstractMailslotMessageHandler
    {
        #region Fields
        private readonly IContactActions contactActions;
        private readonly ICallActions callActions;
        private readonly IDialService dialService;
        private readonly ILog logger = LogManager.GetLogger<TSPHandler>();
        #endregion

        #region Constructors

        public TSPHandler(IContactActions contactActions, ICallActions callActions, IDialService dialService)
        {
            this.contactActions = contactActions;
            this.callActions = callActions;
            this.dialService = dialService;
        }

        #endregion

        #region Public members

        /// <summary>
        /// The Mailslot name
        /// </summary>
        public override string MailslotName
        {
            get
            {
                WindowsIdentity currentPrincipal = WindowsIdentity.GetCurrent();
                // With no current Windows identity the mailslot name is empty.
                if (currentPrincipal == null)
                {
                    return string.Empty;
                }
                string userName = currentPrincipal.Name;
                userName = userName.Substring(userName.LastIndexOf("\\", StringComparison.Ordinal) + 1);
                this.logger.InfoFormat("currentPrincipal.Name is {0}", currentPrincipal.Name);
                //http://msdn.microsoft.com/en-us/library/windows/desktop/aa365600%28v=vs.85%29.aspx
                return @"SyriFen\\TSP\\" + userName + @"\\Local";
            }
        }

        /// <summary>
        /// Handles incoming command
        /// </summary>
        /// <param name="cmd">incoming command</param>
        protected override void ProcessCommand(IDictionary cmd)
        {
            // A missing or non-string "Command" value makes as yield null before ToLower; only
            // "dial" is acted on, and every other command is dropped without notice.
            string inCmd = ToLower(cmd["Command"] as string);
            if (inCmd == null)
            {
                return;
            }
            if (inCmd.Equals("dial"))
            {
                string number = cmd["Number"] as string;
                // Dispatcher.Invoke is synchronous, so this thread waits until DialImp, including
                // any edit dialog, has finished; the number may still be null here and is checked
                // inside DialImp.
                Application.Current.Dispatcher.Invoke((System.Action)(() => this.DialImp(number)));
            }
        }

        #endregion

        #region Private methods

        private void DialImp(string number)
        {
            // A null or empty number shows an invalid-command message box and dials nothing.
            if (string.IsNullOrEmpty(number))
            {
                ServiceLocator.Get<IMessageBoxHelper>().ShowMessage("InvalidCommandCaption", "InvalidCommandError");

                return;
            }

            IDialHandler dialHandler;
            string toNum = number; 
            // When PrepareToDial returns true, the user sees an edit dialog seeded with the
            // original and the handler's edited number; cancelling stops the call, otherwise the
            // chosen number replaces EditedNumber. When it returns false, the handler is dialed as
            // prepared.
            if (this.dialService.PrepareToDial(toNum, out dialHandler))
            {
                string dialNum;
                if (!this.dialService.ShowEditPhoneDialog(toNum, dialHandler.EditedNumber, out dialNum))
                {
                    return;
                }

                dialHandler.EditedNumber = dialNum;
            }

            this.dialService.Dial(dialHandler, string.Empty, false);
        }

        #endregion
    }
}
