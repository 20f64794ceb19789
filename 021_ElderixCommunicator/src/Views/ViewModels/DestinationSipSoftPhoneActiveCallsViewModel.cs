namespace Elderix.Communicator.Views.ViewModels
{
    using Elderix.Communicator.DataProviders;
    using Elderix.Communicator.Models;
    using Elderix.Communicator.Services;
    using Elderix.Communicator.WebServices;

    /// <summary>
    /// The active calls row of a SIP soft phone destination; it behaves as the PBX-hosted soft
    /// phone's row (its soft phone line can be started from the row).
    /// </summary>
    public class DestinationSipSoftPhoneActiveCallsViewModel : DestinationMinetSoftPhoneActiveCallsViewModel
    {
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
    }
}
