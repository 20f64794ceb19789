/*
 * The main window and tray menu commands, built on injected services. The Can members tie each
 * action to the online state, Lync mode, enabled licence features or PIM readiness.
 * ImportContacts, ShowConsole and ShowDynamicStatus check their condition again before acting.
 * Windows open through the dialog factory, most of them with a view model from the view model
 * factory. Resync and error reports go out as messages on the default MvvmLight messenger.
 */
namespace Elderix.Communicator.Views
{
    using System.Linq;
    using System.Threading.Tasks;
    using System.Windows;
    using Common.Logging;
    using GalaSoft.MvvmLight.Messaging;
    using Elderix.Communicator.DataProviders;
    using Elderix.Communicator.ExtensionMethods;
    using Elderix.Communicator.Licensing;
    using Elderix.Communicator.Messaging;
    using Elderix.Communicator.Services;
    using Elderix.Communicator.Settings;
    using Elderix.Communicator.Views.ViewModels;
    using Elderix.Communicator.WebServices;
    using SyriFen.DesktopAssistant.PIM;

    /// <summary>
    /// The entries of the main window's and the tray's menus: the windows they open and the
    /// application's end.
    /// </summary>
    public class MainMenuActions : IMainMenuActions
    {
        private readonly ILog logger = LogManager.GetLogger<MainMenuActions>();
        private readonly IAccountProvider accountProvider;
        private readonly IDialogFactory dialogFactory;
        private readonly IEncryptionService encryptionService;
        private readonly IFeatureListProvider featureListProvider;
        private readonly IPIMService pimService;
        private readonly IStateProvider stateProvider;
        private readonly IViewModelFactory viewModelFactory;
        private readonly IWebServicesService webServicesService;

        public MainMenuActions(IAccountProvider accountProvider, IDialogFactory dialogFactory, IEncryptionService encryptionService, IFeatureListProvider featureListProvider, IPIMService pimService, IStateProvider stateProvider, IViewModelFactory viewModelFactory, IWebServicesService webServicesService)
        {
            this.accountProvider = accountProvider;
            this.dialogFactory = dialogFactory;
            this.encryptionService = encryptionService;
            this.featureListProvider = featureListProvider;
            this.pimService = pimService;
            this.stateProvider = stateProvider;
            this.viewModelFactory = viewModelFactory;
            this.webServicesService = webServicesService;
        }

        public bool CanResyncCorporateDirectory
        {
            get { return this.stateProvider.IsOnline; }
        }

        public bool CanSendErrorReport
        {
            get { return true; }
        }

        public bool CanShowConsole
        {
            // Because && short-circuits, the feature list is read only when the client is online.
            get { return this.stateProvider.IsOnline && this.featureListProvider.Features[ElderixFeature.Console].Enabled; }
        }

        public bool CanShowDynamicStatus
        {
            // All three conditions must hold: online, not in Lync mode, and the DynamicStatus
            // feature enabled.
            get { return this.stateProvider.IsOnline && !this.accountProvider.IsLyncMode && this.featureListProvider.Features[ElderixFeature.DynamicStatus].Enabled; }
        }

        public bool CanImport()
        {
            // The && order asks the PIM service whether some application is installed and
            // configured only after it is initialized.
            return this.stateProvider.IsOnline && this.pimService.IsInitialized && this.pimService.IsSomeApplicationInstalledAndConfigured();
        }

        public void ImportContacts()
        {
            // A direct call does nothing when importing isn't possible. The started task is
            // neither awaited nor observed, so this method returns at once.
            if (this.CanImport())
            {
                // The import walks the PIM's folders, so it runs off the UI thread.
                Task.Factory.StartNew(() => this.pimService.Import(false));
            }
        }

        public void ResyncCorporateDirectory()
        {
            // The resync is carried out by whatever receives SynchronizeContactsMessage. Nothing
            // here waits for it.
            Messenger.Default.ThreadSafeSend(new SynchronizeContactsMessage());
        }

        public void SendErrorReport()
        {
            Messenger.Default.ThreadSafeSend(new RequestErrorMessage(this));
        }

        public void ShowAboutWindow()
        {
            // The About and Console windows open without a view model supplied here. The other
            // windows get one from the view model factory.
            this.dialogFactory.Show(DialogWindows.AboutWindow, true);
        }

        public void ShowAccountInfo()
        {
            this.dialogFactory.Show(DialogWindows.AccountInfoWindow, this.viewModelFactory.CreateViewModel<AccountInfoViewModel>(), true);
        }

        public void ShowConfiguration()
        {
            this.dialogFactory.Show(DialogWindows.ConfigurationWindow, this.viewModelFactory.CreateConfigurationViewModel(), true);
        }

        public void ShowConsole()
        {
            if (this.CanShowConsole)
            {
                this.dialogFactory.Show(DialogWindows.ConsoleWindow, true);
            }
        }

        public void ShowDynamicStatus()
        {
            if (this.CanShowDynamicStatus)
            {
                this.dialogFactory.Show(DialogWindows.DynamicStatusWindow, this.viewModelFactory.CreateDynamicStatusViewModel(), true);
            }
        }

        public void ShowMainWindow(bool mustShowMainWindow)
        {
            // In Lync mode the main window stays hidden unless asked for outright.
            var mainWindow = Application.Current != null ? Application.Current.MainWindow : null;
            // Without a running WPF application or a main window there is nothing to show. For
            // example, with Lync mode on and mustShowMainWindow false, the method returns here.
            if (mainWindow == null || (this.accountProvider.IsLyncMode && !mustShowMainWindow))
            {
                return;
            }

            mainWindow.Show();
            // Show alone leaves a minimized window minimized. Its state is set back to Normal
            // before Activate brings it to the front.
            if (mainWindow.WindowState == WindowState.Minimized)
            {
                mainWindow.WindowState = WindowState.Normal;
            }

            mainWindow.Activate();
        }

        /// <summary>
        /// Ends the application; App sends ApplicationTerminatingMessage on its way out.
        /// </summary>
        public void TerminateApplication()
        {
            this.logger.Info("Application exit requested.");
            // The flag is set before Shutdown is called, so code that runs during the shutdown
            // already sees it.
            this.stateProvider.IsApplicationTerminating = true;
            // Outside a running WPF application, only the flag is set.
            if (Application.Current != null)
            {
                Application.Current.Shutdown();
            }
        }

        /// <summary>
        /// Opens the change-password dialog when the server asks the user to change the password.
        /// </summary>
        public void ShowChangePasswordWindow()
        {
            var accountInfo = this.accountProvider.AccountInfo;
            // The method exits when there is no account info, when the server does not require a
            // change, or when the dialog is already open. The last check keeps repeated calls from
            // opening a second dialog.
            if (accountInfo == null || !accountInfo.MustChangePassword || this.dialogFactory.DialogWindowExist(DialogWindows.ChangePasswordDialog))
            {
                return;
            }

            this.accountProvider.ChangePasswordRequested = true;
            // The stored password setting is decrypted and passed in, along with the services and
            // this object as the menu actions.
            var viewModel = new ChangePasswordViewModel(this.encryptionService.Decrypt(ApplicationSettings.Default.Password), this.webServicesService, this.encryptionService, this.accountProvider, this);
            this.dialogFactory.ShowDialog(DialogWindows.ChangePasswordDialog, viewModel);
        }
    }
}
