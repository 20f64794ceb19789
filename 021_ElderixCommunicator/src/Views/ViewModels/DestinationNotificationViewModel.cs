/*
 * Holds editable copies of one destination line's call notification settings. The number and
 * extension are fixed at construction, and the four choices are copied from the settings object
 * into fields, so edits do not touch that object. Each choice setter raises a change notification
 * only when the value differs. DisplayName and CanChangeCallWindows read the line's destination
 * again on every get, so they follow the line rather than the settings.
 */
namespace Elderix.Communicator.Views.ViewModels
{
    using GalaSoft.MvvmLight;

    using Elderix.Communicator.Models;
    using Elderix.Communicator.Settings;

    /// <summary>
    /// The call notification choices of one destination line on the call notification settings
    /// page. The page reads them back when it saves.
    /// </summary>
    public class DestinationNotificationViewModel : ViewModelBase
    {
        /// <summary>
        /// Used only for its destination, to get the display name and the soft phone and SIP flags.
        /// </summary>
        private readonly IDestinationLine destinationLine;
        private bool incomingCallPopup;
        private bool callWindowOnIncoming;
        private bool callWindowOnOutgoing;
        private bool knowledgeMgmtPopup;

        public DestinationNotificationViewModel(IDestinationLine destinationLine, DestinationNotificationSettings settings)
        {
            this.destinationLine = destinationLine;
            // The settings object is read here and not kept afterwards.
            this.DestinationNumber = settings.DestinationNumber;
            this.Extension = settings.Extension;
            this.incomingCallPopup = settings.IncomingCallPopup;
            this.callWindowOnIncoming = settings.CallWindowOnIncoming;
            this.callWindowOnOutgoing = settings.CallWindowOnOutgoing;
            this.knowledgeMgmtPopup = settings.KnowledgeMgmtPopup;
        }

        public string DestinationNumber { get; private set; }

        public string Extension { get; private set; }

        public string DisplayName
        {
            // A line with no destination is named by its extension instead.
            get { return this.destinationLine.Destination != null ? this.destinationLine.Destination.DisplayName : this.Extension; }
        }

        /// <summary>
        /// Gets whether the call windows can be turned off; soft phone and SIP lines always show
        /// them.
        /// </summary>
        public bool CanChangeCallWindows
        {
            // A line with no destination is treated as changeable; only soft phone or SIP
            // destinations lock the call windows.
            get { return this.destinationLine.Destination == null || !(this.destinationLine.Destination.IsMinetSoftPhone || this.destinationLine.Destination.IsSip); }
        }

        public bool IncomingCallPopup
        {
            get { return this.incomingCallPopup; }
            // Set stores the value and raises IncomingCallPopup only when it differs from the
            // current one.
            set { this.Set(() => this.IncomingCallPopup, ref this.incomingCallPopup, value); }
        }

        public bool CallWindowOnIncoming
        {
            get { return this.callWindowOnIncoming; }
            set { this.Set(() => this.CallWindowOnIncoming, ref this.callWindowOnIncoming, value); }
        }

        public bool CallWindowOnOutgoing
        {
            get { return this.callWindowOnOutgoing; }
            set { this.Set(() => this.CallWindowOnOutgoing, ref this.callWindowOnOutgoing, value); }
        }

        public bool KnowledgeMgmtPopup
        {
            get { return this.knowledgeMgmtPopup; }
            set { this.Set(() => this.KnowledgeMgmtPopup, ref this.knowledgeMgmtPopup, value); }
        }
    }
}
