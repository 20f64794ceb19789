/*
 * Backs a dialog that collects a subject and a high-priority flag for a call. Both buttons close
 * the window through RaiseCloseRequest, passing true for place call and false for cancel. Placing
 * a call is allowed while the state provider reports online, and when offline only if the
 * account's active device is a softphone of either kind.
 */
namespace Elderix.Communicator.Views.ViewModels
{
    using System;
    using System.Windows.Input;

    using GalaSoft.MvvmLight;
    using GalaSoft.MvvmLight.Command;

    using Elderix.Communicator.DataProviders;
    using Elderix.Communicator.Services;

    public class CallWithInfoWindowViewModel : WindowViewModel
    {
        private readonly IAccountProvider accountProvider;

        private string subject;
        private bool highPriority;
        private ICommand placeCallCommand;

        private ICommand cancelCommand;

        /// <summary>
        /// Initializes a new instance of the CallWithInfoWindowViewModel class.
        /// </summary>
        public CallWithInfoWindowViewModel(IAccountProvider accountProvider)
        {
            this.accountProvider = accountProvider;
        }

        public string Subject
        {
            get
            {
                return this.subject;
            }

            set
            {
                // While the stored subject is null, every assignment stores and raises a change,
                // even null again. Otherwise a value equal by string content is ignored.
                if (this.subject == null || !this.subject.Equals(value))
                {
                    this.subject = value;
                    this.RaisePropertyChanged("Subject");
                }
            }
        }

        public bool HighPriority
        {
            get
            {
                return this.highPriority;
            }

            set
            {
                if (this.highPriority != value)
                {
                    this.highPriority = value;
                    this.RaisePropertyChanged("HighPriority");
                }
            }
        }

        /// <summary>
        /// Gets the command that should execute when the Cancel button is pressed
        /// </summary>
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

        /// <summary>
        /// Gets the command that should execute when the PlaceCall Button is clicked.
        /// </summary>
        public ICommand PlaceCallCommand
        {
            get
            {
                if (this.placeCallCommand == null)
                {
                    // CanExecute calls CanPlaceCall on each WPF requery, so the button follows
                    // online state and the active device without any notification from this class.
                    this.placeCallCommand = new RelayCommand(
                        () => this.PlaceCall(),
                        () => this.CanPlaceCall());
                }

                return this.placeCallCommand;
            }
        }

        /// <summary>
        /// Cancels out of the call
        /// </summary>
        private void Cancel()
        {
            this.RaiseCloseRequest(false);
        }

        /// <summary>
        /// Places the Call.
        /// </summary>
        private void PlaceCall()
        {
            this.RaiseCloseRequest(true);
        }

        private bool CanPlaceCall()
        {
            // The state provider is fetched from the service locator on every evaluation rather
            // than once at construction.
            IStateProvider stateProvider = ServiceLocator.Get<IStateProvider>();
            if (stateProvider.IsOnline)
            {
                return true;
            }

            // When offline with no account provider or no active device, placing is refused.
            if (this.accountProvider != null && this.accountProvider.ActiveDevice != null)
            {
                if (this.accountProvider.ActiveDevice.IsSoftPhone || this.accountProvider.ActiveDevice.IsHdOnMinetSoftphone)
                {
                    return true;
                }
            }

            return false;
        }
    }
}
