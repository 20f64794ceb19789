/*
 * Drives the compact main window. It exposes lazily built commands, most of which forward to the
 * main-menu actions, and mirrors the compact-window top-most setting as AlwaysOnTop. The
 * constructor subscribes to three messenger messages and adds a weak property-change listener on
 * the settings object. A compact-mode message becomes a visibility request, a finished corporate
 * sync rebuilds the filtered and sorted contact-group view on the UI dispatcher, and a
 * feature-list change refreshes CanShowDynamicStatus. Dialing and status changes both require the
 * state provider's online flag.
 */
using Common.Logging;
using Elderix.Communicator.Collections;
using Elderix.Communicator.DataProviders;
using Elderix.Communicator.ExtensionMethods;
using Elderix.Communicator.Messaging;
using Elderix.Communicator.Models;
using Elderix.Communicator.Settings;
using Elderix.Communicator.WebServices;
using SyriFen.DesktopAssistant.PIM;
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Data;
using System.Windows.Input;
using Command = GalaSoft.MvvmLight.Command;
using Threading = GalaSoft.MvvmLight.Threading;

namespace Elderix.Communicator.Views.ViewModels
{
    public class CompactMainWindowViewModel : WindowViewModel, IWeakEventListener
    {
        private readonly IAccountProvider accountProvider;
        private readonly IApplicationSettings applicationSettings;
        private readonly ILog logger = LogManager.GetLogger<CompactMainWindowViewModel>();
        private readonly ICollaborationActions collaborationActions;
        private readonly IContactActions contactActions;
        private readonly IContactsProvider contactsProvider;
        private readonly IDialogFactory dialogFactory;
        private readonly IMainMenuActions mainMenuActions;
        private readonly IPIMService pimService;
        private readonly IStateProvider stateProvider;
        private readonly IViewModelFactory viewModelFactory;
        private readonly IWebServicesService webServicesService;
        private readonly IFeatureListProvider featureListProvider;

        /// <summary>
        /// Projection of the contact hierarchy into member view models; null until the first
        /// corporate sync finishes, then replaced as a whole on each later one.
        /// </summary>
        private ReadOnlyLinkedCollection<IContactGroupMember, IContactGroupMemberViewModel> contactsCollection;
        /// <summary>
        /// View over contactsCollection exposed as ContactGroups; it is rebuilt rather than
        /// updated, so ContactGroups returns null until the first rebuild.
        /// </summary>
        private ListCollectionView contactGroupsView;
        private ContactSearchViewModel searchViewModel;

        private ICommand callCommand;
        private ICommand importContactsCommand;
        private ICommand normalModeCommand;
        private ICommand resyncCorporateDirectoryCommand;
        private ICommand sendErrorReportCommand;
        private ICommand setCurrentStatusCommand;
        private ICommand showAboutWindowCommand;
        private ICommand showAccountInfornationWindowCommand;
        private ICommand showConfigurationCommand;
        private ICommand showDynamicStatusWindowCommand;
        private ICommand terminateApplicationCommand;

        public CompactMainWindowViewModel(IAccountProvider accountProvider, IApplicationSettings applicationSettings, ICollaborationActions collaborationActions, IContactActions contactActions, IContactsProvider contactsProvider, IDialogFactory dialogFactory, IFeatureListProvider featureListProvider, IMainMenuActions mainMenuActions, IPIMService pimService, ContactSearchViewModel searchViewModel, IStateProvider stateProvider, IViewModelFactory viewModelFactory, IWebServicesService webServicesService)
        {
            this.accountProvider = accountProvider;
            this.applicationSettings = applicationSettings;
            this.collaborationActions = collaborationActions;
            this.contactActions = contactActions;
            this.contactsProvider = contactsProvider;
            this.dialogFactory = dialogFactory;
            this.featureListProvider = featureListProvider;
            this.mainMenuActions = mainMenuActions;
            this.pimService = pimService;
            this.stateProvider = stateProvider;
            this.searchViewModel = searchViewModel;
            this.viewModelFactory = viewModelFactory;
            this.webServicesService = webServicesService;

            // Set on the instance passed to the constructor before anything binds to it; replacing
            // SearchViewModel later through the setter does not set this flag on the new instance.
            SearchViewModel.DialOnSelection = true;

            // The sync handler hops onto the UI dispatcher because it replaces objects the view
            // binds to; the other two handlers only raise notifications or requests.
            GalaSoft.MvvmLight.Messaging.Messenger.Default.ThreadSafeRegister<CompactModeChangedMessage>(this, HandleCompactModeChanged);
            GalaSoft.MvvmLight.Messaging.Messenger.Default.ThreadSafeRegister<CorporateContactsSyncFinishedMessage>(this, HandleCorporateContactsSyncFinished);
            GalaSoft.MvvmLight.Messaging.Messenger.Default.ThreadSafeRegister<FeatureListChangedMessage>(this, HandleFeatureListChanged);

            // Listen in case the settings change outside our purview
            PropertyChangedEventManager.AddListener((INotifyPropertyChanged)this.applicationSettings, this, "CompactWindowTopMost");
        }

        public ICommand CallCommand
        {
            // Commands are created on first read and cached in their fields, so every binding gets
            // the same instance; Call can execute only while the state provider reports online.
            get { return callCommand ?? (callCommand = new Command.RelayCommand(Call, () => StateProvider.IsOnline)); }
        }

        public ICommand ImportContactsCommand
        {
            get { return importContactsCommand ?? (importContactsCommand = new Command.RelayCommand(() => mainMenuActions.ImportContacts(), () => mainMenuActions.CanImport())); }
        }

        public ICommand NormalModeCommand
        {
            get { return normalModeCommand ?? (normalModeCommand = new Command.RelayCommand(NormalMode)); }
        }

        public ICommand ResyncCorporateDirectoryCommand
        {
            get { return resyncCorporateDirectoryCommand ?? (resyncCorporateDirectoryCommand = new Command.RelayCommand(() => mainMenuActions.ResyncCorporateDirectory(), () => mainMenuActions.CanResyncCorporateDirectory)); }
        }

        public ICommand SendErrorReportCommand
        {
            get { return sendErrorReportCommand ?? (sendErrorReportCommand = new Command.RelayCommand(() => mainMenuActions.SendErrorReport(), () => mainMenuActions.CanSendErrorReport)); }
        }

        public ICommand SetCurrentStatusCommand
        {
            // The status to switch to arrives as the command parameter; the can-execute check
            // ignores that parameter and tests only the online flag.
            get { return setCurrentStatusCommand ?? (setCurrentStatusCommand = new Command.RelayCommand<Status>(SetCurrentStatus, status => StateProvider.IsOnline)); }
        }

        public ICommand ShowAboutWindowCommand
        {
            get { return showAboutWindowCommand ?? (showAboutWindowCommand = new Command.RelayCommand(() => mainMenuActions.ShowAboutWindow())); }
        }

        public ICommand ShowAccountInfornationWindowCommand
        {
            get { return showAccountInfornationWindowCommand ?? (showAccountInfornationWindowCommand = new Command.RelayCommand(() => mainMenuActions.ShowAccountInfo())); }
        }

        public ICommand ShowConfigurationCommand
        {
            get { return showConfigurationCommand ?? (showConfigurationCommand = new Command.RelayCommand(() => mainMenuActions.ShowConfiguration())); }
        }

        public ICommand ShowDynamicStatusWindowCommand
        {
            get { return showDynamicStatusWindowCommand ?? (showDynamicStatusWindowCommand = new Command.RelayCommand(() => mainMenuActions.ShowDynamicStatus(), () => mainMenuActions.CanShowDynamicStatus)); }
        }

        public ICommand TerminateApplicationCommand
        {
            get { return terminateApplicationCommand ?? (terminateApplicationCommand = new Command.RelayCommand(() => mainMenuActions.TerminateApplication())); }
        }

        public IAccountProvider AccountProvider
        {
            get { return this.accountProvider; }
        }

        /// <summary>
        /// Reads and writes the setting directly and keeps no copy here, so a change made elsewhere
        /// shows up once HandleApplicationSettingsPropertyChanged re-raises this property.
        /// </summary>
        public bool AlwaysOnTop
        {
            get { return applicationSettings.CompactWindowTopMost; }
            set
            {
                // Writing the same value is a no-op and raises nothing; if the settings object
                // also reports the change, the weak listener raises AlwaysOnTop a second time.
                if (applicationSettings.CompactWindowTopMost != value)
                {
                    applicationSettings.CompactWindowTopMost = value;
                    RaisePropertyChanged("AlwaysOnTop");
                }
            }
        }

        public ICollaborationActions CollaborationActions
        {
            get { return collaborationActions; }
        }

        public IContactActions ContactActions
        {
            get { return contactActions; }
        }

        public ICollectionView ContactGroups
        {
            get { return this.contactGroupsView; }
        }

        public ContactSearchViewModel SearchViewModel
        {
            get { return this.searchViewModel; }
            set { if (this.searchViewModel != value) { this.searchViewModel = value; RaisePropertyChanged("SearchViewModel"); } }
        }

        public IStateProvider StateProvider
        {
            get { return this.stateProvider; }
        }

        /// <summary>
        /// Passes through the main-menu flag; HandleFeatureListChanged raises this name so bindings
        /// re-read it after a feature-list update.
        /// </summary>
        public bool CanShowDynamicStatus
        {
            get { return mainMenuActions.CanShowDynamicStatus; }
        }

        /// <summary>
        /// Receives the weak listener added in the constructor. It returns true only for property
        /// changes coming from the settings object; any other manager or sender is logged and
        /// reported as unhandled by returning false.
        /// </summary>
        public bool ReceiveWeakEvent(Type managerType, object sender, EventArgs e)
        {
            if (managerType == typeof(PropertyChangedEventManager) && sender == applicationSettings)
            {
                HandleApplicationSettingsPropertyChanged(sender, (PropertyChangedEventArgs)e);
                return true;
            }
            else
            {
                logger.ErrorFormat("Crashing in CompactMainWindowViewModel.ReceiveWeakEvent ({0},{1})", new object[] { managerType.Name, sender.GetType().Name });
            }
            return false;
        }

        /// <summary>
        /// Dials whatever is typed into the search box: the filter text goes to
        /// TranslateAndDialNumber, and the search is cleared afterwards. The online check is
        /// repeated because Execute can be called without consulting CanExecute. With no search
        /// view model, or with empty text, nothing happens.
        /// </summary>
        private void Call()
        {
            if (!StateProvider.IsOnline)
            {
                return;
            }

            if (SearchViewModel != null && !string.IsNullOrEmpty(SearchViewModel.FilterText))
            {
                contactActions.TranslateAndDialNumber(SearchViewModel.FilterText);
                SearchViewModel.Clear();
            }
        }

        /// <summary>
        /// A null or empty PropertyName means all properties changed under the
        /// INotifyPropertyChanged convention, so it is forwarded just like the specific top-most
        /// setting name.
        /// </summary>
        private void HandleApplicationSettingsPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (string.IsNullOrEmpty(e.PropertyName) || e.PropertyName == "CompactWindowTopMost")
            {
                RaisePropertyChanged("AlwaysOnTop");
            }
        }

        /// <summary>
        /// In Lync mode the window is always Hidden. Otherwise an explicit UseCompactMode in the
        /// message wins, and only when that is null does the stored setting decide: Visible for
        /// true, Collapsed for false.
        /// </summary>
        private void HandleCompactModeChanged(CompactModeChangedMessage message)
        {
            // Do not show compact view window automatically in case it is set to be hidden in application settings.
            // But if we are in Lync mode - hide the window always.
            Visibility visibility = Visibility.Visible;
            if (!accountProvider.IsLyncMode)
            {
                // If value is defined explicitly, use it
                if (message.UseCompactMode != null)
                {
                    visibility = message.UseCompactMode.Value ? Visibility.Visible : Visibility.Collapsed;
                }
                // Otherwise read it from settings
                else
                {
                    visibility = applicationSettings.UseCompactMode ? Visibility.Visible : Visibility.Collapsed;
                }
            }
            else
            {
                visibility = Visibility.Hidden;
            }
            RaiseVisibilityRequest(visibility);
        }

        private void HandleCorporateContactsSyncFinished(CorporateContactsSyncFinishedMessage message)
        {
            // Queued with BeginInvoke so the sender is not held up; RelinkContactsCollection then
            // runs its work through the same dispatcher.
            Threading.DispatcherHelper.UIDispatcher.BeginInvoke(new Action(() => { RelinkContactsCollection(); }));
        }

        /// <summary>
        /// Persists UseCompactMode = false before broadcasting. When the message carries no
        /// explicit value, HandleCompactModeChanged therefore reads false from the settings and
        /// collapses the window.
        /// </summary>
        private void NormalMode()
        {
            applicationSettings.UseCompactMode = false;
            GalaSoft.MvvmLight.Messaging.Messenger.Default.ThreadSafeSend(new CompactModeChangedMessage());
        }

        /// <summary>
        /// Builds a new projection of contactsProvider.ContactHierarchy and a new
        /// ListCollectionView over it, with the root-group filter and a name sort. It then raises
        /// ContactGroups so bindings pick up the new view object.
        /// </summary>
        private void RelinkContactsCollection()
        {
            Threading.DispatcherHelper.UIDispatcher.Invoke(new Action(() =>
            {
                // If either dependency is null, the previous view (or null) stays in place and
                // nothing is raised.
                if (contactsProvider != null && applicationSettings != null)
                {
                    contactsCollection = new ReadOnlyLinkedCollection<IContactGroupMember, IContactGroupMemberViewModel>(contactsProvider.ContactHierarchy, member => ContactGroupViewModel.CreateContactGroupMemberViewModel(applicationSettings, contactsProvider, pimService, webServicesService, null, member, false, false));
                    contactGroupsView = new ListCollectionView(contactsCollection);
                    contactGroupsView.Filter = RootContactGroupsOnlyFilter;
                    // The sort uses a property path, so groups are ordered by ContactGroup.Name,
                    // e.g. "Accounts" before "Sales".
                    contactGroupsView.SortDescriptions.Add(new SortDescription("ContactGroup.Name", ListSortDirection.Ascending));
                    RaisePropertyChanged("ContactGroups");
                }
            }));
        }

        /// <summary>
        /// Keeps only ContactGroupViewModel items that have a group, that are neither a personal
        /// nor a public recycling bin, and that are not flagged as a recycling group; every other
        /// item type is left out of the view.
        /// </summary>
        private bool RootContactGroupsOnlyFilter(object item)
        {
            var vm = item as ContactGroupViewModel;
            if (vm == null)
            {
                return false;
            }
            if (vm.ContactGroup == null)
            {
                return false;
            }
            if (vm.ContactGroup.GroupType == GroupType.PersonalRecyclingBin || vm.ContactGroup.GroupType == GroupType.PublicRecyclingBin)
            {
                return false;
            }
            // Checked separately from GroupType, so a group flagged as recycling is hidden
            // whatever its type.
            if (vm.ContactGroup.IsRecyclingGroup)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Requests a change only when the parameter is a Status whose Id differs from the current
        /// one; choosing the current status again, or passing anything that is not a Status, does
        /// nothing.
        /// </summary>
        private void SetCurrentStatus(object parameter)
        {
            var status = parameter as Status;
            if (status != null && ((Status)accountProvider.CurrentStatus).Id != status.Id)
            {
                GalaSoft.MvvmLight.Messaging.Messenger.Default.ThreadSafeSend(new RequestStatusChangeMessage(status, true));
            }
        }

        /// <summary>
        /// Only raises the notification; the value itself is read live from the main-menu actions.
        /// </summary>
        private void HandleFeatureListChanged(FeatureListChangedMessage message)
        {
            RaisePropertyChanged("CanShowDynamicStatus");
        }
    }
}
