namespace Elderix.Communicator.Views.ViewModels
{
    using System.Windows.Input;

    using GalaSoft.MvvmLight.Command;

    using Elderix.Communicator.DataProviders;
    using Elderix.Communicator.Models;
    using Elderix.Communicator.Services;
    using Elderix.Communicator.WebServices;
    using SyriFen.Telephony;

    /// <summary>
    /// The active calls row of a SIP soft phone destination; its soft phone line can be started
    /// (connected) from the row.
    /// </summary>
    public class DestinationSipSoftPhoneActiveCallsViewModel : DestinationActiveCallsViewModelBase
    {
        private ICommand startSoftPhoneCommand;

        public DestinationSipSoftPhoneActiveCallsViewModel(
            Destination destination,
            ICallActions callActions,
            IAccountProvider accountProvider,
            IFeatureListProvider featureListProvider,
            IWebServicesService webServicesService,
            IDialService dialService,
            IEncryptionService encryptionService,
            IDialogFactory dialogFactory,
            IViewModelFactory viewModelFactory,
            IMessageBoxHelper messageBoxHelper,
            IStateProvider stateProvider)
            : base(destination, callActions, accountProvider, featureListProvider, webServicesService, dialService, encryptionService, dialogFactory, viewModelFactory, messageBoxHelper, stateProvider)
        {
        }

        public override bool IsSoftPhone
        {
            get { return true; }
        }

        public override ICommand StartSoftPhoneCommand
        {
            get { return this.startSoftPhoneCommand ?? (this.startSoftPhoneCommand = new RelayCommand(() => this.SoftPhoneLine.Connect(), this.CanStartSoftPhone)); }
        }

        private SoftPhoneDestinationLineBase SoftPhoneLine
        {
            get { return this.DestinationLine as SoftPhoneDestinationLineBase; }
        }

        private bool CanStartSoftPhone()
        {
            var line = this.SoftPhoneLine;
            return line != null && line.CanConnect && !line.IsConnected;
        }
    }
}
