/*
 * Collects a password for the account whose user name comes from the application settings. OK is
 * offered only once something has been typed, and both commands just close the window.
 */
namespace Elderix.Communicator.Views.ViewModels
{
    using System.Windows.Input;

    using GalaSoft.MvvmLight.Command;

    using Elderix.Communicator.Settings;

    /// <summary>
    /// Asks the user for the account password (when none is stored); the caller reads Password
    /// when the dialog returns true.
    /// </summary>
    public class EnterPasswordViewModel : WindowViewModel
    {
        /// <summary>
        /// Only UserName is read from it.
        /// </summary>
        private readonly IApplicationSettings applicationSettings;
        private string password;
        private ICommand okCommand;
        private ICommand cancelCommand;

        public EnterPasswordViewModel(IApplicationSettings applicationSettings)
        {
            this.applicationSettings = applicationSettings;
        }

        public string UserName
        {
            // Read from the settings on each access, with no change notification of its own.
            get { return this.applicationSettings.UserName; }
        }

        public string Password
        {
            get
            {
                return this.password;
            }

            set
            {
                if (this.password != value)
                {
                    this.password = value;
                    this.RaisePropertyChanged("Password");
                }
            }
        }

        public ICommand OkCommand
        {
            // Uses IsNullOrEmpty, so a password made only of spaces still enables OK.
            get { return this.okCommand ?? (this.okCommand = new RelayCommand(() => this.RaiseCloseRequest(true), () => !string.IsNullOrEmpty(this.Password))); }
        }

        public ICommand CancelCommand
        {
            get { return this.cancelCommand ?? (this.cancelCommand = new RelayCommand(() => this.RaiseCloseRequest(false))); }
        }
    }
}
