/*
 * Shares the OK and Cancel plumbing of password-change dialogs, while subclasses supply the
 * validation rule, the new and confirmation password properties, and a help file. OK is enabled
 * while CanOkay holds, which by default mirrors IsInputValid. Both commands close the window
 * through RaiseCloseRequest, with true for OK and false for Cancel.
 */
namespace Elderix.Communicator.Views.ViewModels
{
    using System.Windows.Input;

    using GalaSoft.MvvmLight;
    using GalaSoft.MvvmLight.Command;

    /// <summary>
    /// This class contains properties that a ChangePassword-like view can data bind to.
    /// </summary>
    public abstract class ChangePasswordViewModelBase : WindowViewModel
    {
        private string userPassword;
        private ICommand okayCommand;

        private ICommand cancelCommand;

        public abstract string HelpFile { get; }

        public string UserPassword
        {
            get
            {
                return this.userPassword;
            }

            set
            {
                // String equality compares content, so assigning the same text raises no change.
                if (this.userPassword == value)
                {
                    return;
                }

                this.userPassword = value;
                this.RaisePropertyChanged("UserPassword");
            }
        }

        /// <summary>
        /// Virtual so subclasses can add conditions beyond IsInputValid.
        /// </summary>
        public virtual bool CanOkay
        {
            get
            {
                return this.IsInputValid;
            }
        }

        public ICommand OkayCommand
        {
            get
            {
                if (this.okayCommand == null)
                {
                    // CanOkay is computed, so the OK button's enabled state updates only when WPF
                    // requeries commands.
                    this.okayCommand = new RelayCommand(() => this.Okay(), () => this.CanOkay);
                }

                return this.okayCommand;
            }
        }

        public ICommand CancelCommand
        {
            get
            {
                if (this.cancelCommand == null)
                {
                    this.cancelCommand = new RelayCommand(() => this.Cancel());
                }

                return this.cancelCommand;
            }
        }

        public abstract bool IsInputValid { get; }

        public abstract string NewPassword { get; set; }

        public abstract string ConfirmPassword { get; set; }

        /// <summary>
        /// An override that does not call the base method leaves the window open.
        /// </summary>
        public virtual void Okay()
        {
            this.RaiseCloseRequest(true);
        }

        private void Cancel()
        {
            this.RaiseCloseRequest(false);
        }
    }
}
