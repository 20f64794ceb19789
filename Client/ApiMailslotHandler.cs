namespace Elderix.Communicator
{
    using System;
    using System.Collections;
    using System.Security.Principal;
    using Common.Logging;
    using GalaSoft.MvvmLight.Threading;
    using Elderix.Communicator.Services.Mailslot;
    using Elderix.Communicator.Views;

    /// <summary>
    /// The API mailslot that 029's Commander writes to: "dial" dials the Number line, "getlastevent"
    /// sends the last call event again to the Listener's window.
    /// </summary>
    public class ApiMailslotHandler : AbstractMailslotMessageHandler
    {
        private readonly ILog logger = LogManager.GetLogger<ApiMailslotHandler>();
        private readonly Func<ComProxyChannels> channels;
        private readonly IContactActions contactActions;

        /// <summary>
        /// The channels are asked for when a command arrives, as they open after the mailslots.
        /// </summary>
        public ApiMailslotHandler(Func<ComProxyChannels> channels, IContactActions contactActions)
        {
            this.channels = channels;
            this.contactActions = contactActions;
        }

        /// <summary>
        /// Per Windows user, as the Commander builds it: SyriFen\\API\\user\\Local.
        /// </summary>
        public override string MailslotName
        {
            get
            {
                WindowsIdentity current = WindowsIdentity.GetCurrent();
                if (current == null)
                {
                    return string.Empty;
                }

                string userName = current.Name.Substring(current.Name.LastIndexOf("\\", StringComparison.Ordinal) + 1);
                return @"SyriFen\\API\\" + userName + @"\\Local";
            }
        }

        protected override void ProcessCommand(IDictionary cmd)
        {
            string command = ToLower(cmd["Command"] as string);
            if (command == "dial")
            {
                string number = cmd["Number"] as string;
                this.logger.InfoFormat("API dial {0}", number);
                // The dial dialogs need the UI thread.
                DispatcherHelper.CheckBeginInvokeOnUI(() => this.contactActions.TranslateAndDialNumber(number));
            }
            else if (command == "getlastevent" && this.channels() != null)
            {
                this.channels().SendLastEvent();
            }
        }
    }
}
