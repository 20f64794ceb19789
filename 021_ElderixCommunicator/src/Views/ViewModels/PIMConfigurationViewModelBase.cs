namespace Elderix.Communicator.Views.ViewModels
{
    using System.Windows.Input;

    using GalaSoft.MvvmLight.Command;

    using Elderix.Communicator.Settings;
    using SyriFen.Library;

    /// <summary>
    /// Base of the address book configuration windows (Act!, Lotus Notes, Google). OK writes the
    /// entered values into the configuration and opens the source with it; the window closes
    /// only when the source opens.
    /// </summary>
    public abstract class PIMConfigurationViewModelBase : WindowViewModel
    {
        private readonly PimConfigurator pimConfigurator;
        private string errorMessage;
        private ICommand okCommand;
        private ICommand cancelCommand;

        protected PIMConfigurationViewModelBase(PIMConfig configuration, PimConfigurator pimConfigurator)
        {
            this.Configuration = configuration ?? new PIMConfig();
            this.pimConfigurator = pimConfigurator;
        }

        public PIMConfig Configuration { get; private set; }

        public string ErrorMessage
        {
            get
            {
                return this.errorMessage;
            }

            private set
            {
                this.errorMessage = value;
                this.RaisePropertyChanged("ErrorMessage");
                this.RaisePropertyChanged("HasError");
            }
        }

        public bool HasError
        {
            get { return !string.IsNullOrEmpty(this.errorMessage); }
        }

        public ICommand OkCommand
        {
            get { return this.okCommand ?? (this.okCommand = new RelayCommand(this.Ok, this.CanOk)); }
        }

        public ICommand CancelCommand
        {
            get { return this.cancelCommand ?? (this.cancelCommand = new RelayCommand(() => this.RaiseCloseRequest(false))); }
        }

        /// <summary>
        /// Gets the name of the PIM source that is configured.
        /// </summary>
        protected abstract string SourceName { get; }

        protected virtual bool CanOk()
        {
            return true;
        }

        /// <summary>
        /// Writes the entered values into Configuration.
        /// </summary>
        protected abstract void StoreConfiguration();

        protected static string GetValue(PIMConfig configuration, string name)
        {
            return configuration[name].Data as string;
        }

        private void Ok()
        {
            this.StoreConfiguration();
            this.RaiseShowWaitCursorRequest();
            bool opened = this.pimConfigurator.TryOpenSource(this.SourceName, this.Configuration);
            this.RaiseHideWaitCursorRequest();
            if (opened)
            {
                this.ErrorMessage = null;
                this.RaiseCloseRequest(true);
            }
            else
            {
                this.ErrorMessage = LocalizationHelper.FindString("PimConfigurationOpenFailed");
            }
        }
    }
}
