/*
 * Backs the dialog that connects a phone by IP address. The fields start from the given
 * PhoneConfiguration, and Connect writes the edited IP address and password back into that same
 * object before asking the connection service to connect. The service reports back through two
 * events subscribed in the constructor. The state handler keeps only reports whose IP address
 * matches this dialog, moves to the UI thread, and either closes the dialog with true or shows a
 * localized error. Whether Connect is enabled depends on pbxIs3300, a valid IP address and the
 * last reported connection state, so changes to these call
 * CommandManager.InvalidateRequerySuggested.
 */
using System.Windows;
using System.Windows.Input;
using System.Threading;
using Common.Logging;
using GalaSoft.MvvmLight.Command;
using GalaSoft.MvvmLight.Threading;
using Elderix.Communicator.DataProviders;
using Elderix.Communicator.Models;
using Elderix.Communicator.Services;
using Elderix.Phone.Programming;
using SyriFen.Library;
using SyriFen.YA3.Services.PhoneConnectionService;

namespace Elderix.Communicator.Views.ViewModels
{
    public class PhoneConnectionWindowViewModel : WindowViewModel
    {
        private readonly ILog logger = LogManager.GetLogger<PhoneConnectionWindowViewModel>();
        private readonly IPhoneConnectionService phoneConnectionService;
        private readonly PhoneConfiguration phoneConfiguration;

        private bool pbxIs3300; // this is only used for true initial conditions in control activated. A change of switch type will close the window before the value is updated.

        private string extension;
        private string ipAddress;
        private string password;
        private string message;
        private bool hasError;
        private bool isLookingUpIpAddress;
        private ICommand cancelCommand;
        private ICommand connectCommand;
        private ICommand lookupIpAddressCommand;
        /// <summary>
        /// Last state reported for this dialog's IP address; it starts at the enum's default value
        /// and is written only by the state-changed handler on the UI thread.
        /// </summary>
        private ConnectionState connectionState;

        public PhoneConnectionWindowViewModel(IPhoneConnectionService phoneConnectionService, PhoneConfiguration phoneConfig)
        {
            this.phoneConnectionService = phoneConnectionService;
            phoneConfiguration = phoneConfig;

            // Assigning through the properties raises PropertyChanged; the IpAddress setter also
            // re-queries command state.
            Extension = phoneConfiguration.Extension;
            IpAddress = phoneConfiguration.IpAddress;
            Password = phoneConfiguration.Password;

            // When AccountInfo is null, pbxIs3300 stays false and ConnectCommand stays disabled
            // for the life of the dialog.
            var accountInfo = Services.ServiceLocator.Get<IAccountProvider>().AccountInfo;
            if(accountInfo != null)
            {
                pbxIs3300 = (accountInfo.SwitchType == SwitchType.Sx200);
            }

            // Both handlers compare the reported IP address with IpAddress, so reports about other
            // phones are ignored.
            this.phoneConnectionService.PhoneConnectionStateChanged += PhoneConnectionPhoneConnectionStateChanged;
            this.phoneConnectionService.PhoneConnectionError += PhoneConnectionPhoneConnectionError;
        }

        public string Extension
        {
            get { return extension; }
            set
            {
                if(extension != value)
                {
                    extension = value;
                    RaisePropertyChanged("Extension");
                }
            }
        }

        public string IpAddress
        {
            get { return ipAddress; }
            set
            {
                if(ipAddress != value)
                {
                    ipAddress = value;
                    RaisePropertyChanged("IpAddress");
                    // IsIpAddressValid is computed from IpAddress and has no setter, so it needs
                    // its own notification here; the requery makes WPF call CanConnect again.
                    RaisePropertyChanged("IsIpAddressValid");
                    CommandManager.InvalidateRequerySuggested();
                }
            }
        }

        public bool IsIpAddressValid
        {
            get { return SyriFen.Library.StringTools.IsValideIP(IpAddress); }
        }

        public bool IsLookingUpIpAddress
        {
            get { return isLookingUpIpAddress; }
            set
            {
                if(isLookingUpIpAddress == value)
                    return;

                isLookingUpIpAddress = value;

                RaisePropertyChanged("IsLookingUpIpAddress");
                // CanLookUpIpAddress is just the negation of this flag, so bindings to it must be
                // told as well.
                RaisePropertyChanged("CanLookUpIpAddress");
            }
        }

        public string Message
        {
            get { return message; }
            set
            {
                if(message == value)
                    return;

                message = value;
                RaisePropertyChanged("Message");
            }
        }

        public bool HasError
        {
            get { return hasError; }
            set
            {
                if(hasError == value)
                    return;

                hasError = value;
                RaisePropertyChanged("HasError");
            }
        }

        public string Password
        {
            get { return password; }
            set
            {
                if(password != value)
                {
                    password = value;
                    RaisePropertyChanged("Password");
                }
            }
        }

        public ICommand CancelCommand
        {
            get
            {
                // Created on first access and cached, so bindings always get the same instance.
                return cancelCommand ?? (cancelCommand = new RelayCommand(() => Cancel()));
            }
        }

        public ICommand ConnectCommand
        {
            get
            {
                // WPF polls CanConnect whenever command requery is suggested, which is why state
                // changes call InvalidateRequerySuggested.
                return connectCommand ?? (connectCommand = new RelayCommand(() => Connect(), () => CanConnect));
            }
        }
        
        public ICommand LookupIpAddressCommand
        {
            get
            {
                return lookupIpAddressCommand ?? (lookupIpAddressCommand = new RelayCommand(() => LookupIpAddress(), () => CanLookUpIpAddress));
            }
        }

        private void Cancel()
        {
            RaiseCloseRequest(false);
        }

        private bool CanConnect
        {
            // Example: the account switch type matches, IpAddress is a valid address, and the last
            // report was Connecting, so this returns true; once a Connected report arrives it
            // turns false.
            get { return pbxIs3300 && IsIpAddressValid && connectionState != ConnectionState.Connected; }
        }

        private void Connect()
        {
            // Mutates the shared configuration object passed to the constructor. Extension is not
            // copied back.
            phoneConfiguration.IpAddress = IpAddress;
            phoneConfiguration.Password = Password;
            phoneConnectionService.ConnectPhone(phoneConfiguration);
        }

        private void PhoneConnectionPhoneConnectionStateChanged(object sender, PhoneConnectionStateArgs args)
        {
            // Reports from senders that are not an Elderix.Phone.Programming.IPhone are dropped
            // without logging.
            var phone = sender as Elderix.Phone.Programming.IPhone;
            if(phone == null)
                return;

            logger.InfoFormat("PhoneConnectionStateChanged for phone with IP of {0} to {1}", phone.IpAddress, args.ConnectionState);
            // Plain string equality: the same address written differently is treated as another
            // phone.
            if(phone.IpAddress != IpAddress)
            {
                logger.InfoFormat("PhoneConnectionStateChanged is not this phone ({0})", IpAddress);
                return;
            }

            // Returns when there is no running WPF Application, because the UI dispatcher cannot
            // be used then.
            if(Application.Current == null)
                return;

            // Invoke is synchronous, so the service's calling thread waits until the UI thread has
            // applied the new state.
            DispatcherHelper.UIDispatcher.Invoke(
                () =>
                {
                    logger.InfoFormat("PhoneConnectionStateChanged setting phone connectionstate to {0}", args.ConnectionState);
                    connectionState = args.ConnectionState;
                    CommandManager.InvalidateRequerySuggested();

                    switch(args.ConnectionState)
                    {
                        case ConnectionState.Connected:
                            // The phone at this IP reported an extension different from the one
                            // typed: format arguments are {0} IP address, {1} typed extension, {2}
                            // model number.
                            if(Extension == phone.Extension)
                            {
                                RaiseCloseRequest(true);
                            }
                            else
                            {
                                HasError = true;
                                string error = SyriFen.Library.LocalizationHelper.FindString("PhoneConnection_ErrorMessage_IncorrectExtension");
                                Message = string.Format(error, phone.IpAddress, Extension, phone.ModelNumber);
                            }
                            break;

                        // Any state other than Connected or Connecting only updates
                        // connectionState and the command state.
                        case ConnectionState.Connecting:
                            HasError = false;
                            Message = SyriFen.Library.LocalizationHelper.FindString("PhoneConnection_Connecting");
                            break;
                    }
                }
            );
        }

        private void PhoneConnectionPhoneConnectionError(object sender, PhoneConnectionErrorArgs args)
        {
            // A null args clears the error display rather than showing a message.
            if(args == null)
            {
                HasError = false;
                Message = string.Empty;
            }
            else if(args.IPAddress == IpAddress)
            {
                HasError = true;
                // The resource key is built from Reason, so each reason needs a matching
                // "PhoneConnection_ErrorMessage_" entry; format arguments are {0} IP, {1} typed
                // extension, {2} reported extension, {3} model.
                string error = SyriFen.Library.LocalizationHelper.FindString("PhoneConnection_ErrorMessage_" + args.Reason);
                Message = string.Format(error, args.IPAddress, Extension, args.Extension, args.PhoneModel);
            }
        }

        private void LookupIpAddress()
        {
            // Setting the flag first disables LookupIpAddressCommand until the result is back on
            // the UI thread.
            IsLookingUpIpAddress = true;
            Message = SyriFen.Library.LocalizationHelper.FindString("PhoneConnection_RetrievingIpAddress");
            HasError = false;

            ThreadPool.QueueUserWorkItem(
                o =>
                {
                    // Blocking lookup, run on a thread-pool thread so the UI stays responsive;
                    // Extension is read from that worker thread.
                    string ipAddress = phoneConnectionService.LookupDeviceIpByExtension(Extension);

                    if(Application.Current == null)
                        return;

                    DispatcherHelper.UIDispatcher.Invoke(
                        () =>
                        {
                            // The result replaces IpAddress even when it is empty, and an empty or
                            // whitespace result shows the lookup-failed message instead of
                            // clearing it.
                            IpAddress = ipAddress;
                            IsLookingUpIpAddress = false;
                            Message = string.IsNullOrWhiteSpace(IpAddress) ? SyriFen.Library.LocalizationHelper.FindString("PhoneConnection_IpAddressLookupFailed") : string.Empty;
                            CommandManager.InvalidateRequerySuggested();
                        }
                    );
                }
            );
        }

        public bool CanLookUpIpAddress
        {
            get { return !IsLookingUpIpAddress; }
        }
    }
}
