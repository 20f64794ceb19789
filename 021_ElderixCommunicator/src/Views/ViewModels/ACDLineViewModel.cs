/*
 * Wraps one destination line for the ACD panel. It keeps the agent id, either typed in or read
 * from the server, and works out login and busy state from the destination's ACDInfo. Refresh asks
 * the CSTA proxy which agent is logged on. The four commands call the proxy through SetState or
 * SetBusy, which on success write a new ACDInfo onto the destination, so the derived properties
 * follow without another server read. Refresh, SetState and SetBusy each end by raising
 * PropertyChanged with an empty name, which tells bindings that every property may have changed.
 */
namespace Elderix.Communicator.Views.ViewModels
{
    using System.Windows.Input;

    using GalaSoft.MvvmLight;
    using GalaSoft.MvvmLight.Command;

    using Elderix.Communicator.Models;
    using Elderix.Communicator.WebServices;

    /// <summary>
    /// One line in the ACD panel: the agent logged on to it, and the commands to log the agent
    /// on or off and to make it busy or ready.
    /// </summary>
    public class ACDLineViewModel : ViewModelBase
    {
        private readonly ICstaWebService cstaProxy;
        private string agentId;
        private ICommand loginCommand;
        private ICommand logoutCommand;
        private ICommand makeBusyCommand;
        private ICommand makeReadyCommand;

        public ACDLineViewModel(IDestinationLine line, ICstaWebService cstaProxy)
        {
            this.Line = line;
            this.cstaProxy = cstaProxy;
            // Building the view model already calls the proxy, so a line shows its logged-on agent
            // as soon as the panel creates it.
            this.Refresh();
        }

        public IDestinationLine Line { get; private set; }

        public string DisplayName
        {
            // Falls back to the line's own extension when no destination is attached.
            get { return this.Line.Destination != null ? this.Line.Destination.DisplayName : this.Line.DisplayExtension; }
        }

        public string AgentId
        {
            get { return this.agentId; }
            set { this.Set(() => this.AgentId, ref this.agentId, value); }
        }

        public bool IsLoggedIn
        {
            // Goes through AcdInfo, so a line without a destination or ACDInfo is judged on a
            // newly constructed ACDInfo instead of throwing.
            get { return this.AcdInfo.State == UserStatus.ACDInfo.ACDState.Login; }
        }

        public bool IsBusy
        {
            get { return !string.IsNullOrEmpty(this.AcdInfo.BusyReason); }
        }

        public string BusyReason
        {
            get { return this.AcdInfo.BusyReason; }
        }

        public ICommand LoginCommand
        {
            // Login is allowed only when not logged in and with a non-blank agent id. Logout sends
            // an empty string through the same SetState call.
            get { return this.loginCommand ?? (this.loginCommand = new RelayCommand(() => this.SetState(this.AgentId), () => !this.IsLoggedIn && !string.IsNullOrWhiteSpace(this.AgentId))); }
        }

        public ICommand LogoutCommand
        {
            get { return this.logoutCommand ?? (this.logoutCommand = new RelayCommand(() => this.SetState(string.Empty), () => this.IsLoggedIn)); }
        }

        /// <summary>
        /// Gets the command that makes the agent busy; its parameter is the busy reason number.
        /// </summary>
        public ICommand MakeBusyCommand
        {
            // A null parameter becomes reason 0; otherwise its text is parsed, so "3" gives
            // SetBusy(3, true) and non-numeric text throws FormatException.
            get { return this.makeBusyCommand ?? (this.makeBusyCommand = new RelayCommand<object>(reason => this.SetBusy(reason == null ? 0 : int.Parse(reason.ToString()), true), reason => this.IsLoggedIn && !this.IsBusy)); }
        }

        public ICommand MakeReadyCommand
        {
            // Ready is the same proxy call as busy, with reason 0 and busy false.
            get { return this.makeReadyCommand ?? (this.makeReadyCommand = new RelayCommand(() => this.SetBusy(0, false), () => this.IsLoggedIn && this.IsBusy)); }
        }

        private UserStatus.ACDInfo AcdInfo
        {
            // Never returns null; when there is no destination or ACDInfo, a new ACDInfo is
            // returned that nothing else holds.
            get { return this.Line.Destination != null && this.Line.Destination.ACDInfo != null ? this.Line.Destination.ACDInfo : new UserStatus.ACDInfo(); }
        }

        /// <summary>
        /// Reads the agent logged on to the line from the server.
        /// </summary>
        public void Refresh()
        {
            // The ref argument starts as the current agent id. Only when the proxy returns true is
            // the returned id stored through the setter; otherwise the typed id stays.
            var id = this.agentId;
            if (this.cstaProxy.GetACDLoginState(this.Line, ref id))
            {
                this.AgentId = id;
            }

            this.RaisePropertyChanged(string.Empty);
        }

        private void SetState(string agent)
        {
            if (this.cstaProxy.SetACDState(this.Line, agent) && this.Line.Destination != null)
            {
                // The fresh ACDInfo has only State set, so an earlier busy reason is not carried
                // over. A blank agent means Logoff.
                this.Line.Destination.ACDInfo = new UserStatus.ACDInfo { State = string.IsNullOrWhiteSpace(agent) ? UserStatus.ACDInfo.ACDState.Logoff : UserStatus.ACDInfo.ACDState.Login };
            }

            this.RaisePropertyChanged(string.Empty);
        }

        private void SetBusy(int reason, bool busy)
        {
            if (this.cstaProxy.SetACDMakeBusy(this.Line, reason, busy) && this.Line.Destination != null)
            {
                // Cloning keeps the other ACDInfo fields, since AcdInfo may hand out an unattached
                // instance. Busy stores the reason as text (3 becomes "3"), and ready stores an
                // empty string, which makes IsBusy false.
                var info = this.AcdInfo.Clone();
                info.BusyReason = busy ? reason.ToString() : string.Empty;
                this.Line.Destination.ACDInfo = info;
            }

            this.RaisePropertyChanged(string.Empty);
        }
    }
}
