namespace Elderix.Communicator.Views.ViewModels
{
    #region using directives

    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.ComponentModel;
    using System.Linq;
    using System.Security;
    using System.ServiceModel;
    using System.Threading.Tasks;
    using System.Windows;
    using System.Windows.Data;
    using System.Windows.Input;
    using System.Windows.Media;

    using Common.Logging;

    using GalaSoft.MvvmLight;
    using GalaSoft.MvvmLight.Command;
    using GalaSoft.MvvmLight.Messaging;
    using GalaSoft.MvvmLight.Threading;

    using Elderix.Communicator.Collections;
    using Elderix.Communicator.DataProviders;
    using Elderix.Communicator.ExtensionMethods;
    using Elderix.Communicator.Licensing;
    using Elderix.Communicator.Messaging;
    using Elderix.Communicator.Models;
    using Elderix.Communicator.Services;
    using Elderix.Communicator.WebServices;
    using Elderix.Communicator.WebServices.UCSWebService;

    using SyriFen.Library;

    #endregion

    /// <summary>
    /// Destination Member Active Calls View Model class
    /// </summary>
    public class DestinationActiveCallsViewModelBase : ViewModelBase, IDestinationActiveCallsViewModelBase, IExpandableVTreeViewItem, ILinkedItem, IWeakEventListener
    {
        #region Fields

        /// <summary>
        /// the restricted call actions implementaion
        /// </summary>
        protected readonly ICallActions CallActions;

        /// <summary>
        /// The account provider
        /// </summary>
        protected readonly IAccountProvider AccountProvider;

        /// <summary>
        /// Handles all logging messages from this class
        /// </summary>
        private readonly ILog logger = LogManager.GetLogger<DestinationActiveCallsViewModel>();

        /// <summary>
        /// The destination
        /// </summary>
        private readonly Destination destination;

        /// <summary>
        /// The feature list provider
        /// </summary>
        private readonly IFeatureListProvider featureListProvider;

        /// <summary>
        /// The web services service
        /// </summary>
        protected readonly IWebServicesService WebServicesService;
        protected readonly IDialService DialService;

        protected readonly IEncryptionService EncryptionService;

        protected readonly IDialogFactory DialogFactory;

        protected readonly IMessageBoxHelper MessageBoxHelper;

        protected readonly IViewModelFactory ViewModelFactory;

        /// <summary>
        /// state provider to access the online state
        /// </summary>
        private readonly IStateProvider stateProvider;

        /// <summary>
        /// The calls
        /// </summary>
        private ThreadSafeObservableCollection<ActiveCallViewModel> calls;

        /// <summary>
        /// The dnd toggle command
        /// </summary>
        private ICommand dndToggleCommand;

        /// <summary>
        /// The auto answer toggle command
        /// </summary>
        private ICommand autoAnswerToggleCommand;

        /// <summary>
        /// The hot desk in command
        /// </summary>
        private ICommand hotDeskInCommand;

        /// <summary>
        /// The hot desk out command
        /// </summary>
        private ICommand hotDeskOutCommand;

        /// <summary>
        /// The hand off calls command
        /// </summary>
        private ICommand handOffCommand;

        /// <summary>
        /// The startSoftPhoneCommand command
        /// </summary>
        private ICommand startSoftPhoneCommand;

        /// <summary>
        /// Determines whether the active calls are expanded
        /// </summary>
        private bool isExpanded;

        /// <summary>
        /// For multiselect trees, determines whether this tree item is selected; in addition to the one that currently has focus.
        /// </summary>
        private bool isMultiSelected;

        /// <summary>
        /// Contact group indentation level
        /// </summary>
        private int level;

        /// <summary>
        /// Member Collection view
        /// </summary>
        private ListCollectionView membersView;

        #endregion

        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="DestinationActiveCallsViewModelBase"/> class.
        /// </summary>
        /// <param name="destination">
        /// The destination.
        /// </param>
        /// <param name="callActions">
        /// The call Actions
        /// </param>
        /// <param name="accountProvider">
        /// The account Provider.
        /// </param>
        /// <param name="featureListProvider">
        /// The feature List Provider.
        /// </param>
        /// <param name="webServicesService">
        /// The web Services Service.
        /// </param>
        /// <param name="dialService">
        /// The dial Service.
        /// </param>
        /// <param name="encryptionService">
        /// The encryption Service.
        /// </param>
        /// <param name="dialogFactory">
        /// The dialog Factory.
        /// </param>
        /// <param name="viewModelFactory">
        /// The view Model Factory.
        /// </param>
        /// <param name="messageBoxHelper">
        /// The message Box Helper.
        /// </param>
        /// <param name="stateProvider">
        /// state provider
        /// </param>
        public DestinationActiveCallsViewModelBase(
            Destination destination,
            ICallActions callActions,
            IAccountProvider accountProvider,
            IFeatureListProvider featureListProvider,
            IWebServicesService webServicesService,
            IDialService dialService,
            IEncryptionService encryptionService,
            IDialogFactory dialogFactory,
            IViewModelFactory viewModelFactory,
            IMessageBoxHelper messageBoxHelper,
            IStateProvider stateProvider)
        {
            this.destination = destination;
            this.CallActions = callActions;
            this.AccountProvider = accountProvider;
            this.featureListProvider = featureListProvider;
            this.WebServicesService = webServicesService;
            this.DialService = dialService;
            this.EncryptionService = encryptionService;
            this.DialogFactory = dialogFactory;
            this.MessageBoxHelper = messageBoxHelper;
            this.ViewModelFactory = viewModelFactory;
            this.stateProvider = stateProvider;

            this.isExpanded = false;
            this.isMultiSelected = false;

            // Only these two destination properties are watched. HandlePropertyChanged turns them
            // into image and tool-tip notifications, and the weak listeners keep the destination
            // from holding this view model alive.
            PropertyChangedEventManager.AddListener(this.destination, this, "IsAutoAnswerEnabled");
            PropertyChangedEventManager.AddListener(this.destination, this, "IsDndEnabled");

            // resolve HotDeskInStatus from the Minet Softphone
            Messenger.Default.ThreadSafeRegister<HotDeskOutMessage>(this, HandleMinetHotDeskOut);
        }

        #endregion

        #region Properties

        /// <summary>
        /// Gets the dnd toggle command.
        /// </summary>
        /// <value>
        /// The dnd toggle command.
        /// </value>
        public ICommand DndToggleCommand
        {
            get
            {
                // The command is created once on first access. With no can-execute, toggling is
                // always allowed, even when offline.
                return this.dndToggleCommand ?? (this.dndToggleCommand = new RelayCommand(this.DNDStateToggle));
            }
        }

        /// <summary>
        /// Gets the auto answer toggle command.
        /// </summary>
        /// <value>
        /// The auto answer toggle command.
        /// </value>
        public ICommand AutoAnswerToggleCommand
        {
            get
            {
                return this.autoAnswerToggleCommand ?? (this.autoAnswerToggleCommand = new RelayCommand(this.AutoAnswerStateToggle));
            }
        }

        /// <summary>
        /// Gets a value indicating whether [show desk phone menu].
        /// </summary>
        /// <value>
        /// <c>true</c> if [show desk phone menu]; otherwise, <c>false</c>.
        /// </value>
        public bool ShowDeskPhoneMenu
        {
            get
            {
                // The desk phone menu is hidden only when IsAastraPBX is set and hand-off is
                // unavailable; otherwise it shows.
                if (this.CanHandOff())
                {
                    return true;
                }

                if (this.AccountProvider.AccountInfo.IsAastraPBX && !this.CanHandOff())
                {
                    return false;
                }

                return true;
            }
        }

        /// <summary>
        /// Gets a value indicating whether this instance is <see />  allowed.
        /// </summary>
        /// <value>
        /// <c>true</c> if this instance is <see /> allowed; otherwise, <c>false</c>.
        /// </value>
        public bool IsAstraAllow
        {
            get { return !this.AccountProvider.AccountInfo.IsAastraPBX; }
        }

        /// <summary>
        /// Gets the hot desk in command.
        /// </summary>
        /// <value>
        /// The hot desk in command.
        /// </value>
        public ICommand HotDeskInCommand
        {
            get
            {
                // Logging in needs the client online and the destination hot-deskable.
                return this.hotDeskInCommand ?? (this.hotDeskInCommand = new RelayCommand(this.HotDeskIn, this.CanHotDeskIn));
            }
        }

        /// <summary>
        /// Gets the hot desk out command.
        /// </summary>
        /// <value>
        /// The hot desk out command.
        /// </value>
        public ICommand HotDeskOutCommand
        {
            get
            {
                return this.hotDeskOutCommand ?? (this.hotDeskOutCommand = new RelayCommand(this.HotDeskOut, this.CanHotDeskOut));
            }
        }

        /// <summary>
        /// Gets the hand off command.
        /// </summary>
        /// <value>
        /// The hand off command.
        /// </value>
        public ICommand HandOffCommand
        {
            get
            {
                // Hand-off is enabled only while CanHandOff holds, and HandOff checks it again.
                return this.handOffCommand ?? (this.handOffCommand = new RelayCommand(this.HandOff, this.CanHandOff));
            }
        }

        /// <summary>
        /// Gets the destination.
        /// </summary>
        /// <value>
        /// The destination.
        /// </value>
        public Destination Destination
        {
            get
            {
                return this.destination;
            }
        }

        /// <summary>
        /// Gets the calls.
        /// </summary>
        /// <value>
        /// The calls.
        /// </value>
        public ObservableCollection<ActiveCallViewModel> Calls
        {
            get
            {
                // The collection is created on first access. HasChildren, IsExpanded and Children
                // all read from this one collection.
                if (this.calls == null)
                {
                    this.calls = new ThreadSafeObservableCollection<ActiveCallViewModel>();
                }

                return this.calls;
            }
        }

        /// <summary>
        /// Gets the destination line.
        /// </summary>
        /// <value>
        /// The destination line.
        /// </value>
        public virtual IDestinationLine DestinationLine
        {
            // This is null when no device line's Destination equals this one.
            get { return AccountProvider.DeviceLines.FirstOrDefault(l => l.Destination == this.Destination); }
        }

        /// <summary>
        /// Gets a value indicating whether this instance is soft phone.
        /// </summary>
        /// <value>
        ///   <c>true</c> if this instance is soft phone; otherwise, <c>false</c>.
        /// </value>
        public virtual bool IsSoftPhone
        {
            get { return false; }
        }

        /// <summary>
        /// Gets the start soft phone command.
        /// </summary>
        /// <value>
        /// The start soft phone command.
        /// </value>
        public virtual ICommand StartSoftPhoneCommand
        {
            get
            {
                // The command never executes in this class and does nothing unless a subclass
                // overrides it.
                return this.startSoftPhoneCommand
                       ?? (this.startSoftPhoneCommand = new RelayCommand(() => { }, () => false));
            }
        }

        /// <summary>
        /// Gets a value indicating whether this instance is hotdeskable.
        /// </summary>
        /// <value>
        /// <c>true</c> if this instance is hotdeskable; otherwise, <c>false</c>.
        /// </value>
        public bool IsHotDeskable
        {
            get
            {
                // Hot desk needs the feature enabled, plus either a "hotdesk" destination type or
                // an "ehdu" type on switch type 1.
                if (this.featureListProvider.Features[ElderixFeature.HotDeskIn].Enabled)
                {
                    if (this.Destination.DestTypes.FirstOrDefault(s => s == "hotdesk") != null)
                    {
                        return true;
                    }

                    if (this.Destination.DestTypes.FirstOrDefault(s => s == "ehdu") != null
                        && this.AccountProvider.AccountInfo.SwitchType == Views.SwitchType.Sx200)
                    {
                        return true;
                    }
                }

                return false;
            }
        }

        /// <summary>
        /// Gets the dnd tool tip.
        /// </summary>
        /// <value>
        /// The dnd tool tip.
        /// </value>
        public string DndToolTip
        {
            get
            {
                return this.destination.IsDndEnabled ? LocalizationHelper.FindString("DndOn") : LocalizationHelper.FindString("DndOff");
            }
        }

        /// <summary>
        /// Gets the auto answ tool tip.
        /// </summary>
        public string AutoAnsToolTip
        {
            get
            {
                return this.destination.IsAutoAnswerEnabled ? LocalizationHelper.FindString("AutoAnswerOn") : LocalizationHelper.FindString("AutoAnswerOff");
            }
        }

        /// <summary>
        /// Gets the dnd image source.
        /// </summary>
        public ImageSource DndImageSource
        {
            get
            {
                return this.destination.IsDndEnabled ? ResourceDictionaryManager.GetImage("icon_dnd_on.png") : ResourceDictionaryManager.GetImage("icon_dnd_off.png");
            }
        }

        /// <summary>
        /// Gets the auto ans image source.
        /// </summary>
        public ImageSource AutoAnsImageSource
        {
            get
            {
                return this.destination.IsAutoAnswerEnabled ? ResourceDictionaryManager.GetImage("icon_autoanswer_on.png") : ResourceDictionaryManager.GetImage("icon_autoanswer_off.png");
            }
        }

        /// <summary>
        /// Gets a value indicating whether this item has child items
        /// </summary>
        public bool HasChildren
        {
            // Has children as long as the children count > 0 (regardless of filtered state) because
            // we still want to be able to show the expander even if the children are filtered from view.
            get { return this.Calls.Count != 0; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether this item is expanded
        /// </summary>
        public bool IsExpanded
        {
            get
            {
                // While there are no calls this reports collapsed, whatever value is stored, and
                // the setter ignores changes. An item therefore cannot be expanded before it has
                // calls. A value stored earlier comes back once calls appear again.
                return this.Calls.Count != 0 && this.isExpanded;
            }

            set
            {
                if (this.Calls.Count != 0 && this.isExpanded != value)
                {
                    this.isExpanded = value;
                    this.RaisePropertyChanged("IsExpanded");
                }
            }
        }

        /// <summary>
        /// Gets a value indicating whether this instance is filtering children from view.
        /// </summary>
        /// <value>
        /// <c>true</c> if this instance is filtering children from view; otherwise, <c>false</c>.
        /// </value>
        public bool IsFilteringChildren
        {
            // Always true, so the tree treats this item as filtering its children.
            get { return true; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether this item is MultiSelected
        /// </summary>
        /// <value>If MultiSelected is set to True, the IsSelected property should be false.</value>
        public bool IsMultiSelected
        {
            get
            {
                return this.isMultiSelected;
            }

            set
            {
                if (this.isMultiSelected != value)
                {
                    this.isMultiSelected = value;
                    this.RaisePropertyChanged("IsMultiSelected");
                }
            }
        }

        /// <summary>
        /// Gets or sets the contact group indentation level
        /// </summary>
        public int Level
        {
            get
            {
                return this.level;
            }

            set
            {
                // A change is raised even when the value is the same.
                this.level = value;
                this.RaisePropertyChanged("Level");
            }
        }

        /// <summary>
        /// Gets a collection of child items
        /// </summary>
        public ICollectionView Children
        {
            get
            {
                if (this.membersView == null)
                {
                    // The view is created on first access. It is the collection's default view,
                    // shared with any other binding to Calls.
                    this.membersView = CollectionViewSource.GetDefaultView(this.Calls) as ListCollectionView;
                    if (this.membersView != null)
                    {
                        // The filter reads SourceCollection each time it runs, so it compares
                        // against the current calls rather than a snapshot.
                        this.membersView.Filter = activeCallVM => MembersViewFilter(this.membersView.SourceCollection, activeCallVM);
                    }
                }

                return this.membersView;
            }
        }

        /// <summary>
        /// Gets the parent item.
        /// </summary>
        /// <remarks>
        /// If this instance represents the root item, return null.
        /// </remarks>
        public IExpandableVTreeViewItem Parent
        {
            get { return null; }
        }

        /// <summary>
        /// Gets the indicated item of the active calls
        /// </summary>
        public object UnderlyingObject
        {
            get { return this; }
        }

        /// <summary>
        /// Gets a value indicating whether this instance is online.
        /// </summary>
        /// <value>
        /// <c>true</c> if this instance is online; otherwise, <c>false</c>.
        /// </value>
        protected bool IsClientOnline
        {
            get
            {
                return this.stateProvider.IsOnline;
            }
        }
        #endregion

        #region Methods

        #region public
        /// <summary>
        /// Event listener callback used to listen for events.
        /// </summary>
        /// <param name="managerType">The type of the manager that delivered the event.</param>
        /// <param name="sender">The object that originated the event.</param>
        /// <param name="e">The event data.</param>
        /// <returns>
        /// True if the listener handled the event, false otherwise.
        /// </returns>
        public virtual bool ReceiveWeakEvent(Type managerType, object sender, EventArgs e)
        {
            // Every PropertyChangedEventManager event is passed on as a destination change. Events
            // from other managers are logged and reported as unhandled.
            if (managerType == typeof(PropertyChangedEventManager))
            {
                this.HandlePropertyChanged(sender, (PropertyChangedEventArgs)e);
                return true;
            }

            this.logger.ErrorFormat("Crashing in DestinationActiveCallsViewModelBase.ReceiveWeakEvent ({0},{1})", managerType.Name, sender.GetType().Name);
            return false;
        }
        #endregion

        #region private
        /// <summary>
        /// Filter function callback to determine whether an item should be shown in this VTreeView
        /// </summary>
        /// <param name="calls">The member collection view cource collection.</param>
        /// <param name="activeCallVM">Active call View model</param>
        /// <returns>Whether the member should be filtered (hidden) or not (visible)</returns>
        private static bool MembersViewFilter(IEnumerable calls, object activeCallVM)
        {
            var element = activeCallVM as ActiveCallViewModel;
            var activeCallViewModels = calls as IEnumerable<ActiveCallViewModel>;
            // Items that are not active call view models are hidden, and so is everything when the
            // source is of another type.
            if (element == null || (activeCallViewModels == null))
            {
                return false;
            }

            // An item is kept only if it is the first in the source with its call ID, so duplicate
            // view models for one call show once. Example: with two view models for call ID 7,
            // only the earlier one stays visible.
            var matchingActiveCallModel = activeCallViewModels.FirstOrDefault(a => Equals(a.Call.ID, element.Call.ID));
            return matchingActiveCallModel == activeCallVM;
        }

        /// <summary>
        /// Dnds the state toggle.
        /// </summary>
        private void DNDStateToggle()
        {
            // This requests the opposite of the current state. The icon and tool tip change only
            // when the destination raises IsDndEnabled, not when this call returns.
            this.CallActions.SetDoNotDisturbState(
                this.destination,
                this.destination.IsDndEnabled == false);
        }

        /// <summary>
        /// Auto Answer state toggle
        /// </summary>
        private void AutoAnswerStateToggle()
        {
            // This follows the same pattern for auto answer, driven by IsAutoAnswerEnabled.
            this.CallActions.SetAutoAnswerState(this.destination, this.destination.IsAutoAnswerEnabled == false);
        }

        /// <summary>
        /// Execute HotDeskIn command
        /// </summary>
        private void HotDeskIn()
        {
            var vm = new HotDeskInPromptViewModel(this.WebServicesService);
                // The prompt gets PrgDN for personal PRG destinations and Number for others,
                // matching HotDeskOut.
                vm.Dn = Destination.DestType == DestinationType.PersonalPrgDN ? Destination.PrgDN : Destination.Number;
            DialogFactory.Show("HotDeskInPromptWindow", vm, false);
        }

        /// <summary>
        /// Determines whether [can hot desk in].
        /// </summary>
        /// <returns>
        ///   <c>true</c> if this instance can hot desk in; otherwise, <c>false</c>.
        /// </returns>
        private bool CanHotDeskIn()
        {
            return this.IsHotDeskable && this.IsClientOnline;
        }

        /// <summary>
        /// Handle the Minet Hot Desk Out message
        /// </summary>
        /// <param name="message">Empty message</param>
        private void HandleMinetHotDeskOut(HotDeskOutMessage message)
        {
            // If this destination is our soft phone
            if (this.Destination.IsHdOnMinetSoftphone)
            {
                // Every registered instance receives this message, but only a destination with
                // IsHdOnMinetSoftphone set logs out.
                this.logger.InfoFormat("We are hotdesking out from minet softphone");
                this.HandleHotDeskOut();
            }
        }

        /// <summary>
        /// Rembember to check canHotDeskOut before handle hotdesk out
        /// </summary>
        private void HandleHotDeskOut()
        {
            // This path does not go through the command's can-execute, so the same checks are
            // applied here before logging out.
            if (this.CanHotDeskOut())
            {
                this.HotDeskOut();
            }
        }

        /// <summary>
        /// Execute HotDeskOut command
        /// </summary>
        private void HotDeskOut()
        {
            // The logout request runs off the UI thread. Nothing here changes hot-desk state; only
            // errors are reported.
            Task.Factory.StartNew(() =>
            {
                try
                {
                    // Personal PRG destinations are addressed by PrgDN and all others by Number,
                    // the same rule HotDeskIn uses.
                    var destNumber = Destination.DestType == DestinationType.PersonalPrgDN ? Destination.PrgDN : Destination.Number;
                    WebServicesService.HotDeskLogout(destNumber, string.Empty);
                }
                catch (WebServiceException wse)
                {
                    // The failure is caught on a worker thread, so the message box is raised on
                    // the UI thread.
                    DispatcherHelper.CheckBeginInvokeOnUI(() =>
                    {
                        string errMsg = string.Empty;

                        if (wse.InnerException != null && wse.InnerException is FaultException<ErrorValue>)
                        {
                            FaultException<ErrorValue> fe = (FaultException<ErrorValue>)wse.InnerException;
                            ErrorValue e = fe.Detail;

                            if (e.message != null)
                            {
                                errMsg = e.message.message;
                            }
                        }

                        if (string.IsNullOrEmpty(errMsg))
                        {
                            errMsg = "Unknown";
                        }

                        // The fault text becomes a resource key with its spaces removed. A message
                        // "Some Error" gives "HotDeskErrorSomeError", and no message gives
                        // "HotDeskErrorUnknown".
                        string key = "HotDeskError" + errMsg.Replace(" ", string.Empty);
                        MessageBoxHelper.ShowMessage("HotDeskOutErrorCaption", key);
                    });
                }
            });
        }

        /// <summary>
        /// Determines whether this instance [can hot desk out].
        /// </summary>
        /// <returns>
        /// <c>true</c> if this instance [can hot desk out]; otherwise, <c>false</c>.
        /// </returns>
        private bool CanHotDeskOut()
        {
            // Hot-desk out requires the client and the destination to be online and the
            // destination not to be in EHDU. After that, it needs the same hot-desk eligibility as
            // logging in.
            if (!this.IsClientOnline)
            {
                return false;
            }

            if (this.Destination.IsOnline == false)
            {
                // If destination is Down, then the Destination cannot
                // be hotdesk out
                return false;
            }

            // A destination in EHDU is refused even when it is hot-deskable.
            if (this.Destination.IsInEhdu)
            {
                return false;
            }

            return this.IsHotDeskable;
        }

        /// <summary>
        /// Hand off this destination
        /// </summary>
        private void HandOff()
        {
            // This is checked again because the command can run after the state has changed since
            // can-execute was last evaluated.
            if (!this.CanHandOff())
            {
                return;
            }

            this.logger.InfoFormat("Destination {0} HandOff", this.Destination.Number);
            {
                // This uses the same lookup as DestinationLine.
                IDestinationLine line = this.AccountProvider.DeviceLines.FirstOrDefault(l => l.Destination == this.Destination);
                if (line == null)
                {
                    return;
                }

                // The hand-off is performed by dialling the account's hand-off feature access code
                // on this destination's line. CanHandOff has already ensured the code is not
                // empty.
                line.ExecuteFeatureAccessCode(this.AccountProvider.AccountInfo.HandOffFeatureCode);
            }
        }

        /// <summary>
        /// Returns value indicating whether this instance can handoff.
        /// </summary>
        /// <returns><see langword="true"/> if this instance can handoff.; otherwise, <see langword="false"/>.</returns>
        private bool CanHandOff()
        {
            if (!this.IsClientOnline)
            {
                return false;
            }

            if (string.IsNullOrEmpty(this.AccountProvider.AccountInfo.HandOffFeatureCode))
            {
                return false;
            }

            if (this.Destination.IsOnline == false)
            {
                return false;
            }

            if (this.Destination.IsPRG() == false)
            {
                return false;
            }

            // Hand-off needs another PRG destination to go to, so an account with a single PRG
            // destination (count 1) is refused.
            if (this.AccountProvider.Destinations.Count(d => d.IsPRG()) <= 1)
            {
                return false;
            }

            // Switch type 2 needs no held call but excludes SIP and EHDU destinations. Every other
            // switch type needs at least one call on hold across the account.
            if (this.AccountProvider.AccountInfo.SwitchType == Views.SwitchType.Elderix)
            {
                return !this.Destination.IsSip && !this.Destination.IsEhdu;
            }

            if (this.AccountProvider.Calls.Count(c => c.Status == DeviceCallStatus.OnHold) == 0)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Handles the PropertyChanged event of the Destination object.
        /// </summary>
        /// <param name="sender">
        /// The source of the event.
        /// </param>
        /// <param name="e">
        /// The <see cref="System.ComponentModel.PropertyChangedEventArgs"/> instance containing the event data.
        /// </param>
        private void HandlePropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            var targetDestination = sender as Destination;
            // Senders that are not a Destination are ignored.
            if (targetDestination == null)
            {
                return;
            }

            // An empty property name means all properties changed, so both groups are refreshed.
            if (string.IsNullOrEmpty(e.PropertyName) || e.PropertyName == "IsAutoAnswerEnabled")
            {
                this.RaisePropertyChanged("AutoAnsImageSource");
                this.RaisePropertyChanged("AutoAnsToolTip");
            }

            if (string.IsNullOrEmpty(e.PropertyName) || e.PropertyName == "IsDndEnabled")
            {
                this.RaisePropertyChanged("DndImageSource");
                this.RaisePropertyChanged("DndToolTip");
            }
        }
        #endregion
        #endregion
    }
}
