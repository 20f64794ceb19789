namespace Elderix.Communicator.Views.ViewModels
{
    using System.Windows.Input;

    using GalaSoft.MvvmLight.Command;

    using Elderix.Communicator.DataProviders;

    /// <summary>
    /// Lets the user edit the digits dialed for a stored number before the call is placed; the
    /// dial service stores the result as a mapped number when the dialog returns true.
    /// </summary>
    public class EditDialStringViewModel : WindowViewModel
    {
        private readonly IAccountProvider accountProvider;
        private string editedNumber;
        private bool confirmed;
        private bool doNotPromptToEditOutboundNumbers;
        private ICommand okCommand;
        private ICommand cancelCommand;

        public EditDialStringViewModel(IAccountProvider accountProvider)
        {
            this.accountProvider = accountProvider;
        }

        public string EditedNumber
        {
            get
            {
                return this.editedNumber;
            }

            set
            {
                if (this.editedNumber != value)
                {
                    this.editedNumber = value;
                    this.RaisePropertyChanged("EditedNumber");
                }
            }
        }

        /// <summary>
        /// Gets or sets whether the edited number is always used for the stored number without
        /// asking again.
        /// </summary>
        public bool Confirmed
        {
            get
            {
                return this.confirmed;
            }

            set
            {
                this.confirmed = value;
                this.RaisePropertyChanged("Confirmed");
            }
        }

        public bool DoNotPromptToEditOutboundNumbers
        {
            get
            {
                return this.doNotPromptToEditOutboundNumbers;
            }

            set
            {
                this.doNotPromptToEditOutboundNumbers = value;
                this.RaisePropertyChanged("DoNotPromptToEditOutboundNumbers");
            }
        }

        public ICommand OkCommand
        {
            get { return this.okCommand ?? (this.okCommand = new RelayCommand(() => this.RaiseCloseRequest(true), () => !string.IsNullOrWhiteSpace(this.EditedNumber))); }
        }

        public ICommand CancelCommand
        {
            get { return this.cancelCommand ?? (this.cancelCommand = new RelayCommand(() => this.RaiseCloseRequest(false))); }
        }
    }
}
