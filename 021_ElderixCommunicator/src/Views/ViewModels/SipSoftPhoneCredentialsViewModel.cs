/*
 * Collects a SIP softphone username and password for one SipSoftPhoneDestinationLine and logs that
 * line in. LogIn copies each credential that differs onto the line. When anything changed, it
 * stores the username and the encrypted password in ApplicationSettings under the teleworker or
 * the regular keys, as chosen by IsUsingTeleworker, and saves once. It then calls Connect(true) on
 * the line and requests a close with true. The login command is enabled only while Username is
 * non-empty, and Key returns the line's destination number.
 */
using System.Windows.Input;
using GalaSoft.MvvmLight.Command;
using Elderix.Communicator.Services;
using Elderix.Communicator.Settings;
using SyriFen.Telephony;

namespace Elderix.Communicator.Views.ViewModels
{
    public class SipSoftPhoneCredentialsViewModel : WindowViewModel, IKeyedInstanceViewModel
    {
        private readonly IEncryptionService encryptionService;
        /// <summary>
        /// The line being configured. LogIn writes changed credentials to it and then connects it.
        /// </summary>
        private SipSoftPhoneDestinationLine sipSoftPhoneDestinationLine;

        private string username;
        private string password;
        /// <summary>
        /// Backs IsUsingTeleworker, which picks both the settings keys written in LogIn and the
        /// text of SipDialogTitle.
        /// </summary>
        private bool isUsingTelewoker;

        private ICommand cancelCommand;
        private ICommand loginCommand;
        private string sipDialogTitle;

        public SipSoftPhoneCredentialsViewModel(SipSoftPhoneDestinationLine sipSoftPhoneDestinationLine, IEncryptionService encryptionService)
        {
            this.sipSoftPhoneDestinationLine = sipSoftPhoneDestinationLine;
            this.encryptionService = encryptionService;
        }

        public string Username
        {
            get
            {
                return username;
            }

            set
            {
                if (value != username)
                {
                    username = value;
                    RaisePropertyChanged("Username");
                }
            }
        }

        public string Password
        {
            get
            {
                return password;
            }

            set
            {
                if (value != password)
                {
                    password = value;
                    RaisePropertyChanged("Password");
                }
            }
        }

        public bool IsUsingTeleworker
        {
            get
            {
                return isUsingTelewoker;
            }

            set
            {
                if (value != isUsingTelewoker)
                {
                    isUsingTelewoker = value;
                    RaisePropertyChanged("IsUsingTeleworker");
                }
            }
        }

        public string SipDialogTitle
        {
            get
            {
                // Recomputed on every read from IsUsingTeleworker; the field only holds the last
                // result.
                if (IsUsingTeleworker == false)
                {
                    sipDialogTitle = "Sip Softphone Credentials";
                }
                else
                {
                    sipDialogTitle = "Teleworker Sip Softphone Credentials";
                }

                return sipDialogTitle;
            }
        }

        public string Key
        {
            get
            {
                // Identifies this instance by the destination number of its line.
                return sipSoftPhoneDestinationLine.Destination.Number;
            }
        }

        public ICommand CancelCommand
        {
            get
            {
                if (cancelCommand == null)
                {
                    cancelCommand = new RelayCommand(() =>
                    {
                        RaiseCloseRequest(false);
                    });
                }

                return cancelCommand;
            }
        }

        public ICommand LogInCommand
        {
            get
            {
                if (loginCommand == null)
                {
                    // CanLogIn serves as CanExecute, so the command stays disabled until a
                    // username is entered.
                    loginCommand = new RelayCommand(LogIn, CanLogIn);
                }

                return loginCommand;
            }
        }

        private void LogIn()
        {
            // Asks WPF's CommandManager to re-evaluate the CanExecute state of commands.
            CommandManager.InvalidateRequerySuggested();

            // Settings are written only if at least one credential differs from the line's current
            // value. The comparisons are ordinal string equality, so a null and an empty password
            // count as different.
            bool isSaveRequired = false;
            
            if (Username != sipSoftPhoneDestinationLine.Username)
            {
                sipSoftPhoneDestinationLine.Username = Username;
                isSaveRequired = true;
            }

            if (Password != sipSoftPhoneDestinationLine.Password)
            {
                sipSoftPhoneDestinationLine.Password = Password;
                isSaveRequired = true;
            }

            if (isSaveRequired == true)
            {
                // The same values go to either the teleworker pair of settings or the regular
                // pair, never both.
                if (IsUsingTeleworker)
                {
                    ApplicationSettings.Default.SipSoftPhoneTeleworkerUsername = Username;
                    // Only the password passes through the encryption service; the username is
                    // stored as entered.
                    ApplicationSettings.Default.SipSoftPhoneTeleworkerPassword = encryptionService.Encrypt(Password);
                }
                else
                {
                    ApplicationSettings.Default.SipSoftPhoneUsername = Username;
                    ApplicationSettings.Default.SipSoftPhonePassword = encryptionService.Encrypt(Password);
                }

                // A single Save persists both values after they are set.
                ApplicationSettings.Default.Save();
            }

            // The line connects whether or not the credentials changed.
            sipSoftPhoneDestinationLine.Connect(true);

            RaiseCloseRequest(true);
        }

        private bool CanLogIn()
        {
            // A whitespace-only username passes this check, and the password may be empty.
            return !string.IsNullOrEmpty(Username);
        }
    }
}
