/*
 * Backs a hot-desk login prompt. The user enters Dn, Pin and BaseDn; IDataErrorInfo flags an empty
 * Dn or BaseDn, and HotDeskInCommand stays disabled until both are filled and no request is
 * running. HotDeskIn may prefix the configured PNI to BaseDn, then calls the web service's
 * HotDeskLogin on a background task. Success closes the window with true, while a
 * WebServiceException becomes a localized ErrorMessage, re-enables the command and asks for the
 * window to be visible.
 */
using System;
using System.ComponentModel;
using System.Windows.Input;
using Common.Logging;

using GalaSoft.MvvmLight.Command;
using GalaSoft.MvvmLight.Threading;
using Elderix.Communicator.WebServices;
using Elderix.Communicator.WebServices.UCSWebService;

namespace Elderix.Communicator.Views.ViewModels
{
    public class HotDeskInPromptViewModel : WindowViewModel, IKeyedInstanceViewModel, IDataErrorInfo
    {
        private readonly ILog logger = LogManager.GetLogger<HotDeskInPromptViewModel>();

        private readonly IWebServicesService webServicesService;
        private string dn;
        private string baseDn;
        private string pin;
        private string errorMessage;

        private ICommand cancelCommand;

        private ICommand hotDeskInCommand;

        /// <summary>
        /// True while a login request is in flight; CanHotDeskIn reads it to disable the command.
        /// </summary>
        private bool processing;

        public HotDeskInPromptViewModel(IWebServicesService webServicesService)
        {
            this.webServicesService = webServicesService;
        }

        public string Dn
        {
            get { return dn; }
            set
            {
                if (value != dn)
                {
                    dn = value;
                    RaisePropertyChanged("Dn");
                }
            }
        }

        public string BaseDn
        {
            get { return baseDn; }
            set
            {
                if (value != baseDn)
                {
                    baseDn = value;
                    RaisePropertyChanged("BaseDn");
                }
            }
        }

        public string Pin
        {
            get { return pin; }
            set
            {
                if (value != pin)
                {
                    pin = value;
                    RaisePropertyChanged("Pin");
                }
            }
        }

        public string ErrorMessage
        {
            get { return errorMessage; }
            set
            {
                if (value != errorMessage)
                {
                    errorMessage = value;
                    RaisePropertyChanged("ErrorMessage");
                    // HasError is derived from ErrorMessage, so its change is raised here too.
                    RaisePropertyChanged("HasError");
                }
            }
        }

        public bool HasError
        {
            get
            {
                return !string.IsNullOrEmpty(ErrorMessage);
            }
        }

        /// <summary>
        /// Returns BaseDn, so the key changes when HotDeskIn prefixes the PNI.
        /// </summary>
        public string Key
        {
            get { return BaseDn; }
        }

        public ICommand CancelCommand
        {
            get
            {
                if (cancelCommand == null)
                    cancelCommand = new RelayCommand(() => RaiseCloseRequest(false));
                return cancelCommand;
            }
        }

        public ICommand HotDeskInCommand
        {
            get
            {
                // RelayCommand re-queries CanHotDeskIn through WPF's CommandManager, which is why
                // HotDeskIn calls InvalidateRequerySuggested after changing processing.
                if (hotDeskInCommand == null)
                    hotDeskInCommand = new RelayCommand(HotDeskIn, CanHotDeskIn);
                return hotDeskInCommand;
            }
        }

        #region IDataErrorInfo implementation

        public string Error
        {
            get
            {
                return null;
            }
        }

        /// <summary>
        /// Only Dn and BaseDn are validated; Pin and any other name return null.
        /// </summary>
        public string this[string propertyName]
        {
            get
            {
                string errorMessage = null;
                switch (propertyName)
                {
                    case "Dn":
                         if (string.IsNullOrEmpty(Dn))
                             errorMessage = SyriFen.Library.LocalizationHelper.FindString("HotDeskEmptyDn");
                         break;
                    case "BaseDn":
                        if (string.IsNullOrEmpty(BaseDn))
                            errorMessage = SyriFen.Library.LocalizationHelper.FindString("HotDeskEmptyBaseDn");
                        break;
                }
                 return errorMessage;
            }
        }

        #endregion

        private void HotDeskIn()
        {
            processing = true;
            // Forces bound controls to re-evaluate CanHotDeskIn now that processing is set, so the
            // button disables at once.
            CommandManager.InvalidateRequerySuggested();

            // Add PNI to front of BaseDn if it isn't already there
            // and if we've configured a PNI in our preferences
            if (!string.IsNullOrEmpty(Elderix.Communicator.Settings.ApplicationSettings.Default.PbxPNI))
            {
                // With PNI "9", BaseDn "4100" becomes "94100", while "94100" is left as is. This
                // runs before the task starts, so the call sends the prefixed value.
                if (!string.IsNullOrEmpty(BaseDn) && !BaseDn.StartsWith(Elderix.Communicator.Settings.ApplicationSettings.Default.PbxPNI))
                {
                    logger.InfoFormat("Lanmerio:Adding PNI {0} to user entered value {1}", Elderix.Communicator.Settings.ApplicationSettings.Default.PbxPNI, BaseDn);
                    BaseDn = Elderix.Communicator.Settings.ApplicationSettings.Default.PbxPNI + BaseDn;
                }
            }

            // Do it our of line
            System.Threading.Tasks.Task.Factory.StartNew(() =>
            {
                try
                {
                    webServicesService.HotDeskLogin(Dn, Pin, BaseDn);
                    // The close request is marshalled back to the UI thread.
                    DispatcherHelper.CheckBeginInvokeOnUI(() =>
                    {
                        RaiseCloseRequest(true);
                    });
                }
                catch (WebServiceException wse)
                {
                    var errorType = string.Empty;
                    // Only a FaultException<ErrorValue> inner exception supplies a message; any
                    // other cause yields "Unknown".
                    if (wse.InnerException is System.ServiceModel.FaultException<ErrorValue>)
                    {
                        var faultException = (System.ServiceModel.FaultException<ErrorValue>)wse.InnerException;
                        var errorValue = faultException.Detail;
                        if (errorValue.message != null)
                            errorType = errorValue.message.message;
                    }

                    if (string.IsNullOrEmpty(errorType))
                        errorType = "Unknown";

                    // Spaces are removed to build the resource key: a message "Invalid Pin" looks
                    // up "HotDeskErrorInvalidPin", and if that key has no text the raw message is
                    // shown.
                    var errorResourceKey = "HotDeskError" + errorType.Replace(" ", string.Empty);

                    DispatcherHelper.CheckBeginInvokeOnUI(() =>
                    {
                        var errorMessage = SyriFen.Library.LocalizationHelper.FindString(errorResourceKey);
                        ErrorMessage = string.IsNullOrEmpty(errorMessage) ? errorType : errorMessage;
                        // Clearing processing and re-querying the command lets the user retry.
                        processing = false;
                        CommandManager.InvalidateRequerySuggested();
                        RaiseVisibilityRequest(System.Windows.Visibility.Visible);
                    });
                }
            }
                );
        }

        /// <summary>
        /// Enabled only when no request is running and both Dn and BaseDn are non-empty; Pin may be
        /// empty.
        /// </summary>
        private bool CanHotDeskIn()
        {
            return !processing && !string.IsNullOrEmpty(BaseDn) && !string.IsNullOrEmpty(Dn);
        }
    }
}
