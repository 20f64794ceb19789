namespace Elderix.Communicator.Views.ViewModels
{
    using System;
    using System.Linq;
    using System.Windows;
    using System.Windows.Input;
    using Common.Logging;
    using GalaSoft.MvvmLight.Command;
    using GalaSoft.MvvmLight.Messaging;
    using Elderix.Communicator.Collections;
    using Elderix.Communicator.DataProviders;
    using Elderix.Communicator.ExtensionContracts;
    using Elderix.Communicator.ExtensionMethods;
    using Elderix.Communicator.Messaging;
    using Elderix.Communicator.Models;
    using Elderix.Communicator.Settings;
    using Elderix.Communicator.Views.Messaging;
    using Elderix.Communicator.WebServices;

    /// <summary>
    /// Drives the main window: the log-in form until the credentials are validated, then the content
    /// panels (in the order the user dragged them into, kept in StackPanelOrderList), the upgrade
    /// prompts and the change of password the server may ask for.
    /// </summary>
    public class MainWindowViewModel : WindowViewModel
    {
        /// <summary>
        /// The client's installer on the web services host.
        /// </summary>
        private const string ClientInstallerPath = "/ucs/client/UCA.msi";

        private readonly ILog logger = LogManager.GetLogger<MainWindowViewModel>();
        private readonly IAccountProvider accountProvider;
        private readonly IApplicationSettings applicationSettings;
        private readonly IDialogFactory dialogFactory;
        private readonly IExtensionsProvider extensionsProvider;
        private readonly IMainMenuActions mainMenuActions;
        private readonly IMessageBoxHelper messageBoxHelper;
        private readonly IStateProvider stateProvider;
        private readonly IViewModelFactory viewModelFactory;
        private readonly LoginViewModel loginViewModel;
        private readonly IWebServicesService webServicesService;
        private ICommand terminateApplicationCommand;
        private ICommand importContactsCommand;
        private ICommand resyncCorporateDirectoryCommand;
        private ICommand sendErrorReportCommand;
        private ICommand showAboutWindowCommand;
        private ICommand showAccountInfornationWindowCommand;
        private ICommand showConfigurationCommand;
        private ICommand showConsoleCommand;
        private ICommand showDynamicStatusWindowCommand;
        private ICommand setCurrentStatusCommand;

        public MainWindowViewModel(IAccountProvider accountProvider, IApplicationSettings applicationSettings, IDialogFactory dialogFactory, IExtensionsProvider extensionsProvider, IMainMenuActions mainMenuActions, IMessageBoxHelper messageBoxHelper, IStateProvider stateProvider, IViewModelFactory viewModelFactory, LoginViewModel loginViewModel, IWebServicesService webServicesService)
        {
            this.accountProvider = accountProvider;
            this.applicationSettings = applicationSettings;
            this.dialogFactory = dialogFactory;
            this.extensionsProvider = extensionsProvider;
            this.mainMenuActions = mainMenuActions;
            this.messageBoxHelper = messageBoxHelper;
            this.stateProvider = stateProvider;
            this.viewModelFactory = viewModelFactory;
            this.loginViewModel = loginViewModel;
            this.webServicesService = webServicesService;

            this.SortContentProviders();
            Messenger.Default.ThreadSafeRegister<CredentialsValidatedMessage>(this, this.HandleCredentialsValidated);
            Messenger.Default.ThreadSafeRegister<ShowUpgradeWindowMessage>(this, this.HandleShowUpgradeWindow);
            Messenger.Default.ThreadSafeRegister<CompactModeChangedMessage>(this, this.HandleCompactModeChanged);
            Messenger.Default.ThreadSafeRegister<CurrentStatusChangedMessage>(this, m =>
            {
                this.RaisePropertyChanged(() => this.CurrentStatus);
                this.RaisePropertyChanged(() => this.ActiveDevice);
                this.RaisePropertyChanged(() => this.InlineText);
            });
            Messenger.Default.ThreadSafeRegister<NotificationEventMessage>(this, this.HandleNotificationEvent);
            Messenger.Default.ThreadSafeRegister<SoftPhoneRegisteredOnADeviceMessage>(this, this.HandleSoftPhoneRegisteredOnADevice);
        }

        public IAccountProvider AccountProvider
        {
            get { return this.accountProvider; }
        }

        public IApplicationSettings ApplicationSettings
        {
            get { return this.applicationSettings; }
        }

        public IStateProvider StateProvider
        {
            get { return this.stateProvider; }
        }

        public IMainMenuActions MainMenuActions
        {
            get { return this.mainMenuActions; }
        }

        public LoginViewModel LoginViewModel
        {
            get { return this.loginViewModel; }
        }

        /// <summary>
        /// False while the log-in form is shown.
        /// </summary>
        public bool IsLoggedIn
        {
            get { return this.accountProvider.AreCredentialsValidated; }
        }

        public bool IsLyncMode
        {
            get { return this.accountProvider.IsLyncMode; }
        }

        /// <summary>
        /// The user's status, shown and chosen in the status panel.
        /// </summary>
        public Status CurrentStatus
        {
            get { return this.accountProvider.CurrentStatus; }
        }

        /// <summary>
        /// The destination calls go to, chosen in the status panel among the account's destinations.
        /// </summary>
        public Destination ActiveDevice
        {
            get { return this.accountProvider.ActiveDevice; }
            set
            {
                if (value != null && value != this.accountProvider.ActiveDevice)
                {
                    Messenger.Default.ThreadSafeSend(new RequestActiveDeviceChangeMessage(value));
                }
            }
        }

        /// <summary>
        /// The text shown with the user's status, edited in the status panel.
        /// </summary>
        public string InlineText
        {
            get { return this.accountProvider.CurrentStatus != null ? this.accountProvider.CurrentStatus.InlineText : null; }
            set
            {
                if (this.accountProvider.CurrentStatus != null && value != this.accountProvider.CurrentStatus.InlineText)
                {
                    Messenger.Default.ThreadSafeSend(new RequestInlineTextChangeMessage(value, string.Empty));
                    this.RaisePropertyChanged(() => this.InlineText);
                }
            }
        }

        /// <summary>
        /// Closing the window from its title bar ends the application while nobody is logged in;
        /// afterwards it only hides the window.
        /// </summary>
        public bool IsTerminatingOnViewClose
        {
            get { return !this.IsLoggedIn; }
        }

        public ThreadSafeObservableCollection<IMainContentProvider> ContentProviders
        {
            get { return this.extensionsProvider.ContentProviders; }
        }

        /// <summary>
        /// The panel shown first; its ID is kept in DefaultContentProviderID.
        /// </summary>
        public IMainContentProvider SelectedContentProvider
        {
            get { return this.extensionsProvider.DefaultContentProvider; }
            set
            {
                if (this.extensionsProvider.DefaultContentProvider != value)
                {
                    this.extensionsProvider.DefaultContentProvider = value;
                    this.applicationSettings.DefaultContentProviderID = value != null ? value.ID : null;
                    this.RaisePropertyChanged(() => this.SelectedContentProvider);
                }
            }
        }

        public ICommand TerminateApplicationCommand
        {
            get { return this.terminateApplicationCommand ?? (this.terminateApplicationCommand = new RelayCommand(() => this.mainMenuActions.TerminateApplication())); }
        }

        public ICommand ImportContactsCommand
        {
            get { return this.importContactsCommand ?? (this.importContactsCommand = new RelayCommand(() => this.mainMenuActions.ImportContacts(), () => this.mainMenuActions.CanImport())); }
        }

        public ICommand ResyncCorporateDirectoryCommand
        {
            get { return this.resyncCorporateDirectoryCommand ?? (this.resyncCorporateDirectoryCommand = new RelayCommand(() => this.mainMenuActions.ResyncCorporateDirectory(), () => this.mainMenuActions.CanResyncCorporateDirectory)); }
        }

        public ICommand SendErrorReportCommand
        {
            get { return this.sendErrorReportCommand ?? (this.sendErrorReportCommand = new RelayCommand(() => this.mainMenuActions.SendErrorReport(), () => this.mainMenuActions.CanSendErrorReport)); }
        }

        public ICommand ShowAboutWindowCommand
        {
            get { return this.showAboutWindowCommand ?? (this.showAboutWindowCommand = new RelayCommand(() => this.mainMenuActions.ShowAboutWindow())); }
        }

        public ICommand ShowAccountInfornationWindowCommand
        {
            get { return this.showAccountInfornationWindowCommand ?? (this.showAccountInfornationWindowCommand = new RelayCommand(() => this.mainMenuActions.ShowAccountInfo())); }
        }

        public ICommand ShowConfigurationCommand
        {
            get { return this.showConfigurationCommand ?? (this.showConfigurationCommand = new RelayCommand(() => this.mainMenuActions.ShowConfiguration())); }
        }

        public ICommand ShowConsoleCommand
        {
            get { return this.showConsoleCommand ?? (this.showConsoleCommand = new RelayCommand(() => this.mainMenuActions.ShowConsole(), () => this.mainMenuActions.CanShowConsole)); }
        }

        public ICommand ShowDynamicStatusWindowCommand
        {
            get { return this.showDynamicStatusWindowCommand ?? (this.showDynamicStatusWindowCommand = new RelayCommand(() => this.mainMenuActions.ShowDynamicStatus(), () => this.mainMenuActions.CanShowDynamicStatus)); }
        }

        /// <summary>
        /// The parameter is the status chosen; choosing the current one again sends nothing.
        /// </summary>
        public ICommand SetCurrentStatusCommand
        {
            get { return this.setCurrentStatusCommand ?? (this.setCurrentStatusCommand = new RelayCommand<Status>(this.SetCurrentStatus, status => this.stateProvider.IsOnline)); }
        }

        public void ShowChangePasswordWindow()
        {
            this.mainMenuActions.ShowChangePasswordWindow();
        }

        /// <summary>
        /// Moves a panel in front of another one (dropped on it).
        /// </summary>
        public void InsertContentProviderBefore(IMainContentProvider contentProvider, IMainContentProvider before)
        {
            int oldIndex = this.ContentProviders.IndexOf(contentProvider);
            int newIndex = this.ContentProviders.IndexOf(before);
            if (oldIndex < 0 || newIndex < 0 || oldIndex == newIndex)
            {
                return;
            }

            this.ContentProviders.Move(oldIndex, oldIndex < newIndex ? newIndex - 1 : newIndex);
            this.SaveContentProviderOrder();
        }

        /// <summary>
        /// Moves a panel to the end (dropped below the last one).
        /// </summary>
        public void AppendContentProvider(IMainContentProvider contentProvider)
        {
            int oldIndex = this.ContentProviders.IndexOf(contentProvider);
            if (oldIndex < 0 || oldIndex == this.ContentProviders.Count - 1)
            {
                return;
            }

            this.ContentProviders.Move(oldIndex, this.ContentProviders.Count - 1);
            this.SaveContentProviderOrder();
        }

        private void SaveContentProviderOrder()
        {
            this.applicationSettings.StackPanelOrderList = string.Join(",", this.ContentProviders.Select(p => p.ID));
            this.applicationSettings.Save();
        }

        /// <summary>
        /// Puts the panels in the saved order (panels the order does not name stay at the end) and
        /// selects the saved default.
        /// </summary>
        private void SortContentProviders()
        {
            var order = (this.applicationSettings.StackPanelOrderList ?? string.Empty).Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries).ToList();
            var sorted = this.ContentProviders.OrderBy(p => order.Contains(p.ID) ? order.IndexOf(p.ID) : int.MaxValue).ToList();
            for (int i = 0; i < sorted.Count; i++)
            {
                int index = this.ContentProviders.IndexOf(sorted[i]);
                if (index != i)
                {
                    this.ContentProviders.Move(index, i);
                }
            }

            var selected = this.ContentProviders.FirstOrDefault(p => p.ID == this.applicationSettings.DefaultContentProviderID) ?? this.ContentProviders.FirstOrDefault();
            if (selected != null)
            {
                this.extensionsProvider.DefaultContentProvider = selected;
            }
        }

        private void SetCurrentStatus(Status status)
        {
            if (status != null && (this.accountProvider.CurrentStatus == null || this.accountProvider.CurrentStatus.Id != status.Id))
            {
                Messenger.Default.ThreadSafeSend(new RequestStatusChangeMessage(status, true));
            }
        }

        private void HandleCredentialsValidated(CredentialsValidatedMessage message)
        {
            // ExtensionsProvider has just filled the panels (it registered for this message first).
            this.SortContentProviders();
            this.RaisePropertyChanged(() => this.SelectedContentProvider);
            this.RaisePropertyChanged(() => this.IsLoggedIn);
            this.RaisePropertyChanged(() => this.IsTerminatingOnViewClose);
            this.ShowChangePasswordWindow();
            this.CheckForUpgrade();
        }

        /// <summary>
        /// The upgrade check after log-in: a newer client (ClientVersion above this one, not skipped)
        /// is offered with the upgrade prompt; otherwise the collaboration client's version is
        /// checked (ShowMcaUpgradeWindowMessage), as the prompt does when put off. The server names
        /// the client version it serves; its installer lies on the web services host, where the
        /// upgrade window downloads it from.
        /// </summary>
        private void CheckForUpgrade()
        {
            try
            {
                this.applicationSettings.ClientVersion = this.webServicesService.GetVersion();
                this.applicationSettings.ClientInstallationUri = new Uri(ClientInstallerPath, UriKind.Relative);
            }
            catch (WebServiceException e)
            {
                this.logger.Error("Failed to get the client version from the server.", e);
            }

            if (this.applicationSettings.IsUpgradeAvailable && !this.applicationSettings.SkipUpgrade && this.applicationSettings.ClientInstallationUri != null)
            {
                this.logger.InfoFormat("Client version {0} is available.", this.applicationSettings.ClientVersion);
                this.dialogFactory.Show(DialogWindows.UpgradePopup, this.viewModelFactory.CreateUpgradeNotificationViewModel(), true);
            }
            else
            {
                Messenger.Default.ThreadSafeSend(new ShowMcaUpgradeWindowMessage());
            }
        }

        /// <summary>
        /// The Google address book's authorization was refused or has expired. The untyped event
        /// (a device or softphone registration changed) carries nothing to show.
        /// </summary>
        private void HandleNotificationEvent(NotificationEventMessage message)
        {
            if (message.NotificationType == NotificationType.GoogleToken || message.NotificationType == NotificationType.GoogleAuthenticationFailure)
            {
                this.messageBoxHelper.ShowMessage("GoogleConfigurationCaption", "GoogleAuthorizationFailed");
            }
        }

        /// <summary>
        /// The user's softphone is now registered on another device; "SoftPhone" is this client's
        /// own registration.
        /// </summary>
        private void HandleSoftPhoneRegisteredOnADevice(SoftPhoneRegisteredOnADeviceMessage message)
        {
            if (message.NewOwnerDescription != WebServices.DestinationTypeShortCode.SoftPhone.ToString())
            {
                this.messageBoxHelper.ShowMessage("SoftPhoneRegisteredOnADeviceCaption", "SoftPhoneRegisteredOnADevice", message.SoftPhoneDn, message.NewOwnerDescription);
            }
        }

        private void HandleShowUpgradeWindow(ShowUpgradeWindowMessage message)
        {
            var viewModel = this.viewModelFactory.CreateUpgradeVersionWindowViewModel(false, message.Version, message.UpgradeUrl);
            this.dialogFactory.Show(DialogWindows.UpgradeVersionWindow, viewModel, true);
        }

        /// <summary>
        /// The main window gives way to the compact window and comes back with the normal mode;
        /// in Lync mode it stays hidden.
        /// </summary>
        private void HandleCompactModeChanged(CompactModeChangedMessage message)
        {
            if (this.accountProvider.IsLyncMode)
            {
                return;
            }

            bool useCompactMode = message.UseCompactMode ?? this.applicationSettings.UseCompactMode;
            this.RaiseVisibilityRequest(useCompactMode ? Visibility.Hidden : Visibility.Visible);
        }
    }
}
