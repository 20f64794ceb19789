namespace Elderix.Communicator.Views.ViewModels
{
    using Elderix.Communicator.DataProviders;
    using Elderix.Communicator.Models;
    using Elderix.Communicator.Services;
    using Elderix.Communicator.WebServices;

    /// <summary>
    /// Destination Members Active Calls View Model class
    /// </summary>
    public class DestinationActiveCallsViewModel : DestinationActiveCallsViewModelBase
    {
        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="DestinationActiveCallsViewModel"/> class.
        /// </summary>
        /// <param name="destination">The destination.</param>
        /// <param name="callActions">The call actions.</param>
        /// <param name="accountProvider">The account provider.</param>
        /// <param name="featureListProvider">The feature list provider.</param>
        /// <param name="webServicesService">The web services service.</param>
        /// <param name="dialService">The dial service.</param>
        /// <param name="encryptionService">The encryption service.</param>
        /// <param name="dialogFactory">The dialog factory.</param>
        /// <param name="viewModelFactory">The view model factory.</param>
        /// <param name="messageBoxHelper">The message box helper.</param>
        /// <param name="stateProvider">state provider</param>
        public DestinationActiveCallsViewModel(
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
            IStateProvider stateProvider) : base(destination, callActions, accountProvider, featureListProvider, webServicesService, dialService, encryptionService, dialogFactory, viewModelFactory, messageBoxHelper, stateProvider)
        {
        }
        #endregion
    }
}
