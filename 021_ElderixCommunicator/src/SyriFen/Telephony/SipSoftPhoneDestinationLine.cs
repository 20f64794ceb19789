using System;
using GalaSoft.MvvmLight.Messaging;
using GalaSoft.MvvmLight.Threading;
using Elderix.Communicator.DataProviders;
using Elderix.Communicator.ExtensionMethods;
using Elderix.Communicator.Messaging;
using Elderix.Communicator.Models;
using Elderix.Communicator.Services;
using Elderix.Communicator.Settings;
using Elderix.Communicator.Views;
using Elderix.Communicator.WebServices;

namespace SyriFen.Telephony
{
    /// <summary>
    /// The line of a softphone destination of this client. Connecting registers the process's
    /// softphone (SoftPhone, one per process, created on the first connect; the account's own
    /// softphone line connects at log-in) for this line's extension; disconnecting stops it and
    /// ends a hot-desk session on it. Call control stays with the CSTA service of the base line;
    /// the local sound device serves the line while its softphone is registered here.
    /// </summary>
    public class SipSoftPhoneDestinationLine : SoftPhoneDestinationLineBase
    {
        private static readonly object EngineLock = new object();

        private readonly Common.Logging.ILog logger = Common.Logging.LogManager.GetLogger<SipSoftPhoneDestinationLine>();
        private SoftPhone softPhone;

        protected internal SipSoftPhoneDestinationLine(IAccountProvider accountProvider, ICstaWebService cstaProxy, Destination destination, LineCreateParams lineCreateParams, IWebServicesService webServicesService)
            : base(accountProvider, cstaProxy, destination, lineCreateParams, webServicesService)
        {
            // The saved SIP credentials; the password is stored encrypted (SipSoftPhoneCredentialsViewModel).
            var settings = ApplicationSettings.Default;
            this.Username = settings.UseTeleworkerForSoftPhone ? settings.SipSoftPhoneTeleworkerUsername : settings.SipSoftPhoneUsername;
            this.Password = new EncryptionService().Decrypt(settings.UseTeleworkerForSoftPhone ? settings.SipSoftPhoneTeleworkerPassword : settings.SipSoftPhonePassword);

            // The main window answers with the handle of its video control.
            Messenger.Default.ThreadSafeSend(new SipSoftPhoneDestinationLineInitializedMessage(this));
        }

        public string Username { get; set; }

        public string Password { get; set; }

        /// <summary>
        /// The window the softphone's video is shown in.
        /// </summary>
        public IntPtr VideoWindowHandle { get; private set; }

        public override bool CanConnect
        {
            get { return this.AccountProvider.AccountInfo != null && this.RegTimer == null; }
        }

        public override bool IsConnected
        {
            get
            {
                var phone = this.softPhone;
                return phone != null && !phone.Stopped && phone.SoftphoneStatus == SoftphoneStatus.Connected;
            }
        }

        /// <summary>
        /// Reachable until the running softphone reports a link failure.
        /// </summary>
        public override bool IsPBXReachable
        {
            get
            {
                var phone = this.softPhone;
                return phone == null || phone.Stopped || phone.SoftphoneStatus != SoftphoneStatus.CxFailure;
            }
        }

        // Nothing in the client opens a web socket for softphone registration claims.
        public override bool IsWebSocketConnected
        {
            get { return false; }
        }

        public override bool IsLocalSoftPhone
        {
            get { return this.IsConnected; }
        }

        public override ISound Sound
        {
            get { return this.IsLocalSoftPhone ? SoundFactory.SoundInstance : null; }
        }

        public void SetWindowHandle(IntPtr handle)
        {
            this.VideoWindowHandle = handle;
        }

        /// <summary>
        /// A SIP softphone without saved credentials asks for them first; logging in there saves
        /// them and connects.
        /// </summary>
        public override bool Connect(bool stealClaim = false)
        {
            if (this.Destination.IsSip && string.IsNullOrEmpty(this.Username))
            {
                DispatcherHelper.CheckBeginInvokeOnUI(() =>
                {
                    var viewModel = ServiceLocator.Get<IViewModelFactory>().CreateSipSoftPhoneCredentialsViewModel(this);
                    viewModel.IsUsingTeleworker = ApplicationSettings.Default.UseTeleworkerForSoftPhone;
                    ServiceLocator.Get<IDialogFactory>().Show(DialogWindows.SipSoftPhoneCredentialsWindow, viewModel, true);
                });
                return false;
            }

            return base.Connect(stealClaim);
        }

        /// <summary>
        /// Transfers the call without consultation, as on the set: transfer key, dial the
        /// number, hang up.
        /// </summary>
        public bool BlindTransferCall(IDeviceCall call, string number)
        {
            var phone = this.softPhone;
            if (call == null || string.IsNullOrEmpty(number) || phone == null)
            {
                return false;
            }

            try
            {
                phone.MiAudioTransferCall();
                phone.MiAudioMakeCall(number);
                phone.OnHook();
                return true;
            }
            catch (Exception ex)
            {
                this.logger.Error("Blind transfer through the softphone failed", ex);
                return false;
            }
        }

        protected override bool ConnectImpl()
        {
            try
            {
                lock (EngineLock)
                {
                    // Null: the softphone runs already for this extension (started by an earlier
                    // connect); that one is taken, and registered again once stopped.
                    // Another extension's softphone makes CreateSoftPhone throw.
                    SoftPhone engine = SoftPhone.CreateSoftPhone(this.CreateTspParams(), this.WebServicesService) ?? SoftPhone.Instance;
                    if (engine.Stopped && !engine.ReRegister())
                    {
                        return false;
                    }

                    this.softPhone = engine;
                    this.softPhone.SoftphoneStatusChanged -= this.HandleSoftphoneStatusChanged;
                    this.softPhone.SoftphoneStatusChanged += this.HandleSoftphoneStatusChanged;

                    // Started before the sound device is ready, it registers once the device comes.
                    SoundFactory.SoundInstanceChanged -= this.HandleSoundInstanceChanged;
                    SoundFactory.SoundInstanceChanged += this.HandleSoundInstanceChanged;
                }

                return true;
            }
            catch (Exception ex)
            {
                this.logger.Error("Softphone registration failed", ex);
                // Lets the next Connect try again.
                this.ActiveRegistration = false;
                return false;
            }
        }

        protected override bool DisconnectImpl(bool claimStolen)
        {
            var phone = this.softPhone;
            if (phone == null)
            {
                return false;
            }

            this.softPhone = null;
            phone.SoftphoneStatusChanged -= this.HandleSoftphoneStatusChanged;
            SoundFactory.SoundInstanceChanged -= this.HandleSoundInstanceChanged;
            this.RaiseStatusProperties();

            try
            {
                phone.Stop();

                // A stolen claim leaves the session to the client that took it.
                if (!claimStolen)
                {
                    Messenger.Default.ThreadSafeSend(new HotDeskOutMessage());
                }

                return true;
            }
            catch (Exception ex)
            {
                this.logger.Error("Softphone stop failed", ex);
                return false;
            }
        }

        private TspParams CreateTspParams()
        {
            var accountInfo = this.AccountProvider.AccountInfo;
            var settings = ApplicationSettings.Default;
            bool teleworker = settings.UseTeleworkerForSoftPhone || settings.TeleWorkerEnabled;
            string switchIP = string.IsNullOrEmpty(this.SwitchIP) ? accountInfo.SwitchIP : this.SwitchIP;

            // The SIP credentials, when given, are the log-in name and the registration code.
            return new TspParams(switchIP, accountInfo.DeskPhone, this.Extension, string.IsNullOrEmpty(this.Password) ? accountInfo.RegistrationCode : this.Password,
                Environment.MachineName, string.IsNullOrEmpty(this.Username) ? Environment.UserName : this.Username, switchIP, accountInfo.PbxPublicIP,
                accountInfo.SwitchType, this.Destination.IsEhdu ? PhoneModel.EhduPhone : PhoneModel.YASoftPhone,
                teleworker ? settings.TeleWorkerMAC : this.Destination.MacAddress,
                teleworker ? settings.TeleWorkerGatewayIP : null,
                teleworker ? settings.TeleWorkerDN : null);
        }

        private void HandleSoftphoneStatusChanged(object sender, SoftphoneStatusChangedEventArgs args)
        {
            this.RaiseStatusProperties();

            // The softphone's destination is online while the softphone is registered.
            Messenger.Default.ThreadSafeSend<System.Collections.Generic.IEnumerable<UpdateDestinationPresenceMessage>>(new[]
            {
                new UpdateDestinationPresenceMessage(this.Destination.Number, this.Destination.IsDndEnabled, this.IsConnected, this.Destination.IsAutoAnswerEnabled)
            });

            // A shared destination's claim is completed once the softphone is registered.
            if (this.ActiveRegistration && args.SoftphoneStatus == SoftphoneStatus.Connected
                && this.Destination.InUseByMultipleClients && this.IsWebSocketConnected)
            {
                this.ConnectFinishClaim();
            }
        }

        private void HandleSoundInstanceChanged(object sender, EventArgs args)
        {
            var phone = this.softPhone;
            if (phone != null && !phone.Stopped && phone.SoftphoneStatus != SoftphoneStatus.Connected)
            {
                phone.ReRegister();
            }
        }

        private void RaiseStatusProperties()
        {
            this.RaisePropertyChanged("IsConnected");
            this.RaisePropertyChanged("IsPBXReachable");
            this.RaisePropertyChanged("IsLocalSoftPhone");
        }
    }
}
