using System;
using System.ComponentModel;
using System.Linq;
using System.Threading.Tasks;
using System.Timers;
using System.Windows;
using GalaSoft.MvvmLight.Messaging;
using Elderix.Communicator.DataProviders;
using Elderix.Communicator.ExtensionMethods;
using Elderix.Communicator.Messaging;
using Elderix.Communicator.Models;
using Elderix.Communicator.Settings;
using Elderix.Communicator.WebServices;
using Elderix.NativeMethods;
using SyriFen.Framework;
using SyriFen.Library;
using Timer = System.Threading.Timer;
using UCSWebService = Elderix.Communicator.WebServices.UCSWebService;

namespace SyriFen.Telephony
{
    /// <summary>
    /// Provides a common base class for all SoftPhone
    /// destination lines.
    /// </summary>
    public abstract class SoftPhoneDestinationLineBase : DestinationLine
    {
        // ReSharper disable UnusedMember.Local
        // ReSharper disable ValueParameterNotUsed
        private static readonly String ClientGuid = null;

        static SoftPhoneDestinationLineBase()
        {
            if (String.IsNullOrEmpty(ApplicationSettings.Default.SipSoftPhoneClientGuid))
            {
                // Builds the persistent client identity as "<type short code>:<new Guid>", cut to
                // 36 characters. With a one-digit code that is 2 + 36 = 38 characters, so the last
                // two hex digits of the Guid are dropped. The leading digit is what
                // SendSoftPhoneRegisteredOnADeviceMessage later reads back.
                ApplicationSettings.Default.SipSoftPhoneClientGuid =
                                            String.Format("{0}:{1}",
                                            (int) DestinationTypeShortCode.ClientApplication,
                                            Guid.NewGuid()).Substring(0, 36);
            }

            // for welralin softphone
            if (String.IsNullOrEmpty(ApplicationSettings.Default.SipSoftPhoneDn))
            {
                // With no softphone DN the plain MAC address is used. Otherwise the address comes
                // from the digits of SipSoftPhoneDn. Nothing here is caught, and an exception in a
                // static constructor leaves the type unusable for the process.
                ApplicationSettings.Default.MACAddressForWelralinHeader = NetworkInterop.GetMacAddress();
            }
            else
            {
                ApplicationSettings.Default.MACAddressForWelralinHeader =
                NetworkInterop.GetMacAddressEndWithDN(StringTools.ExtractDigit(ApplicationSettings.Default.SipSoftPhoneDn));
            }

            // Persisting keeps the generated client GUID, and with it the claim identity, the same
            // across restarts.
            ApplicationSettings.Default.Save();

            ClientGuid = ApplicationSettings.Default.SipSoftPhoneClientGuid;
        }

        // ReSharper restore UnusedMember.Local
        // ReSharper restore ValueParameterNotUsed

        /// <summary>
        /// The destination line implementation logger.
        /// </summary>
        private readonly Common.Logging.ILog logger = Common.Logging.LogManager.GetLogger<SoftPhoneDestinationLineBase>();

        protected internal SoftPhoneDestinationLineBase(IAccountProvider accountProvider, ICstaWebService cstaProxy, Destination destination, LineCreateParams lineCreateParams, IWebServicesService webServicesService)
            : base(accountProvider, cstaProxy, destination, lineCreateParams, webServicesService)
        {
            // Empty until a claim response or a claim change message names a holder.
            RegGuid = string.Empty;
            // Claim changes made by other clients arrive through this message.
            Messenger.Default.ThreadSafeRegister<SIPRegistrationClaimChangedMessage>(this, HandleSIPRegistrationClaimChanged);
        }

        /// <summary>
        /// SIP Registration connection in progress?
        /// </summary>
        public bool ActiveRegistration { get; internal set; }

        /// <summary>
        /// Last registration known for this softphone.
        /// </summary>
        public string RegGuid { get; internal set; }

        
        /// <summary>
        /// CanConnect occurs when the line is not in a
        /// transition and the registration claim is able to begin.
        /// </summary>
        public abstract bool CanConnect { get; }

        /// <summary>
        /// SoftPhone is registered with the SIP server
        /// and should be interactable.
        /// </summary>
        public abstract bool IsConnected { get; }
        /// <summary>
        /// SoftPhone is able to register with the SIP server
        /// and could be interactable.
        /// </summary>
        public abstract bool IsPBXReachable { get; }

        public abstract bool IsWebSocketConnected { get; }
        /// <summary>
        /// Timer used to await registration responses and retries.
        /// </summary>
        protected Timer RegTimer { get; set; }        

        // ReSharper disable UnusedMemberInSuper.Global
        // ReSharper disable UnusedMember.Global

        /// <summary>
        /// Regenerates the MAC address used for the Welralin header
        /// so that the header value is not corrupted.
        /// </summary>
        public void GenerateWelralinHeader()
        {
            // Failures from settings or network lookups are logged, not thrown, to the caller.
            try
            {
                // for welralin softphone
                if (String.IsNullOrEmpty(ApplicationSettings.Default.SipSoftPhoneDn))
                {
                    ApplicationSettings.Default.MACAddressForWelralinHeader = NetworkInterop.GetMacAddress();
                }
                else
                {
                    ApplicationSettings.Default.MACAddressForWelralinHeader =
                    NetworkInterop.GetMacAddressEndWithDN(StringTools.ExtractDigit(ApplicationSettings.Default.SipSoftPhoneDn));
                }

                ApplicationSettings.Default.Save();
            }
            catch(Exception ex)
            {
                logger.Error(ex);
            }
        }
        
        /// <summary>
        /// Forces the SoftPhone to try and connect to the SIP server
        /// and register this soft phone.
        /// </summary>
        /// <param name="stealClaim"></param>
        /// <returns></returns>
        public virtual bool Connect(bool stealClaim = false)
        {
            if (!IsSoftPhone)
            {
                logger.Warn("Attempt to Connect when SoftPhone not enabled.");
                // A non-softphone line never registers.
                return false;
            }

            if (ActiveRegistration)
            {
                logger.Warn("Attempt to Connect when SoftPhone already connecting.");
                // Already connecting counts as success.
                return true;
            }
            // The flag is set before the CanConnect check, so a delayed attempt still counts as
            // active. Later Connect calls return true without acting, and Disconnect will tear it
            // down.
            ActiveRegistration = true;

            if (!CanConnect)
            {
                logger.Warn("Delaying Connect as SoftPhone can't connect now.");
                return false;
            }

            return ConnectStartClaim(stealClaim);
        }

        /// <summary>
        /// Forces the SoftPhone to disconnect from the SIP server
        /// and disconnects the SoftPhone.
        /// </summary>
        /// <param name="releaseClaim"></param>
        public virtual bool Disconnect(bool releaseClaim = true)
        {
            // Nothing to undo when no registration is active; returns false.
            if (!ActiveRegistration)
            {
                return false;
            }

            ActiveRegistration = false;

            // Dispose any pending timeout or retry so it cannot restart a claim after the
            // disconnect.
            if (RegTimer != null)
            {
                RegTimer.Dispose();
                RegTimer = null;
            }

            // claimStolen is true exactly when the claim is kept, as in the stolen paths that call
            // Disconnect(false).
            DisconnectImpl(!releaseClaim);

            if (!releaseClaim)
            {
                return true;
            }

            return DisconnectReleaseClaim();
        }

        // ReSharper restore UnusedMemberInSuper.Global
        // ReSharper restore UnusedMember.Global

        #region base overrides

        /// <summary>
        /// Adds a IDeviceCall to any device call objects
        /// we track internally for this SoftPhone and
        /// listens for its property changes.
        /// </summary>
        /// <param name="deviceCall">Call to now track</param>
        public override void AddDeviceCall(IDeviceCall deviceCall)
        {
            base.AddDeviceCall(deviceCall);

            // Subscribes weakly to every property change of the call, so this line does not keep
            // calls alive through the event. Changes arrive in ReceiveWeakEvent.
            PropertyChangedEventManager.AddListener(deviceCall, this, string.Empty);
        }


        /// <summary>
        /// WeakEvent implementation class
        ///
        /// Routes events from the subscribed event
        /// manager manager to the local event
        /// handlers.
        /// </summary>
        /// <param name="managerType">Type of event manager sending this event (for differentiation, as we subscribe to all managers)</param>
        /// <param name="sender">The sender of this event</param>
        /// <param name="e">The event arguments stuff</param>
        /// <returns>True if event is handled, or false to delegate to next handler</returns>
        public override bool ReceiveWeakEvent(Type managerType, object sender, EventArgs e)
        {
            // Listen for device call updates.
            if (managerType == typeof(PropertyChangedEventManager) && sender is IDeviceCall)
            {
                // Device call changes are consumed here and never reach the base handler.
                HandleDeviceCallPropertyChanged(sender, e as PropertyChangedEventArgs);
                return true;
            }

            bool bRet = base.ReceiveWeakEvent(managerType, sender, e);

            if (!bRet)
            {
                // The base class did not handle the event; it is logged and the false result is
                // passed on.
                logger.ErrorFormat("Crashing in SoftphoneDestinationLineBase.ReceiveWeakEvent ({0},{1})", managerType.Name, sender.GetType().Name);
            }

            return bRet;
        }


        #endregion

        #region local methods

        /// <summary>
        /// Previous Sound is playing.
        /// </summary>
        protected bool IsPreviousSoundPlaying
        {
            get
            {
                return isPreviousSoundPlaying;
            }
            set
            {
                if (isPreviousSoundPlaying != value)
                {
                    isPreviousSoundPlaying = value;
                }
            }
        }

        private bool isPreviousSoundPlaying = false;

        /// <summary>
        /// Previous Sound File Playing
        /// </summary>
        protected String SoundFilePlaying
        {
            get
            {
                return soundFilePlaying;
            }
            set
            {
                if (soundFilePlaying != value)
                {
                    soundFilePlaying = value;
                }
            }
        }

        private string soundFilePlaying = string.Empty;

        /// <summary>
        /// Starts the connection steps by attempting
        /// to gain exclusive claim for this softphone
        /// (in the event we are not the only registered
        /// client) and then responds based on response.
        /// </summary>
        /// <param name="stealClaim">Whether we should forcefully steal the claim</param>
        /// <returns>true if registration will complete, false otherwise</returns>
        protected bool ConnectStartClaim(bool stealClaim = false)
        {
            // Unshared destination: no claim exchange and no timeout; the ConnectImpl result is
            // returned directly.
            if (!Destination.InUseByMultipleClients && IsPBXReachable)
            {
                // Single client configuration, softphone not in use by another client.
                SendSoftPhoneRegisteredOnADeviceMessage(this.Destination.Number, ((int)DestinationTypeShortCode.SoftPhone).ToString());
                return ConnectImpl();
            }

            if (Destination.InUseByMultipleClients && !IsWebSocketConnected && IsPBXReachable)
            {
                // Shared client with web socket disabled,
                // no claims are needed.
                SendSoftPhoneRegisteredOnADeviceMessage(this.Destination.Number, ((int)DestinationTypeShortCode.SoftPhone).ToString());
                return ConnectImpl();
            }

            // An offline destination has no live holder, so the claim is forced rather than
            // waiting for a release.
            if (!stealClaim && !Destination.IsOnline)
            {
                logger.Trace("Stealing claim as the destination is offline.");
                stealClaim = true;
            }

            var claimType = stealClaim
                        ? UCSWebService.SipRegistrationClaimType.ForceClaim
                        : UCSWebService.SipRegistrationClaimType.Claim;

            logger.TraceFormat("Beginning registration claim {0} for '{1}/{2}' (GUID {3})", claimType, Destination.Number, Destination.Id.ToString(), ClientGuid.ToString());

            // Reaching here without a web socket means the PBX was unreachable in the checks
            // above. No claim is sent then, but the timeout below still runs, so
            // ConnectImplNoResponse retries every two minutes until a branch above succeeds.
            if (IsWebSocketConnected)
            { 
                Func<string> action = () =>
                {
                    return WebServicesService.MakeSipRegistrationClaim(claimType, Destination, ClientGuid);
                };

                // Runs the web service call on the thread pool. The delegate travels as async
                // state so the callback can call EndInvoke on it.
                action.BeginInvoke(ConnectStartClaimCallback, action);
            }

            // Begin the timeout timer while awaiting a full response.
            if (RegTimer != null)
            {
                RegTimer.Dispose();
                logger.WarnFormat("SoftPhone_Error: SIP Registration timer oddly not null. Halting somebody else's work.");
            }
            // One-shot timeout of 2 * 60 * 1000 = 120000 ms (period 0). It is disposed by
            // ConnectStartClaimCallback when a response arrives; otherwise it restarts the claim.
            RegTimer = new Timer(ConnectImplNoResponse, null, 2 * 60 * 1000, 0);

            return true;
        }

        /// <summary>
        /// On Timeout when waiting to regain connection to the SIP
        /// server, if unsuccessful, we start the initial attempt again.
        /// </summary>
        /// <param name="state">Useless</param>
        protected void ConnectImplNoResponse(object state)
        {
            // Stop the timeout timer before starting again.
            if (RegTimer != null)
            {
                RegTimer.Dispose();
                RegTimer = null;
            }

            logger.Warn("Failed to get a response to the registration in a timely manner.");
            ConnectStartClaim();
        }

        /// <summary>
        /// Restart and connect to the sip server
        /// using a registration claim.
        /// </summary>
        /// <param name="state">Useless</param>
        protected void ConnectStartReRegister(object state)
        {
            // Disable the timer
            if (RegTimer != null)
            {
                RegTimer.Dispose();
                RegTimer = null;
            }

            ConnectStartClaim(false);
        }

        /// <summary>
        /// Ends the connection by gaining exclusive claim
        /// for the destination and marking this as
        /// the active softphone for that destination.
        /// </summary>
        protected void ConnectFinishClaim()
        {
            Task.Factory.StartNew(() =>
            {
                return WebServicesService.MakeSipRegistrationClaim(UCSWebService.SipRegistrationClaimType.FinishClaim, Destination, ClientGuid);
            }).ContinueWith(ConnectFinishClaimCallback);
        }

        /// <summary>
        /// Disconnects the current softphone, and releases
        /// any claim this softphone has for a shared destination.
        /// </summary>
        /// <returns></returns>
        protected bool DisconnectReleaseClaim()
        {
            if (!Destination.InUseByMultipleClients)
            {
                return true;
            }

            logger.TraceFormat("Beginning registration claim RELEASE for '{0}/{1}' (GUID {2})", Destination.Number, Destination.Id.ToString(), ClientGuid.ToString());

            Func<string> action = () =>
            {
                return WebServicesService.MakeSipRegistrationClaim(UCSWebService.SipRegistrationClaimType.ReleaseClaim, Destination, ClientGuid);
            };

            action.BeginInvoke(DisconnectReleaseClaimCallback, action);

            return true;
        }

        private void ConnectStartClaimRetry(object state)
        {
            if (RegTimer != null)
            {
                RegTimer.Dispose();
                RegTimer = null;
            }

            ConnectStartClaim(false);
        }

        private void ConnectStartClaimCallback(IAsyncResult cookie)
        {
            // Stop the pending timeout first so it cannot start a second claim while this response
            // is handled.
            if (RegTimer != null)
            {
                RegTimer.Dispose();
                RegTimer = null;
            }

            Func<string> action = cookie.AsyncState as Func<string>;
            bool Error = false;
            string regGuid = string.Empty;


            try
            {
                // On exception regGuid stays empty, which never equals ClientGuid, so a failed
                // call is treated as an unsuccessful claim and takes the retry path below.
                regGuid = action.EndInvoke(cookie);
            }
            catch (Exception ex)
            {
                Error = true;
                logger.Error("Exception during registration claim!", ex);
            }

            // Records the current holder even on failure, where it is empty.
            RegGuid = regGuid;

            // If the claim for this destination is not our own, we need to wait.
            if (!regGuid.Equals(ClientGuid))
            {
                // If this client is connected, another client has taken the claim.
                if (IsConnected && !Error)
                {
                    logger.WarnFormat("Failed registration claim for '{0}/{1}' (GUID {2} : {3}). Stolen.", Destination.Number, Destination.Id.ToString(), ClientGuid.ToString(), regGuid.ToString());
                    this.Disconnect(false);
                    ActiveRegistration = false;
                    Messenger.Default.ThreadSafeSend(new NotificationEventMessage());
                    // Passes the holder's GUID so listeners learn which type of client holds the
                    // registration.
                    SendSoftPhoneRegisteredOnADeviceMessage(Destination.Number, regGuid);
                    return;
                }
                else
                {
                    // Retry when the destination is offline or the request failed. If it is online
                    // and held by another client, give up.
                    if (!Destination.IsOnline || Error)
                    {
                        logger.WarnFormat("Failed registration claim for '{0}/{1}' (GUID {2} : {3}). Retrying...", Destination.Number, Destination.Id.ToString(), ClientGuid.ToString(), regGuid.ToString());

                        if (RegTimer != null)
                        {
                            RegTimer.Dispose();
                            logger.WarnFormat("ConnectStartClaimCallback: Registration timer oddly not null. Halting somebody else's work.");
                        }
                        // One-shot retry after 30 * 2 * 1000 = 60000 ms, using a normal claim. An
                        // offline destination still turns it into a forced claim in
                        // ConnectStartClaim.
                        RegTimer = new Timer(ConnectStartClaimRetry, null, 30 * 2 * 1000, 0);
                    }
                    else
                    {
                        logger.WarnFormat("Failed registration claim for '{0}/{1}' (GUID {2} : {3}). Giving up.", Destination.Number, Destination.Id.ToString(), ClientGuid.ToString(), regGuid.ToString());
                        ActiveRegistration = false;
                        Messenger.Default.ThreadSafeSend(new NotificationEventMessage());
                        SendSoftPhoneRegisteredOnADeviceMessage(Destination.Number, regGuid);
                    }

                    return;
                }
            }

            // If the registration is no longer wanted, disconnect and release the claim.
            if (!ActiveRegistration)
            {
                logger.TraceFormat("Successful registration claim but no longer active for '{0}/{1}' (GUID {2})", Destination.Number, Destination.Id.ToString(), ClientGuid.ToString());
                DisconnectReleaseClaim();
                return;
            }

            // A failure in ConnectImpl is only logged; the notification below is still sent.
            try
            {
                logger.TraceFormat("Successful registration claim for '{0}/{1}' (GUID {2})", Destination.Number, Destination.Id.ToString(), ClientGuid.ToString());
                SendSoftPhoneRegisteredOnADeviceMessage(Destination.Number, ((int)DestinationTypeShortCode.SoftPhone).ToString());
                ConnectImpl();
            }
            catch (Exception ex)
            {
                logger.Error("Failed during connect attempt", ex);
            }

            Messenger.Default.ThreadSafeSend(new NotificationEventMessage());
        }

        private void ConnectFinishClaimCallback(Task<string> continuation)
        {
            // Reading Exception observes the task fault; the claim result itself is ignored.
            if (continuation.Exception != null)
            {
                logger.Error("Failed during registration finish claim!", continuation.Exception);
            }
        }

        private void DisconnectReleaseClaimCallback(IAsyncResult cookie)
        {
            Func<string> action = cookie.AsyncState as Func<string>;
            string regGuid = string.Empty;


            try
            {
                // The result is discarded. EndInvoke is still needed to complete the call and
                // surface its exception.
                regGuid = action.EndInvoke(cookie);
            }
            catch (Exception ex)
            {
                logger.Error("Failed during registration release claim!", ex);
            }
        }
        #endregion

        #region message handling

        private void HandleSIPRegistrationClaimChanged(SIPRegistrationClaimChangedMessage message)
        {
            // We only handle these if we are in the middle of
            // the registration request stuff for the same
            // destination, and it's a shared destination.
            if (!ActiveRegistration
                || !Destination.InUseByMultipleClients
                || message.DestinationId != Destination.Id
                || this != AccountProvider.DeviceLines.FirstOrDefault(a => a.Destination.Equals(Destination)))
            {
                return;
            }

            // Track the current claim; disconnect if another client holds it.
            RegGuid = message.Guid;
            // Another client now holds the claim, so disconnect but keep the claim.
            if (!ClientGuid.Equals(message.Guid))
            {
                this.Disconnect(false);
                Messenger.Default.ThreadSafeSend(new NotificationEventMessage());
                SendSoftPhoneRegisteredOnADeviceMessage(Destination.Number, message.Guid);
            }
        }

        private void SendSoftPhoneRegisteredOnADeviceMessage(string softPhoneNumber, string activeGuid)
        {
            String registeredGuid = DestinationTypeShortCode.PhysicalDestination.ToString();
            DestinationTypeShortCode parsedType;
            if (!String.IsNullOrEmpty(activeGuid) && Enum.TryParse(activeGuid.Substring(0, 1), out parsedType))
            {
                registeredGuid = parsedType.ToString();
            }

            Messenger.Default.ThreadSafeSend(new SoftPhoneRegisteredOnADeviceMessage(softPhoneNumber, registeredGuid));
        }

        #endregion

        private void HandleDeviceCallPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            var dc = sender as IDeviceCall;
            if (null == dc)
            {
                return;
            }

            // only handle connection state changes atm
            if (String.Equals(e.PropertyName, "Status"))
            {
                HandleDeviceCallStatusChanged(dc);
            }
        }


        /// <summary>
        /// React to when device calls status has changed.
        /// </summary>
        /// <param name="deviceCall"></param>
        private void HandleDeviceCallStatusChanged(IDeviceCall deviceCall)
        {
            // Call events are sent only while this client holds the registration.
            if (!IsConnected)
            {
                logger.Trace("Not sending softphone call events for non-local softphone.");
                return;
            }

            Messenger.Default.ThreadSafeSend(new SoftPhoneCallEventMessage(deviceCall.Status, deviceCall.FullyQualifiedGlobalCallID));
            // A new call rings before it is among the account's calls.
            Ring((deviceCall.Line == this && deviceCall.Status == DeviceCallStatus.Ringing)
                || AccountProvider.Calls.FindFirst(c => c.Line == this && c.Status == DeviceCallStatus.Ringing) != null);
        }

        /// <summary>
        /// Rings (the offering tone, repeated on the alert device) while a call of this softphone
        /// is ringing, and stops once none is.
        /// </summary>
        private void Ring(bool ringing)
        {
            ISound sound = Sound;
            if (sound == null || ringing == IsPreviousSoundPlaying)
            {
                return;
            }

            try
            {
                if (ringing)
                {
                    SoundFilePlaying = Tones.GetTone(ToneType.Offering);
                    sound.WavePlaySound(SoundDevice.Alert, SoundFilePlaying, true);
                }
                else
                {
                    sound.WaveStopPlayingSound(SoundDevice.Alert);
                }

                IsPreviousSoundPlaying = ringing;
            }
            catch (Exception ex)
            {
                logger.Error("Ringing failed", ex);
            }
        }

        protected abstract bool ConnectImpl();
        protected abstract bool DisconnectImpl(bool claimStolen);
    }
}
