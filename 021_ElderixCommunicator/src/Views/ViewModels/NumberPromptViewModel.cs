namespace Elderix.Communicator.Views.ViewModels
{
    using System;
    using System.ComponentModel;
    using System.Windows.Input;

    using GalaSoft.MvvmLight.Command;

    using Elderix.Communicator.Models;

    /// <summary>
    /// Asks for the number to forward a call to or to consult with (the forward and consult
    /// prompt windows). The number is typed into, or picked from, the contact search. Transfer is
    /// set when the user chose to transfer instead of consulting.
    /// </summary>
    public class NumberPromptViewModel : WindowViewModel, IDataErrorInfo
    {
        private ICommand okCommand;
        private ICommand transferCommand;
        private ICommand cancelCommand;

        public NumberPromptViewModel(ContactSearchViewModel searchViewModel)
        {
            this.SearchViewModel = searchViewModel;
            this.SearchViewModel.DialOnSelection = false;
            this.SearchViewModel.FillNumberOnSelection = true;
            this.SearchViewModel.AllowEmptyText = false;
            this.SearchViewModel.PropertyChanged += (s, e) =>
                {
                    if (e.PropertyName == "FilterText")
                    {
                        this.RaisePropertyChanged("Number");
                    }
                };
        }

        public ContactSearchViewModel SearchViewModel { get; private set; }

        /// <summary>
        /// Gets or sets the call the number is asked for.
        /// </summary>
        public IDeviceCall Call { get; set; }

        public bool CanTransfer { get; set; }

        public bool ShowSeparateNumbers
        {
            get { return this.SearchViewModel.SeparateResultsOnNumber; }
            set { this.SearchViewModel.SeparateResultsOnNumber = value; }
        }

        /// <summary>
        /// Gets the number entered or picked.
        /// </summary>
        public string Number
        {
            get { return this.SearchViewModel.FilterText == null ? string.Empty : this.SearchViewModel.FilterText.Trim(); }
        }

        /// <summary>
        /// Gets the contact picked from the search, if any.
        /// </summary>
        public IContact Contact
        {
            get { return this.SearchViewModel.SelectedContact; }
        }

        /// <summary>
        /// Gets whether the user chose to transfer the call.
        /// </summary>
        public bool Transfer { get; private set; }

        public ICommand OkCommand
        {
            get { return this.okCommand ?? (this.okCommand = new RelayCommand(() => this.Close(false), this.HasNumber)); }
        }

        public ICommand TransferCommand
        {
            get { return this.transferCommand ?? (this.transferCommand = new RelayCommand(() => this.Close(true), () => this.CanTransfer && this.HasNumber())); }
        }

        public ICommand CancelCommand
        {
            get { return this.cancelCommand ?? (this.cancelCommand = new RelayCommand(() => this.RaiseCloseRequest(false))); }
        }

        public string Error
        {
            get { return null; }
        }

        public string this[string columnName]
        {
            get { return columnName == "Number" ? this.SearchViewModel["FilterText"] : null; }
        }

        private bool HasNumber()
        {
            return !string.IsNullOrEmpty(this.Number);
        }

        private void Close(bool transfer)
        {
            this.Transfer = transfer;
            this.RaiseCloseRequest(true);
        }
    }
}
