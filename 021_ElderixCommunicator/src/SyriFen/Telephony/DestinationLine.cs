/*
 * Represents one line of a user's destination whose calls are controlled remotely: each call
 * action passes this line and the call's fully qualified global call ID to the CSTA web service
 * proxy and returns that proxy's result. The line keeps a list of its calls under a lock, which
 * defines IsIdle, and raises PropertyChanged for IsIdle on every add or remove, and for State,
 * IsThirdPartyLine and HotDeskedDestination only when their value changes. Media, recording and
 * video members are virtual stubs returning false, zero or nothing, and Sound is null, so
 * PlayDigitSound does nothing here. Create returns the SIP softphone subclass for softphone
 * destinations, which overrides these members.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using Elderix.Communicator.DataProviders;
using Elderix.Communicator.Models;
using Elderix.Communicator.WebServices;
using SyriFen.Framework;

namespace SyriFen.Telephony
{
    /// <summary>
    /// A line of one of the user's destinations (desk phone or device), controlled through the
    /// telephony server's CSTA service: each call action is the CSTA request for the call on this
    /// line (by the call's global ID). Media actions (mute, recording, video) belong to lines
    /// with local media, the softphones, and do nothing here; tones play on the line's local
    /// sound device, which only those lines have.
    /// </summary>
    public class DestinationLine : IDestinationLine, IWeakEventListener
    {
        /// <summary>
        /// The tone files (TonesDirectory), for the default region.
        /// </summary>
        protected static readonly ToneHelper Tones = new ToneHelper();

        /// <summary>
        /// Guarded by locking the list itself; holds each call at most once, since AddDeviceCall
        /// checks Contains, and its count decides IsIdle.
        /// </summary>
        private readonly List<IDeviceCall> calls = new List<IDeviceCall>();
        private readonly LineCreateParams lineCreateParams;
        private DestinationLineState state;
        private bool isThirdPartyLine;
        private IDestinationLine hotDeskedDestination;

        protected internal DestinationLine(IAccountProvider accountProvider, ICstaWebService cstaProxy, Destination destination, LineCreateParams lineCreateParams, IWebServicesService webServicesService)
        {
            this.AccountProvider = accountProvider;
            this.CstaProxy = cstaProxy;
            this.Destination = destination;
            // A null parameter set becomes a default one, so the LINE_* properties below never
            // dereference null.
            this.lineCreateParams = lineCreateParams ?? new LineCreateParams();
            this.WebServicesService = webServicesService;
        }

        public event PropertyChangedEventHandler PropertyChanged;

        public Destination Destination { get; private set; }

        public string Extension
        {
            // LINE_DN "4002" gives "4002"; a null LINE_DN falls back to the destination's number.
            get { return this.lineCreateParams.LINE_DN ?? this.Destination.Number; }
        }

        public string PrimeExtension
        {
            // A null or empty PrgDN falls back to the destination's number.
            get { return string.IsNullOrEmpty(this.Destination.PrgDN) ? this.Destination.Number : this.Destination.PrgDN; }
        }

        /// <summary>
        /// The line's own number, with the destination's number after it when they differ:
        /// "4002 (4001)".
        /// </summary>
        public string DisplayExtension
        {
            // Extension "4002" and PrimeExtension "4001" give "4002 (4001)"; equal values give
            // just "4002".
            get { return this.Extension == this.PrimeExtension ? this.Extension : this.Extension + " (" + this.PrimeExtension + ")"; }
        }

        public string MonitorHandle
        {
            get { return this.lineCreateParams.LINE_MONITOR; }
        }

        public string SwitchIP
        {
            get { return this.lineCreateParams.LINE_SWITCHIP; }
        }

        public bool IsAllowedToDisableCallWindow
        {
            get { return !this.IsSoftPhone; }
        }

        public bool IsIdle
        {
            get
            {
                lock (this.calls)
                {
                    // Read under the same lock as add and remove, so it never sees the list
                    // mid-change.
                    return this.calls.Count == 0;
                }
            }
        }

        public bool IsInService
        {
            // Every state other than OutOfService counts as in service.
            get { return this.State != DestinationLineState.OutOfService; }
        }

        public bool IsThirdPartyLine
        {
            get { return this.isThirdPartyLine; }
            set { this.Set(ref this.isThirdPartyLine, value, "IsThirdPartyLine"); }
        }

        public DestinationLineState State
        {
            get { return this.state; }
            set { this.Set(ref this.state, value, "State"); }
        }

        public virtual bool CanMakeVideoCall
        {
            get { return this.Destination.IsVideoCapable; }
        }

        public virtual ISound Sound
        {
            // Null makes PlayDigitSound return early; subclasses with a local sound device
            // override this.
            get { return null; }
        }

        public DeviceCallFeatures AllowedServerFeatures { get; set; }

        public bool IsSoftPhone
        {
            get { return this.Destination.IsSoftPhone; }
        }

        public virtual bool IsLocalSoftPhone
        {
            get { return false; }
        }

        public IDestinationLine HotDeskedDestination
        {
            get { return this.hotDeskedDestination; }
            set { this.Set(ref this.hotDeskedDestination, value, "HotDeskedDestination"); }
        }

        protected IAccountProvider AccountProvider { get; private set; }

        protected ICstaWebService CstaProxy { get; private set; }

        protected IWebServicesService WebServicesService { get; private set; }

        /// <summary>
        /// The line for one line of a destination, as the telephony server describes it.
        /// </summary>
        public static IDestinationLine Create(IAccountProvider accountProvider, ICstaWebService cstaProxy, IFeatureListProvider featureListProvider, Destination destination, LineCreateParams lineCreateParams, IWebServicesService webServicesService)
        {
            // Softphone destinations get the SIP subclass; every other destination gets this class
            // with its stub media members.
            if (destination.IsSoftPhone) return new SipSoftPhoneDestinationLine(accountProvider, cstaProxy, destination, lineCreateParams, webServicesService);
            return new DestinationLine(accountProvider, cstaProxy, destination, lineCreateParams, webServicesService);
        }

        public virtual void AddDeviceCall(IDeviceCall deviceCall)
        {
            lock (this.calls)
            {
                // A duplicate add leaves the list unchanged, but IsIdle is still raised below.
                if (!this.calls.Contains(deviceCall))
                {
                    this.calls.Add(deviceCall);
                }
            }

            // Raised outside the lock, so handlers never run while the list is held; it fires even
            // when nothing changed.
            this.RaisePropertyChanged("IsIdle");
        }

        public virtual void RemoveDeviceCall(IDeviceCall call)
        {
            lock (this.calls)
            {
                // Removing a call that is not in the list does nothing, and IsIdle is still
                // raised.
                this.calls.Remove(call);
            }

            this.RaisePropertyChanged("IsIdle");
        }

        public virtual bool ReceiveWeakEvent(Type managerType, object sender, EventArgs e)
        {
            // False tells the weak event manager that this listener did not handle the event.
            return false;
        }

        public virtual bool AnswerCall(IDeviceCall deviceCall)
        {
            // The call is identified to the server only by its fully qualified global call ID; the
            // result is the proxy's.
            return this.CstaProxy.AnswerCall(this, deviceCall.FullyQualifiedGlobalCallID);
        }

        public virtual bool ClearCall(IDeviceCall deviceCall)
        {
            return this.CstaProxy.ClearCall(this, deviceCall.FullyQualifiedGlobalCallID);
        }

        public virtual bool ConsultationCall(IDeviceCall call, string destinationDN, string contactUUID)
        {
            return this.CstaProxy.ConsultationCall(this, call.FullyQualifiedGlobalCallID, destinationDN, contactUUID);
        }

        public virtual bool CancelConsultationCall(IDeviceCall call)
        {
            return this.CstaProxy.CancelConsultationCall(this, call.FullyQualifiedGlobalCallID);
        }

        public virtual bool HoldCall(IDeviceCall deviceCall)
        {
            return this.CstaProxy.HoldCall(this, deviceCall.FullyQualifiedGlobalCallID);
        }

        public virtual bool RetrieveCall(IDeviceCall deviceCall)
        {
            return this.CstaProxy.RetrieveCall(this, deviceCall.FullyQualifiedGlobalCallID);
        }

        public virtual bool MakeCall(string destination, string accountCode, string subject, bool isHighPriority, string contactUUID, Action<string> errorCallback = null)
        {
            // The account code goes to the server with the call; errorCallback is passed on
            // unchanged and may be null.
            return this.CstaProxy.MakeCallWithAccountCode(this, destination, accountCode, subject, isHighPriority, contactUUID, errorCallback);
        }

        public virtual bool MakeVideoCall(string destination, string subject, bool isHighPriority, string conferenceInfo, string contactUUID)
        {
            return this.CstaProxy.MakeVideoCall(this, destination, subject, isHighPriority, conferenceInfo, contactUUID);
        }

        public virtual bool MakeConferenceCall(IDeviceCall call)
        {
            return this.CstaProxy.MakeConferenceCall(this, call.FullyQualifiedGlobalCallID);
        }

        public virtual string RedirectCall(IDeviceCall call, string destinationDN, string targetMailbox, string contactUUID)
        {
            // Unlike the other call actions, this returns the proxy's string result instead of a
            // bool.
            return this.CstaProxy.RedirectCall(this, call.FullyQualifiedGlobalCallID, destinationDN, targetMailbox, contactUUID);
        }

        public virtual void SendDTMF(IDeviceCall deviceCall, string digits)
        {
            // The digits are outpulsed by the server; no local tone is played here, that is
            // PlayDigitSound's job.
            this.CstaProxy.OutpulseDigits(this, deviceCall.FullyQualifiedGlobalCallID, digits);
        }

        public virtual bool TransferCall(IDeviceCall call)
        {
            return this.CstaProxy.TransferCall(this, call.FullyQualifiedGlobalCallID);
        }

        public virtual bool TransferCallToHold(IDeviceCall call)
        {
            return this.CstaProxy.TransferCallToHold(this, call.FullyQualifiedGlobalCallID);
        }

        public virtual bool TransferCallToVoicemail(IDeviceCall call, string voicemailNumber, string mailbox)
        {
            return this.CstaProxy.TransferCallToVoicemail(this, call.FullyQualifiedGlobalCallID, voicemailNumber, mailbox);
        }

        /// <summary>
        /// A feature access code is dialed like a number from this line.
        /// </summary>
        public virtual bool ExecuteFeatureAccessCode(string featureAccessCode)
        {
            // Dialed through the virtual MakeCall with an empty account code, subject and contact
            // at normal priority, so a subclass override of MakeCall applies here too.
            return this.MakeCall(featureAccessCode, string.Empty, string.Empty, false, string.Empty);
        }

        public virtual bool MuteMicrophone(IDeviceCall call, bool mute)
        {
            // No local media on this line, so mute requests always report failure.
            return false;
        }

        public virtual bool MicrophoneMuted(IDeviceCall call)
        {
            return false;
        }

        public virtual bool MuteSpeaker(IDeviceCall call, bool mute)
        {
            return false;
        }

        public virtual bool SpeakerMuted(IDeviceCall call)
        {
            return false;
        }

        public virtual bool MuteCamera(IDeviceCall call, bool mute)
        {
            return false;
        }

        public virtual bool CameraMuted(IDeviceCall call)
        {
            return false;
        }

        public virtual void PauseAudioRecording(IDeviceCall call, string fileName)
        {
        }

        public virtual void PlayDigitSound(char digit)
        {
            // Pound and star follow the digits in ToneType.
            int tone = "0123456789#*".IndexOf(digit);
            // The tone index is the position in that string: '5' gives Dtmf0 + 5, '#' gives Dtmf0
            // + 10, '*' gives Dtmf0 + 11; any other character gives -1.
            ISound sound = this.Sound;
            // Returns without playing when the line has no sound device or the character is not a
            // dial digit.
            if (sound == null || tone < 0)
            {
                return;
            }

            try
            {
                // Playback errors are logged as warnings and not rethrown, so a failed tone never
                // breaks digit entry.
                sound.PlaySound(Tones.GetTone(ToneType.Dtmf0 + tone), false);
            }
            catch (Exception ex)
            {
                Common.Logging.LogManager.GetLogger<DestinationLine>().Warn("The digit tone could not be played", ex);
            }
        }

        public virtual bool CanStartRecordingAudio(IDeviceCall call)
        {
            return false;
        }

        public virtual void StartRecordingAudio(IDeviceCall call, string fileName)
        {
        }

        public virtual TimeSpan StopRecordingAudio(IDeviceCall call, string fileName)
        {
            // Nothing is recorded on this line, so the recorded length is always zero.
            return TimeSpan.Zero;
        }

        public virtual bool StartVideo(IDeviceCall deviceCall)
        {
            return false;
        }

        public virtual bool StopVideo(IDeviceCall deviceCall)
        {
            return false;
        }

        public virtual void CheckNetworkInterface()
        {
        }

        public virtual void Dispose()
        {
            lock (this.calls)
            {
                // Clears the calls without raising IsIdle and without sending anything to the
                // server.
                this.calls.Clear();
            }
        }

        protected void RaisePropertyChanged(string propertyName)
        {
            // Copied to a local first, so an unsubscribe between the null check and the call
            // cannot leave a null handler.
            PropertyChangedEventHandler handler = this.PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        private void Set<T>(ref T field, T value, string propertyName)
        {
            // Uses the type's default equality, so setting an equal value raises no
            // PropertyChanged.
            if (!EqualityComparer<T>.Default.Equals(field, value))
            {
                field = value;
                this.RaisePropertyChanged(propertyName);
            }
        }
    }
}
