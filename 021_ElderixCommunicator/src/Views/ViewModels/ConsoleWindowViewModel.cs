/*
 * Backs the attendant console window: it lists the account's calls, wraps each contact group of
 * the ContactHierarchy in a ContactGroupViewModel, and builds a toolbar of SoftButtons whose order
 * comes from the settings. Transfer, conference and voice-mail commands take the call as their
 * parameter and aim at a target. That target comes from DialString when it holds text and from
 * SelectedContact otherwise. The chosen group and the toolbar order are written back to
 * IApplicationSettings as they change, so the next window starts with them.
 */
namespace Elderix.Communicator.Views.ViewModels
{
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Linq;
    using System.Windows.Input;

    using GalaSoft.MvvmLight.Command;
    using GalaSoft.MvvmLight.Messaging;

    using Elderix.Communicator.Collections;
    using Elderix.Communicator.DataProviders;
    using Elderix.Communicator.ExtensionMethods;
    using Elderix.Communicator.Messaging;
    using Elderix.Communicator.Models;
    using Elderix.Communicator.Settings;
    using Elderix.Communicator.WebServices;
    using SyriFen.DesktopAssistant.PIM;

    /// <summary>
    /// The attendant console: the calls of the account, a contact group to pick transfer targets
    /// from (or a typed number), and a toolbar of F-key buttons whose actions the user arranges.
    /// The transfer buttons act on the selected call and the chosen target.
    /// </summary>
    public class ConsoleWindowViewModel : WindowViewModel
    {
        /// <summary>
        /// The buttons of a new toolbar, one per F key.
        /// </summary>
        private static readonly ButtonItems[] DefaultToolbar =
            {
                ButtonItems.Answer, ButtonItems.Drop, ButtonItems.Hold, ButtonItems.SupervisedXfer, ButtonItems.TransferWfms, ButtonItems.Complete,
                ButtonItems.Cancel, ButtonItems.Conference, ButtonItems.Swap, ButtonItems.HoldTransferTo, ButtonItems.ToVMail, ButtonItems.DialPad
            };

        /// <summary>
        /// Filled once in the constructor, with one entry per toolbar position.
        /// </summary>
        internal readonly Dictionary<ButtonItems, SoftButton> buttonItemsToToolStripButton = new Dictionary<ButtonItems, SoftButton>();

        private readonly IAccountProvider accountProvider;
        private readonly IApplicationSettings applicationSettings;
        private readonly IContactsProvider contactsProvider;
        private readonly IPIMService pimService;
        private readonly IWebServicesService webServicesService;
        private ContactGroupViewModel currentContactGroup;
        private IDeviceCall selectedCall;
        private IContact selectedContact;
        private string dialString;
        private bool isDialPadVisible;
        private ICommand conferenceCommand;
        private ICommand launchDialpadCommand;
        private ICommand supervisedTransferCommand;
        private ICommand blindTransferCommand;
        private ICommand cancelConsultationCommand;
        private ICommand transferToHoldCommand;
        private ICommand transferToVoiceMailCommand;
        private ICommand swapToolbarButtonsCommand;
        private ICommand outpulseCommand;

        public ConsoleWindowViewModel(IAccountProvider accountProvider, IApplicationSettings applicationSettings, IContactsProvider contactsProvider, IPIMService pimService, IWebServicesService webServicesService, ICallActions callActions, IContactActions contactActions)
        {
            this.accountProvider = accountProvider;
            this.applicationSettings = applicationSettings;
            this.contactsProvider = contactsProvider;
            this.pimService = pimService;
            this.webServicesService = webServicesService;
            this.CallActions = callActions;
            this.ContactActions = contactActions;

            this.ToolbarButtons = new ObservableCollection<SoftButton>();
            // This is always twelve distinct items, taken from the settings or from the default,
            // so button i sits at F-key position i.
            var order = this.LoadToolbarOrder();
            for (int i = 0; i < order.Count; i++)
            {
                var button = new SoftButton(this, i, order[i]);
                this.ToolbarButtons.Add(button);
                // Each button gets its index i and its ButtonItems value, and the map entry points
                // at the same button object.
                this.buttonItemsToToolStripButton[order[i]] = button;
            }

            // Only the IContactGroup entries of the shared hierarchy are kept, each wrapped with
            // the same settings and services.
            this.ContactGroups = this.contactsProvider.ContactHierarchy.ThreadSafeWhere(m => m is IContactGroup).Cast<IContactGroup>()
                .Select(g => new ContactGroupViewModel(applicationSettings, contactsProvider, pimService, webServicesService, null, g, true, true)).ToList();
            // The stored group ID is matched first; if no group has it, the first group is used,
            // and with no groups at all the current group is null. The field is set directly, so
            // the stored ID is not rewritten.
            this.currentContactGroup = this.ContactGroups.FirstOrDefault(g => g.ContactGroup.ID == applicationSettings.ConsoleWindowSelectedGroupID) ?? this.ContactGroups.FirstOrDefault();
        }

        public ICallActions CallActions { get; private set; }

        public IContactActions ContactActions { get; private set; }

        public ObservableCollection<SoftButton> ToolbarButtons { get; private set; }

        public ThreadSafeObservableCollection<IDeviceCall> Calls
        {
            get { return this.accountProvider.Calls; }
        }

        public IDeviceCall SelectedCall
        {
            get { return this.selectedCall; }
            set { this.Set(() => this.SelectedCall, ref this.selectedCall, value); }
        }

        public IList<ContactGroupViewModel> ContactGroups { get; private set; }

        /// <summary>
        /// Gets or sets the group whose contacts are listed; the choice is kept in the settings.
        /// </summary>
        public ContactGroupViewModel CurrentContactGroup
        {
            get
            {
                return this.currentContactGroup;
            }

            set
            {
                if (this.currentContactGroup != value)
                {
                    this.currentContactGroup = value;
                    if (value != null)
                    {
                        // A null choice is not stored, so the previous group ID stays in the
                        // settings.
                        this.applicationSettings.ConsoleWindowSelectedGroupID = value.ContactGroup.ID;
                    }

                    this.RaisePropertyChanged("CurrentContactGroup");
                }
            }
        }

        public IContact SelectedContact
        {
            get { return this.selectedContact; }
            set { this.Set(() => this.SelectedContact, ref this.selectedContact, value); }
        }

        /// <summary>
        /// Gets or sets a typed number, which is the transfer target instead of the selected
        /// contact when it is not empty.
        /// </summary>
        public string DialString
        {
            get { return this.dialString; }
            set { this.Set(() => this.DialString, ref this.dialString, value); }
        }

        public bool IsDialPadVisible
        {
            get { return this.isDialPadVisible; }
            set { this.Set(() => this.IsDialPadVisible, ref this.isDialPadVisible, value); }
        }

        public ICommand ConferenceCommand
        {
            get { return this.conferenceCommand ?? (this.conferenceCommand = new RelayCommand<IDeviceCall>(this.Conference, this.CanConference)); }
        }

        public ICommand LaunchDialpadCommand
        {
            get { return this.launchDialpadCommand ?? (this.launchDialpadCommand = new RelayCommand(() => this.IsDialPadVisible = !this.IsDialPadVisible)); }
        }

        public ICommand SupervisedTransferCommand
        {
            // Enabled only with a call, a non-empty target number and the approval of CallActions;
            // the number and UUID are read again when the command executes.
            get { return this.supervisedTransferCommand ?? (this.supervisedTransferCommand = new RelayCommand<IDeviceCall>(c => this.CallActions.MakeConsultationCall(c, this.TargetNumber, this.TargetUUID), c => c != null && this.HasTarget && this.CallActions.CanConsultContact(c, this.TargetNumber, this.TargetUUID))); }
        }

        public ICommand BlindTransferCommand
        {
            // A blind transfer has the same enabling rules as the supervised one, checked through
            // CanUnsupervisedTransfer.
            get { return this.blindTransferCommand ?? (this.blindTransferCommand = new RelayCommand<IDeviceCall>(c => this.CallActions.UnsupervisedTransfer(c, this.TargetNumber, this.TargetUUID), c => c != null && this.HasTarget && this.CallActions.CanUnsupervisedTransfer(c, this.TargetNumber, this.TargetUUID))); }
        }

        public ICommand CancelConsultationCommand
        {
            // Cancelling goes through the Messenger and applies only to a call in the
            // ConnectedConsulting state.
            get { return this.cancelConsultationCommand ?? (this.cancelConsultationCommand = new RelayCommand<IDeviceCall>(c => Messenger.Default.ThreadSafeSend(new CancelConsultationCallMessage(c)), c => c != null && c.Status == DeviceCallStatus.ConnectedConsulting)); }
        }

        public ICommand TransferToHoldCommand
        {
            // Besides a target, this transfer needs IsPbx5K to be true for the account's switch
            // type.
            get { return this.transferToHoldCommand ?? (this.transferToHoldCommand = new RelayCommand<IDeviceCall>(c => this.CallActions.TransferToHold(c, this.TargetNumber, this.TargetUUID), c => c != null && this.HasTarget && this.IsPbx5K() && this.CallActions.CanTransferToHold(c, this.TargetNumber, this.TargetUUID))); }
        }

        /// <summary>
        /// Gets the command that transfers the call to the voice mail of the selected contact.
        /// </summary>
        public ICommand TransferToVoiceMailCommand
        {
            get
            {
                // Needs a selected contact but not HasTarget: the voice mail number and box come
                // from SelectedContact even when DialString holds a typed number, which is then
                // passed as TargetNumber with a null TargetUUID.
                return this.transferToVoiceMailCommand ?? (this.transferToVoiceMailCommand = new RelayCommand<IDeviceCall>(
                    c => this.CallActions.TransferToVoiceMail(c, this.TargetUUID, this.selectedContact.VoiceMailNumber, this.selectedContact.VoiceMailBox, this.TargetNumber),
                    c => c != null && this.selectedContact != null && this.CallActions.CanTransferToVoiceMail(c, this.selectedContact.VoiceMailNumber, this.selectedContact.VoiceMailBox, this.TargetNumber, this.TargetUUID)));
            }
        }

        /// <summary>
        /// Gets the command that swaps the actions of two toolbar buttons and stores the order.
        /// </summary>
        public ICommand SwapToolbarButtonsCommand
        {
            // Both indexes must lie inside ToolbarButtons, for example 0 to 11 with twelve
            // buttons; a null parameter disables the command.
            get { return this.swapToolbarButtonsCommand ?? (this.swapToolbarButtonsCommand = new RelayCommand<SwapToolbarData>(this.SwapToolbarButtons, d => d != null && d.SelectedIndex >= 0 && d.DestinationIndex >= 0 && d.SelectedIndex < this.ToolbarButtons.Count && d.DestinationIndex < this.ToolbarButtons.Count)); }
        }

        /// <summary>
        /// Gets the command that sends the dial pad key (its parameter) on the selected call.
        /// </summary>
        public ICommand OutpulseCommand
        {
            // The parameter is the key text and the call is always selectedCall; an empty key or
            // no selected call disables the command.
            get { return this.outpulseCommand ?? (this.outpulseCommand = new RelayCommand<string>(d => this.CallActions.Outpulse(this.selectedCall, d), d => this.selectedCall != null && !string.IsNullOrEmpty(d) && this.CallActions.CanOutpulse(this.selectedCall, d))); }
        }

        private string TargetNumber
        {
            get
            {
                // A typed number takes precedence over the selected contact and is trimmed, so "
                // 1234 " gives "1234"; text of only whitespace counts as empty.
                if (!string.IsNullOrWhiteSpace(this.dialString))
                {
                    return this.dialString.Trim();
                }

                // Without a typed number, the contact's DefaultPhone number is used; no contact or
                // no default phone gives null, which makes HasTarget false.
                return this.selectedContact != null && this.selectedContact.DefaultPhone != null ? this.selectedContact.DefaultPhone.Number : null;
            }
        }

        private string TargetUUID
        {
            // A UUID is given only when the target is the selected contact, so a typed number is
            // never paired with a contact's UUID.
            get { return string.IsNullOrWhiteSpace(this.dialString) && this.selectedContact != null ? this.selectedContact.UUID : null; }
        }

        private bool HasTarget
        {
            // Checks only for an empty number, because TargetNumber has already trimmed typed
            // text.
            get { return !string.IsNullOrEmpty(this.TargetNumber); }
        }

        public bool IsPbx5K()
        {
            // A null AccountInfo counts as a different switch type, so the hold transfer stays
            // disabled until account information is available.
            return this.accountProvider.AccountInfo != null && this.accountProvider.AccountInfo.SwitchType == Views.SwitchType.Elderix;
        }

        public bool IsPbxIs3300()
        {
            return this.accountProvider.AccountInfo != null && this.accountProvider.AccountInfo.SwitchType == Views.SwitchType.Sx200;
        }

        /// <summary>
        /// A consultation in progress is joined into a conference; otherwise the target is added
        /// to the call.
        /// </summary>
        private void Conference(IDeviceCall call)
        {
            // The completion check comes first, so an active consultation is joined even when a
            // target is also chosen.
            if (this.CallActions.CanCompleteConference(call))
            {
                this.CallActions.CompleteConference(call);
            }
            else
            {
                this.CallActions.UnsupervisedConference(call, this.TargetNumber, this.TargetUUID);
            }
        }

        private bool CanConference(IDeviceCall call)
        {
            // Mirrors Conference: either completion is possible, or a target exists and an
            // unsupervised conference to it is allowed.
            return call != null && (this.CallActions.CanCompleteConference(call) || (this.HasTarget && this.CallActions.CanUnsupervisedConference(call, this.TargetNumber, this.TargetUUID)));
        }

        private void SwapToolbarButtons(SwapToolbarData data)
        {
            var first = this.ToolbarButtons[data.SelectedIndex];
            var second = this.ToolbarButtons[data.DestinationIndex];
            // Only the commands change places; the two buttons keep their indexes in
            // ToolbarButtons.
            var command = first.Command;
            first.Command = second.Command;
            second.Command = command;
            // The new order is saved as the Command text of each button joined with commas, which
            // is the form LoadToolbarOrder parses back.
            this.applicationSettings.ConsoleWindowToolbarButtonOrder = string.Join(",", this.ToolbarButtons.Select(b => b.Command.ToString()));
        }

        /// <summary>
        /// Reads the stored toolbar order ("answer,hangup,..."); a missing or broken setting gives
        /// the default toolbar.
        /// </summary>
        private List<ButtonItems> LoadToolbarOrder()
        {
            var stored = this.applicationSettings.ConsoleWindowToolbarButtonOrder;
            // A null or empty setting skips parsing and falls through to the default.
            if (!string.IsNullOrEmpty(stored))
            {
                var items = new List<ButtonItems>();
                foreach (var name in stored.Split(','))
                {
                    ButtonItems item;
                    // One unknown name or one repeated name discards the whole stored order rather
                    // than keeping its valid part.
                    if (!Enum.TryParse(name.Trim(), out item) || items.Contains(item))
                    {
                        return DefaultToolbar.ToList();
                    }

                    items.Add(item);
                }

                // A list of any other length also gives the default; for example, a stored
                // "Answer,Drop" parses but has two items, not twelve.
                if (items.Count == DefaultToolbar.Length)
                {
                    return items;
                }
            }

            return DefaultToolbar.ToList();
        }
    }
}
