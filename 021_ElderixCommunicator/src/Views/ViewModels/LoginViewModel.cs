namespace Elderix.Communicator.Views.ViewModels
{
    using System;
    using System.IO;
    using System.Linq;
    using System.Text;
    using System.Threading.Tasks;
    using System.Windows.Input;
    using Common.Logging;
    using GalaSoft.MvvmLight;
    using GalaSoft.MvvmLight.Command;
    using GalaSoft.MvvmLight.Messaging;
    using GalaSoft.MvvmLight.Threading;
    using Elderix.Communicator.DataProviders;
    using Elderix.Communicator.ExtensionMethods;
    using Elderix.Communicator.Helpers;
    using Elderix.Communicator.Messaging;
    using Elderix.Communicator.Services;
    using Elderix.Communicator.Settings;
    using Elderix.Communicator.WebServices;

    /// <summary>
    /// The log-in in the main window: puts the entered (or remembered) credentials into the settings,
    /// which the web services service follows, has the credentials service check them against the
    /// server, then selects the user's settings folder and announces the log-in with
    /// CredentialsValidatedMessage.
    /// </summary>
    public class LoginViewModel : ViewModelBase
    {
        /// <summary>
        /// Holds the name of the user's settings folder under %AppData%\Elderix\UC; the settings
        /// provider reads it at start to find the last user's user.config.
        /// </summary>
        private const string UserFolderNameFile = "userFolderName.dat";

        private static readonly Encoding FolderNameEncoding = Encoding.GetEncoding("iso-8859-1");

        private readonly ILog logger = LogManager.GetLogger<LoginViewModel>();
        private readonly IApplicationSettings applicationSettings;
        private readonly ICredentialsService credentialsService;
        private readonly IDialogFactory dialogFactory;
        private readonly IEncryptionService encryptionService;
        private readonly IMainMenuActions mainMenuActions;
        private readonly IStateProvider stateProvider;
        private readonly IViewModelFactory viewModelFactory;

        private string userName;
        private string password;
        private bool rememberUserName;
        private bool rememberPassword;
        private bool isLoggingIn;
        private string errorMessage;
        private ICommand loginCommand;
        private ICommand cancelCommand;
        private ICommand forgotPasswordCommand;

        public LoginViewModel(IApplicationSettings applicationSettings, ICredentialsService credentialsService, IDialogFactory dialogFactory, IEncryptionService encryptionService, IMainMenuActions mainMenuActions, IStateProvider stateProvider, IViewModelFactory viewModelFactory)
        {
            this.applicationSettings = applicationSettings;
            this.credentialsService = credentialsService;
            this.dialogFactory = dialogFactory;
            this.encryptionService = encryptionService;
            this.mainMenuActions = mainMenuActions;
            this.stateProvider = stateProvider;
            this.viewModelFactory = viewModelFactory;

            // The remembered values, as the settings hold them (the password encrypted).
            this.userName = applicationSettings.UserName;
            this.rememberUserName = applicationSettings.RememberUserName;
            this.rememberPassword = applicationSettings.RememberPassword;
            if (this.rememberPassword && !string.IsNullOrEmpty(applicationSettings.Password))
            {
                this.password = encryptionService.Decrypt(applicationSettings.Password);
            }
        }

        /// <summary>
        /// Raised on a successful log-in once the user's settings folder is selected, before the
        /// settings are saved into it and before CredentialsValidatedMessage goes out (the client
        /// upgrades a legacy settings store here).
        /// </summary>
        public event EventHandler UserFolderSelected;

        public string UserName
        {
            get { return this.userName; }
            set { this.Set(() => this.UserName, ref this.userName, value); }
        }

        /// <summary>
        /// The password in plain text, as the password box gives it.
        /// </summary>
        public string Password
        {
            get { return this.password; }
            set { this.Set(() => this.Password, ref this.password, value); }
        }

        public bool RememberUserName
        {
            get { return this.rememberUserName; }
            set { this.Set(() => this.RememberUserName, ref this.rememberUserName, value); }
        }

        public bool RememberPassword
        {
            get { return this.rememberPassword; }
            set { this.Set(() => this.RememberPassword, ref this.rememberPassword, value); }
        }

        public bool IsUserNameReadOnly
        {
            get { return this.applicationSettings.UsernameReadOnly; }
        }

        public bool IsLoggingIn
        {
            get { return this.isLoggingIn; }
            private set
            {
                if (this.Set(() => this.IsLoggingIn, ref this.isLoggingIn, value))
                {
                    CommandManager.InvalidateRequerySuggested();
                }
            }
        }

        /// <summary>
        /// Why the last attempt failed; empty while none has failed.
        /// </summary>
        public string ErrorMessage
        {
            get { return this.errorMessage; }
            private set { this.Set(() => this.ErrorMessage, ref this.errorMessage, value); }
        }

        public ICommand LoginCommand
        {
            get { return this.loginCommand ?? (this.loginCommand = new RelayCommand(this.Login, this.CanLogin)); }
        }

        /// <summary>
        /// Stops a log-in in progress, or ends the application from the log-in form.
        /// </summary>
        public ICommand CancelCommand
        {
            get
            {
                return this.cancelCommand ?? (this.cancelCommand = new RelayCommand(() =>
                {
                    if (this.IsLoggingIn)
                    {
                        this.applicationSettings.BootingCancelled = true;
                    }
                    else
                    {
                        this.mainMenuActions.TerminateApplication();
                    }
                }));
            }
        }

        public ICommand ForgotPasswordCommand
        {
            get
            {
                return this.forgotPasswordCommand ?? (this.forgotPasswordCommand = new RelayCommand(
                    () => this.dialogFactory.ShowDialog(DialogWindows.ResetPasswordWindow, this.viewModelFactory.CreateResetPasswordViewModel())));
            }
        }

        /// <summary>
        /// Logs in at start with the remembered user name and password, when both are remembered.
        /// </summary>
        public void AutoLogin()
        {
            if (this.RememberPassword && this.CanLogin())
            {
                this.Login();
            }
        }

        public bool CanLogin()
        {
            return !this.IsLoggingIn && !string.IsNullOrEmpty(this.UserName) && !string.IsNullOrEmpty(this.Password);
        }

        public void Login()
        {
            if (!this.CanLogin())
            {
                return;
            }

            this.IsLoggingIn = true;
            this.ErrorMessage = string.Empty;
            this.applicationSettings.BootingCancelled = false;
            this.ApplyCredentials();

            // The server is asked off the UI thread; the outcome is handled back on it.
            Task.Factory.StartNew(() => this.credentialsService.Validate()).ContinueWith(
                t => DispatcherHelper.CheckBeginInvokeOnUI(() => this.HandleValidated(t)));
        }

        /// <summary>
        /// The folder name for a user name: the characters a file name cannot hold become '_'.
        /// </summary>
        public static string GetUserFolderName(string userName)
        {
            var invalid = Path.GetInvalidFileNameChars();
            return new string(userName.Trim().Select(c => invalid.Contains(c) ? '_' : c).ToArray());
        }

        private void ApplyCredentials()
        {
            // The flags first, so the settings store the name and password when asked to.
            this.applicationSettings.RememberUserName = this.RememberUserName;
            this.applicationSettings.RememberPassword = this.RememberPassword;
            this.applicationSettings.UserName = this.UserName.Trim();
            this.applicationSettings.Password = this.encryptionService.Encrypt(this.Password);
        }

        private void HandleValidated(Task<bool> validation)
        {
            this.IsLoggingIn = false;
            if (this.applicationSettings.BootingCancelled)
            {
                this.logger.Info("Log-in cancelled by the user.");
                return;
            }

            if (validation.IsFaulted)
            {
                var exception = validation.Exception.GetBaseException();
                this.logger.Error("Log-in failed.", exception);
                this.ErrorMessage = exception is WebServiceException
                    ? LocalizedStringHelper.FindString("LoginServerUnavailable", true)
                    : exception.Message;
                return;
            }

            if (!validation.Result)
            {
                this.logger.InfoFormat("Credentials of {0} refused.", this.UserName);
                this.ErrorMessage = LocalizedStringHelper.FindString("LoginInvalidCredentials", true);
                return;
            }

            this.SelectUserFolder();
            this.stateProvider.ClientState = ClientConnectionState.LoggedIn;
            this.logger.InfoFormat("User {0} logged in.", this.applicationSettings.UserName);
            Messenger.Default.ThreadSafeSend(new OfflineStateChangedMessage(this.stateProvider.ClientState, true));
            Messenger.Default.ThreadSafeSend(new CredentialsValidatedMessage());
        }

        /// <summary>
        /// Points the settings at the user's own folder (UserPath) and records it in
        /// userFolderName.dat for the next start. When the settings loaded at start belong to another
        /// folder, this user's are loaded and the log-in just made is applied to them again.
        /// </summary>
        private void SelectUserFolder()
        {
            string root = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "Elderix", "UC");
            string folder = GetUserFolderName(this.applicationSettings.UserName);
            string folderNameFile = Path.Combine(root, UserFolderNameFile);
            string loadedFolder = File.Exists(folderNameFile) ? File.ReadAllText(folderNameFile, FolderNameEncoding) : string.Empty;

            Directory.CreateDirectory(Path.Combine(root, folder));
            File.WriteAllText(folderNameFile, folder, FolderNameEncoding);
            this.applicationSettings.UserPath = folder;
            if (loadedFolder != folder)
            {
                this.logger.InfoFormat("Loading the settings of {0}.", folder);
                this.applicationSettings.Reload();
                this.ApplyCredentials();
            }

            var handler = this.UserFolderSelected;
            if (handler != null)
            {
                handler(this, EventArgs.Empty);
            }

            this.applicationSettings.Save();
        }
    }
}
