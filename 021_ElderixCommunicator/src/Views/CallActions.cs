namespace Elderix.Communicator.Views
{
    using GalaSoft.MvvmLight;
    using GalaSoft.MvvmLight.Command;
    using GalaSoft.MvvmLight.Messaging;
    using GalaSoft.MvvmLight.Threading;
    using Elderix.Communicator.Collections;
    using Elderix.Communicator.DataProviders;
    using Elderix.Communicator.ExtensionMethods;
    using Elderix.Communicator.Licensing;
    using Elderix.Communicator.Messaging;
    using Elderix.Communicator.Models;
    using static Elderix.Communicator.Models.UserStatus;
    using Elderix.Communicator.ResourceService;
    using Elderix.Communicator.Services;
    using Elderix.Communicator.Settings;
    using Elderix.Communicator.WebServices;
    using Elderix.Communicator.Views.ViewModels;
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using System.Text.RegularExpressions;
    using System.Windows;
    using SyriFen.HidService;
    using SyriFen.Library;
    using SyriFen.Telephony;
    using Common.Logging;

    /// <summary>
    /// ViewModel that wraps and encapsulates the logic to create call actions.  This is, by design, 
    /// has no WPF specific dependencies. This is to ensure that can be adapted to any number of 
    /// user interfaces on the client side.
    /// </summary>
    public class CallActions : ICallActions
    {
        /// <summary>
        /// Speaker volume changes by this amount per press, on a 0 to 100 scale.
        /// </summary>
        private const int VolumeStep = 10;
        private readonly ILog logger = LogManager.GetLogger<CallActions>();

        private IAccountProvider accountProvider;
        private IMessagesProvider messagesProvider;
        private ICstaWebService cstaProxy;
        private IDialogFactory dialogFactory;
        private IDialService dialService;
        private IWebServicesService webServicesService;
        private ICollaborationActions collaborationActions;
        private IFeatureListProvider featureListProvider;
        private readonly Dictionary<IDeviceCall, Tuple<CompletionOperation, string>> pendingCompletions = new Dictionary<IDeviceCall, Tuple<CompletionOperation, string>>();
        private System.Windows.Input.ICommand answerCommand;
        private System.Windows.Input.ICommand completeConferenceCommand;
        private System.Windows.Input.ICommand completeTransferCommand;
        private System.Windows.Input.ICommand directedPickUpCommand;
        private System.Windows.Input.ICommand hangUpCommand;
        private System.Windows.Input.ICommand holdCommand;
        private System.Windows.Input.ICommand leaveStationMessageCommand;
        private System.Windows.Input.ICommand makeConsultationCallCommand;
        private System.Windows.Input.ICommand muteToggleCommand;
        private System.Windows.Input.ICommand noOpCommand;
        private System.Windows.Input.ICommand outpulseCommand;
        private System.Windows.Input.ICommand pauseRecordingCommand;
        private System.Windows.Input.ICommand redirectCommand;
        private System.Windows.Input.ICommand registerForCallbackCommand;
        private System.Windows.Input.ICommand resetRecordingCommand;
        private System.Windows.Input.ICommand retrieveCommand;
        private System.Windows.Input.ICommand sendToVoiceMailCommand;
        private System.Windows.Input.ICommand splitCommand;
        private System.Windows.Input.ICommand startRecordingCommand;
        private System.Windows.Input.ICommand startMCAPrivateVideoCommand;
        private System.Windows.Input.ICommand startVideoCommand;
        private System.Windows.Input.ICommand stopVideoCommand;
        private System.Windows.Input.ICommand tradeCommand;
        private System.Windows.Input.ICommand transferToVoiceMailCommand;
        private System.Windows.Input.ICommand volumeDownCommand;
        private System.Windows.Input.ICommand volumeUpCommand;
        private System.Windows.Input.ICommand handOffCommand;
        private readonly IStateProvider stateProvider;

        /// <summary>
        /// Initializes a new instance of the <see cref="CallActions"/> class.
        /// </summary>
        /// <param name="accountProvider">The account provider.</param>
        /// <param name="cstaProxy">The CSTA proxy.</param>
        /// <param name="dialogFactory">The dialog factory.</param>
        /// <param name="messagesProvider">The messages provider.</param>
        /// <param name="dialService">The dial service.</param>
        /// <param name="webServicesService">The web services service.</param>
        /// <param name="collaborationActions">The collaboration actions.</param>
        /// <param name="featureListProvider">The feature List Provider.</param>
        /// <param name="stateProvider">The state provider.</param>
        public CallActions(IAccountProvider accountProvider, ICstaWebService cstaProxy, IDialogFactory dialogFactory, IMessagesProvider messagesProvider, IDialService dialService, IWebServicesService webServicesService, ICollaborationActions collaborationActions, IFeatureListProvider featureListProvider, IStateProvider stateProvider)
        {
            this.accountProvider = accountProvider;
            this.cstaProxy = cstaProxy;
            this.dialogFactory = dialogFactory;
            this.messagesProvider = messagesProvider;
            this.dialService = dialService;
            this.webServicesService = webServicesService;
            this.collaborationActions = collaborationActions;
            this.featureListProvider = featureListProvider;
            this.stateProvider = stateProvider;

            Messenger.Default.ThreadSafeRegister<RequestConsultationCallCompletionMessage>(this, m => m.InProcess = !this.AddPendingCompletion(m.Call, m.CompletionOperation, m.PulseDigits));
            Messenger.Default.ThreadSafeRegister<RequestMakeCallCompletionMessage>(this, m => m.InProcess = !this.AddPendingCompletion(m.Call, m.CompletionOperation, m.PulseDigits));
            Messenger.Default.ThreadSafeRegister<CancelConsultationCallMessage>(this, m => this.RemovePendingCompletion(m.Call));
            Messenger.Default.ThreadSafeRegister<DefaultTransferCallToContactMessage>(this, this.HandleDefaultTransferCallToContact);
            Messenger.Default.ThreadSafeRegister<ShowCallWindowMessage>(this, m => this.dialogFactory.Show<CallDetailsViewModel>(DialogWindows.CallWindow, m.Call.FullyQualifiedGlobalCallID, true, m.ForceShow, new Ninject.Parameters.ConstructorArgument("call", m.Call)));
            Messenger.Default.ThreadSafeRegister<HeadsetActionMessage>(this, this.HandleHeadsetAction);
        }

        #region Commands
        /// <summary>
        /// Gets the answer command.
        /// </summary>
        /// <value>The answer command.</value>
        public System.Windows.Input.ICommand AnswerCommand
        {
            get
            {
                if (this.answerCommand == null)
                {
                    // The command is built once and cached, so every binding gets the same
                    // instance. One button serves both cases: answering wins when it is possible,
                    // and retrieving is the fallback.
                    this.answerCommand = new RelayCommand<IDeviceCall>(call => 
                        {
                            if (CanAnswer(call))
                            {
                                AnswerCall(call);
                                return;
                            }

                            // Reached only when CanAnswer is false. RetrieveCall repeats the
                            // CanRetrieve check.
                            RetrieveCall(call);
                        }, 
                        call => CanAnswer(call) || CanRetrieve(call));
                }

                return this.answerCommand;
            }
        }

        /// <summary>
        /// Gets the complete conference command.
        /// </summary>
        /// <value>The complete conference command.</value>
        public System.Windows.Input.ICommand CompleteConferenceCommand
        {
            get
            {
                if (this.completeConferenceCommand == null)
                {
                    this.completeConferenceCommand = new RelayCommand<IDeviceCall>(call => CompleteConference(call), call => CanCompleteConference(call));
                }

                return this.completeConferenceCommand;
            }
        }

        /// <summary>
        /// Gets the complete transfer command.
        /// </summary>
        /// <value>The complete transfer command.</value>
        public System.Windows.Input.ICommand CompleteTransferCommand
        {
            get
            {
                if (this.completeTransferCommand == null)
                {
                    this.completeTransferCommand = new RelayCommand<IDeviceCall>(call => CompleteTransfer(call), call => CanCompleteTransfer(call));
                }

                return this.completeTransferCommand;
            }
        }

        /// <summary>
        /// Gets the directed pick up command.
        /// </summary>
        /// <value>The directed pick up command.</value>
        public System.Windows.Input.ICommand DirectedPickUpCommand
        {
            get
            {
                if (this.directedPickUpCommand == null)
                {
                    this.directedPickUpCommand = new RelayCommand<IDeviceCall>(call =>
                        {
                            if (call != null)
                            {
                                // call.TransferringFrom is passed as the requesting device. When
                                // it is empty, CanDirectedPickUp returns false and the command is
                                // disabled.
                                DirectedPickUp(call, call.TransferringFrom);
                            }
                        },
                    call => call != null ? CanDirectedPickUp(call, call.TransferringFrom) : false);
                }

                return this.directedPickUpCommand;
            }
        }

        /// <summary>
        /// Gets the hang up command.
        /// </summary>
        /// <value>The hang up command.</value>
        public System.Windows.Input.ICommand HangUpCommand
        {
            get
            {
                if (this.hangUpCommand == null)
                {
                    this.hangUpCommand = new RelayCommand<IDeviceCall>(call => HangUp(call), call => CanHangUp(call));
                }

                return this.hangUpCommand;
            }
        }

        /// <summary>
        /// Gets the team button hold command.
        /// </summary>
        /// <value>The hold command.</value>
        public System.Windows.Input.ICommand HoldCommand
        {
            get
            {
                if (this.holdCommand == null)
                {
                    this.holdCommand = new RelayCommand<IDeviceCall>(call => Hold(call), call => CanHold(call));
                }

                return this.holdCommand;
            }
        }

        /// <summary>
        /// Gets the leave station message command.
        /// </summary>
        /// <value>The leave station message command.</value>
        public System.Windows.Input.ICommand LeaveStationMessageCommand
        {
            get
            {
                if (this.leaveStationMessageCommand == null)
                {
                    this.leaveStationMessageCommand = new RelayCommand<IDeviceCall>(call => LeaveStationMessage(call), call => CanLeaveStationMessage(call));
                }

                return this.leaveStationMessageCommand;
            }
        }

        /// <summary>
        /// Gets the make consultation phone call command.
        /// </summary>
        /// <value>The make consultation phone call command.</value>
        public System.Windows.Input.ICommand MakeConsultationCallCommand
        {
            get
            {
                if (this.makeConsultationCallCommand == null)
                {
                    this.makeConsultationCallCommand = new RelayCommand<IDeviceCall>(call => MakeConsultationCall(call), call => CanMakeConsultationCall(call));
                }

                return this.makeConsultationCallCommand;
            }
        }

        /// <summary>
        /// Gets the mute toggle command.
        /// </summary>
        /// <value>The mute toggle command.</value>
        public System.Windows.Input.ICommand MuteToggleCommand
        {
            get
            {
                if (this.muteToggleCommand == null)
                {
                    this.muteToggleCommand = new RelayCommand<IDeviceCall>(call => Mute(call), call => CanMute(call));
                }

                return this.muteToggleCommand;
            }
        }

        /// <summary>
        /// Gets the no operation command.
        /// </summary>
        /// <value>The no operation command.</value>
        public System.Windows.Input.ICommand NoOpCommand
        {
            get
            {
                if (this.noOpCommand == null)
                {
                    // Always enabled, and does nothing when executed.
                    this.noOpCommand = new RelayCommand<IDeviceCall>(call => { }, call => true);
                }

                return this.noOpCommand;
            }
        }

        /// <summary>
        /// Gets the outpulse command.
        /// </summary>
        /// <value>The outpulse command.</value>
        public System.Windows.Input.ICommand OutpulseCommand
        {
            get
            {
                if (this.outpulseCommand == null)
                {
                    // CanExecute rejects a null parameter object before reading its Call and
                    // Digits.
                    this.outpulseCommand = new RelayCommand<OutpulseParameters>(parameters => Outpulse(parameters.Call, parameters.Digits), parameters => parameters != null && CanOutpulse(parameters.Call, parameters.Digits));
                }
                return this.outpulseCommand;
            }
        }

        /// <summary>
        /// Gets the pause recording command.
        /// </summary>
        /// <value>The pause recording command.</value>
        public System.Windows.Input.ICommand PauseRecordingCommand
        {
            get
            {
                if (this.pauseRecordingCommand == null)
                {
                    this.pauseRecordingCommand = new RelayCommand<IDeviceCall>(call => PauseRecording(call), call => CanPauseRecording(call));
                }

                return this.pauseRecordingCommand;
            }
        }

        /// <summary>
        /// Gets the redirect command.
        /// </summary>
        /// <value>The redirect command.</value>
        public System.Windows.Input.ICommand RedirectCommand
        {
            get
            {
                if (this.redirectCommand == null)
                {
                    this.redirectCommand = new RelayCommand<IDeviceCall>(call => MakeForwardCall(call), call => CanRedirect(call));
                }

                return this.redirectCommand;
            }
        }

        /// <summary>
        /// Gets the register for callback command.
        /// </summary>
        /// <value>The register for callback command.</value>
        public System.Windows.Input.ICommand RegisterForCallbackCommand
        {
            get
            {
                if (this.registerForCallbackCommand == null)
                {
                    this.registerForCallbackCommand = new RelayCommand<IDeviceCall>(call => RegisterForCallback(call), call => CanRegsterForCallback(call));
                }

                return this.registerForCallbackCommand;
            }
        }

        /// <summary>
        /// Gets the reset recording command.
        /// </summary>
        /// <value>The reset recording command.</value>
        public System.Windows.Input.ICommand ResetRecordingCommand
        {
            get
            {
                if (this.resetRecordingCommand == null)
                {
                    this.resetRecordingCommand = new RelayCommand<IDeviceCall>(call => ResetRecording(call), call => CanResetRecording(call));
                }

                return this.resetRecordingCommand;
            }
        }

        /// <summary>
        /// Gets the retrieve command.
        /// </summary>
        /// <value>The retrieve command.</value>
        public System.Windows.Input.ICommand RetrieveCommand
        {
            get
            {
                if (this.retrieveCommand == null)
                {
                    this.retrieveCommand = new RelayCommand<IDeviceCall>(call => RetrieveCall(call), call => CanRetrieve(call));
                }

                return this.retrieveCommand;
            }
        }

        /// <summary>
        /// Gets the send to voice mail command.
        /// </summary>
        /// <value>The send to voice mail command.</value>
        public System.Windows.Input.ICommand SendToVoiceMailCommand
        {
            get
            {
                if (this.sendToVoiceMailCommand == null)
                {
                    this.sendToVoiceMailCommand = new RelayCommand<IDeviceCall>(call => SendToVoiceMail(call), call => CanSendToVoiceMail(call));
                }

                return this.sendToVoiceMailCommand;
            }
        }

        /// <summary>
        /// Gets the split command.
        /// </summary>
        /// <value>The split command.</value>
        public System.Windows.Input.ICommand SplitCommand
        {
            get
            {
                if (this.splitCommand == null)
                {
                    this.splitCommand = new RelayCommand<IDeviceCall>(call => Split(call), call => CanSplit(call));
                }

                return this.splitCommand;
            }
        }

        /// <summary>
        /// Gets the start recording command.
        /// </summary>
        /// <value>The start recording command.</value>
        public System.Windows.Input.ICommand StartRecordingCommand
        {
            get
            {
                if (this.startRecordingCommand == null)
                {
                    this.startRecordingCommand = new RelayCommand<IDeviceCall>(call => StartRecording(call), call => CanStartRecording(call));
                }

                return this.startRecordingCommand;
            }
        }

        /// <summary>
        /// Gets the start private MCA video command.
        /// </summary>
        /// <value>The start private MCA video command.</value>
        public System.Windows.Input.ICommand StartMCAPrivateVideoCommand
        {
            get
            {
                if (this.startMCAPrivateVideoCommand == null)
                {
                    this.startMCAPrivateVideoCommand = new RelayCommand<IDeviceCall>(call => StartMCAPrivateVideo(call), call => CanStartMCAPrivateVideo(call));
                }

                return this.startMCAPrivateVideoCommand;
            }
        }

        /// <summary>
        /// Gets the start video command.
        /// </summary>
        /// <value>The start video command.</value>
        public System.Windows.Input.ICommand StartVideoCommand
        {
            get
            {
                if (this.startVideoCommand == null)
                {
                    this.startVideoCommand = new RelayCommand<IDeviceCall>(call => StartVideo(call), call => CanStartVideo(call));
                }

                return this.startVideoCommand;
            }
        }

        /// <summary>
        /// Gets the stop video command.
        /// </summary>
        /// <value>The stop video command.</value>
        public System.Windows.Input.ICommand StopVideoCommand
        {
            get
            {
                if (this.stopVideoCommand == null)
                {
                    this.stopVideoCommand = new RelayCommand<IDeviceCall>(call => StopVideo(call), call => CanStopVideo(call));
                }

                return this.stopVideoCommand;
            }
        }

        /// <summary>
        /// Gets the trade command.
        /// </summary>
        /// <value>The trade command.</value>
        public System.Windows.Input.ICommand TradeCommand
        {
            get
            {
                if (this.tradeCommand == null)
                {
                    this.tradeCommand = new RelayCommand<IDeviceCall>(call => Trade(call), call => CanTrade(call));
                }

                return this.tradeCommand;
            }
        }

        /// <summary>
        /// Gets the transfer to voice mail command.
        /// </summary>
        /// <value>The transfer to voice mail command.</value>
        public System.Windows.Input.ICommand TransferToVoiceMailCommand
        {
            get
            {
                if (this.transferToVoiceMailCommand == null)
                {
                    this.transferToVoiceMailCommand = new RelayCommand<IDeviceCall>(call => TransferToVoiceMail(call), call => CanTransferToVoiceMail(call));
                }

                return this.transferToVoiceMailCommand;
            }
        }

        /// <summary>
        /// Gets the volume down command.
        /// </summary>
        /// <value>The volume down command.</value>
        public System.Windows.Input.ICommand VolumeDownCommand
        {
            get
            {
                if (this.volumeDownCommand == null)
                {
                    this.volumeDownCommand = new RelayCommand<IDeviceCall>(call => VolumeDown(call), call => CanVolumeDown(call));
                }

                return this.volumeDownCommand;
            }
        }

        /// <summary>
        /// Gets the volume up command.
        /// </summary>
        /// <value>The volume up command.</value>
        public System.Windows.Input.ICommand VolumeUpCommand
        {
            get
            {
                if (this.volumeUpCommand == null)
                {
                    this.volumeUpCommand = new RelayCommand<IDeviceCall>(call => VolumeUp(call), call => CanVolumeUp(call));
                }

                return this.volumeUpCommand;
            }
        }

        /// <summary>
        /// Gets the hand off command.
        /// </summary>
        /// <value>The hand off command.</value>
        public System.Windows.Input.ICommand HandOffCommand
        {
            get
            {
                if (this.handOffCommand == null)
                {
                    this.handOffCommand = new RelayCommand<IDeviceCall>(call => HandOff(call), call => CanHandOff(call));
                }

                return this.handOffCommand;
            }
        }
        #endregion

        #region Methods

        #region ICallActions Methods

        /// <summary>
        /// Answers the call.
        /// </summary>
        /// <param name="call">The call to answer.</param>
        /// <returns>True if OK, False otherwise.</returns>
        public bool AnswerCall(IDeviceCall call)
        {
            if (!CanAnswer(call))
            {
                return false;
            }

            // CanAnswer does not look at IsThirdPartyLine. A call ringing on another phone
            // therefore passes CanAnswer but is refused here, and the refusal is only logged.
            if (call.Line.IsThirdPartyLine)
            {
                logger.InfoFormat("Invalid Answer operation, Cannot Answer call on another phone {0}", call.Line.Destination.Number);
                return false;
            }
            return call.Line.AnswerCall(call);
        }

        /// <summary>
        /// Determines whether this instance [can answer] the specified call.
        /// </summary>
        /// <param name="call">The call.</param>
        /// <returns>True if OK, False otherwise.</returns>
        public bool CanAnswer(IDeviceCall call)
        {
            if (call == null || call.Line == null)
            {
                return false;
            }

            // A flag check requires every bit of the mask to be set in the FeaturesAllowed
            // reported for this call. The Can* methods below all follow this pattern.
            if ((call.FeaturesAllowed & ResourceService.AudioDeviceMessage.ALLOW_ANSWER) != ResourceService.AudioDeviceMessage.ALLOW_ANSWER)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Determines whether this instance [can complete conference] the specified call.
        /// </summary>
        /// <param name="call">The call.</param>
        /// <returns>True if OK, False otherwise.</returns>
        public bool CanCompleteConference(IDeviceCall call)
        {
            if (call == null || call.Line == null)
            {
                return false;
            }

            if ((call.FeaturesAllowed & AudioDeviceMessage.ALLOW_COMPLETE) != AudioDeviceMessage.ALLOW_COMPLETE)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Determines whether this instance [can complete transfer] the specified call.
        /// </summary>
        /// <param name="call">The call.</param>
        /// <returns>True if OK, False otherwise.</returns>
        public bool CanCompleteTransfer(IDeviceCall call)
        {
            if (call == null || call.Line == null)
            {
                return false;
            }

            if ((call.FeaturesAllowed & AudioDeviceMessage.ALLOW_COMPLETE_TRANSFER) != AudioDeviceMessage.ALLOW_COMPLETE_TRANSFER)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Determines whether this instance [can consult contact] the specified call.
        /// </summary>
        /// <param name="call">The call.</param>
        /// <param name="destinationDN">The destination DN.</param>
        /// <param name="contactUUID">The contact UUID.</param>
        /// <returns>True if OK, False otherwise.</returns>
        public bool CanConsultContact(IDeviceCall call, string destinationDN, string contactUUID)
        {
            if (call == null || call.Line == null)
            {
                return false;
            }

            if (string.IsNullOrEmpty(destinationDN) && string.IsNullOrEmpty(contactUUID))
            {
                return false;
            }

            // 9898:006519953 - Consulting to yourself may result in phone lockup/crash.
            if (accountProvider.AccountContact == null || contactUUID == accountProvider.AccountContact.UUID)
            {
                // Also false while AccountContact is null, so no consultation is offered until the
                // account's own contact is known.
                return false;
            }

            // Check for consultations with contacts already on the call.
            IDeviceCallParty existingParty = call.Parties.FirstOrDefault(p => p.Contact != null && p.Contact.UUID == contactUUID);
            // A contact already among the call's parties cannot be consulted again. The match is
            // made on contact UUID.
            if (existingParty != null)
            {
                return false;
            }

            // Whatever the target, the general consultation rules still apply.
            return this.CanMakeConsultationCall(call);
        }

        /// <summary>
        /// Determines whether this instance [can directed pick up] the specified call and requesting device.
        /// </summary>
        /// <param name="call">The call.</param>
        /// <param name="requestingDevice">The requesting device.</param>
        /// <returns>True if OK, False otherwise.</returns>
        public bool CanDirectedPickUp(IDeviceCall call, string requestingDevice)
        {
            if (call == null || call.Line == null)
            {
                return false;
            }

            if (string.IsNullOrEmpty(requestingDevice))
            {
                return false;
            }

            return (call.FeaturesAllowed & AudioDeviceMessage.ALLOW_ANSWER) == AudioDeviceMessage.ALLOW_ANSWER;
        }

        /// <summary>
        /// Determines whether this instance [can hang up] the specified call.
        /// </summary>
        /// <param name="call">The call.</param>
        /// <returns>True if OK, False otherwise.</returns>
        public bool CanHangUp(IDeviceCall call)
        {
            if (call == null || call.Line == null)
            {
                return false;
            }

            // Either a clearable call or a clearable consultation leg enables hang-up. HangUp then
            // chooses between the two.
            return (call.FeaturesAllowed & AudioDeviceMessage.ALLOW_CLEAR_CALL) == AudioDeviceMessage.ALLOW_CLEAR_CALL || (call.FeaturesAllowed & AudioDeviceMessage.ALLOW_CLEAR_CONSULTATION) == AudioDeviceMessage.ALLOW_CLEAR_CONSULTATION;
        }

        /// <summary>
        /// Determines whether this instance [can hold] the specified call.
        /// </summary>
        /// <param name="call">The call.</param>
        /// <returns>True if OK, False otherwise.</returns>
        public bool CanHold(IDeviceCall call)
        {
            if (call == null || call.Line == null)
            {
                return false;
            }

            return (call.FeaturesAllowed & AudioDeviceMessage.ALLOW_HOLD) == AudioDeviceMessage.ALLOW_HOLD;
        }

        /// <summary>
        /// Determines whether this instance [can start recording] the specified call.
        /// </summary>
        /// <param name="call">The call.</param>
        /// <returns>True if OK, False otherwise.</returns>
        public bool CanStartRecording(IDeviceCall call)
        {
            if (call == null || call.Line == null)
            {
                return false;
            }

            // Case 6113877.  Call recording control should be gray when call is in
            // error, inactive, idle, unknown.
            // Case 6185749.  Recording status is not right when normal call scenario
            // happens in server side switch.
            if (call.IsRecording)
            {
                return false;
            }

            // CM-25028, CM-25040, PCMAC-20424
            if (call.Status == DeviceCallStatus.Message || call.Status == DeviceCallStatus.Error || call.Status == DeviceCallStatus.Unknown)
            {
                return false;
            }

            // A file name together with a recording line means the recording was paused. Resuming
            // is allowed without the feature and line checks below, because PauseRecording keeps
            // both values.
            if (!string.IsNullOrEmpty(call.Recording) && call.RecordingLine != null)
            {
                return true;
            }

            if (call.Line.CanStartRecordingAudio(call))
            {
                // Only one call may record through a given line. If another call already uses this
                // call's line as its RecordingLine, the command stays disabled.
                var existingCallOnLine = accountProvider.Calls.FirstOrDefault(c => c != call && c.RecordingLine != null && c.RecordingLine == call.Line);
                if (existingCallOnLine != null)
                {
                    return false;
                }
            }
            else
            {
                // Recording through a separate line is set up by a consultation call, so the call
                // must allow ALLOW_CONSULT_CALL.
                if ((call.FeaturesAllowed & AudioDeviceMessage.ALLOW_CONSULT_CALL) != AudioDeviceMessage.ALLOW_CONSULT_CALL)
                {
                    return false;
                }

                // PCMAC-20178  Disable recording for call rings.
                // Changing MDUG devices starts to cause problems, so we need to
                // disable the recording button for MDUG.  PCMAC-20383.
                if (call.Line.Destination.IsMDUG)
                {
                    return false;
                }

                if (accountProvider.AccountInfo.IsWelralinPBX && !accountProvider.ActiveDevice.IsSip)
                {
                    return false;
                }

                // Call recording device and party lines are restricted to those that
                // can record this call.
                var line = accountProvider.DeviceLines.FirstOrDefault(l => l.CanStartRecordingAudio(call));
                // With no device line able to record this call there is nothing to conference in.
                // StartRecording relies on this check before it uses the line it finds.
                if (line == null)
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Determines whether this instance [can start video] the specified call.
        /// </summary>
        /// <param name="call">The call.</param>
        /// <param name="parties">The parties.</param>
        /// <returns>True if OK, False otherwise.</returns>
        public bool CanStartVideo(IDeviceCall call, IEnumerable<IContact> parties = null)
        {
            if (!this.CanStartVideoOfType(call, "SIP", parties))
            {
                return false;
            }

            // More than one party disables SIP video. The count comes from the explicit list when
            // one is given, otherwise from all call parties. Call parties without a contact are
            // counted here, unlike in the contact list used above.
            if ((parties == null && call.Parties.Count > 1) || (parties != null && parties.Count() > 1))
            {
                return false;
            }

            // Only a SIP softphone line that allows incoming renegotiation can add video to the
            // running call.
            if (call.Line is SipSoftPhoneDestinationLine && (call.FeaturesAllowed & AudioDeviceMessage.ALLOW_RENEGOTIATE_INCOMING) == AudioDeviceMessage.ALLOW_RENEGOTIATE_INCOMING)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Determines whether this instance [can stop video] the specified call.
        /// </summary>
        /// <param name="call">The call.</param>
        /// <returns>True if OK, False otherwise.</returns>
        public bool CanStopVideo(IDeviceCall call)
        {
            if (call == null || call.Line == null)
            {
                return false;
            }

            // Stopping video is limited to the same line type and is gated on ALLOW_NO_MEDIA.
            if (call.Line is SipSoftPhoneDestinationLine && (call.FeaturesAllowed & AudioDeviceMessage.ALLOW_NO_MEDIA) == AudioDeviceMessage.ALLOW_NO_MEDIA)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Determines whether this instance [can leave station message] the specified call.
        /// </summary>
        /// <param name="call">The call.</param>
        /// <returns>True if OK, False otherwise.</returns>
        public bool CanLeaveStationMessage(IDeviceCall call)
        {
            // Not implemented
            return false;
        }

        /// <summary>
        /// Determines whether this instance [can make consultation call] the specified call.
        /// </summary>
        /// <param name="call">The call.</param>
        /// <returns>True if OK, False otherwise.</returns>
        public bool CanMakeConsultationCall(IDeviceCall call)
        {
            if (call == null || call.Line == null)
            {
                return false;
            }

            // Make Call from already ringing call is not supported
            if (call.Status == DeviceCallStatus.Network || call.Status == DeviceCallStatus.InternalRinging || call.Status == DeviceCallStatus.RingReturn)
            {
                // A call that is still ringing in any of these states cannot start a consultation.
                return false;
            }

            // case 10064723 - When offline, the "Conf" button stays available after one phone hung up.
            // slient disconnect of call, not able to receive call disconnect notification.
            if (this.stateProvider != null && !this.stateProvider.IsOnline)
            {
                // A null stateProvider skips this block, so the call is treated as online.
                if ((this.accountProvider != null && this.accountProvider.ActiveDevice != null && (this.accountProvider.ActiveDevice.IsSoftPhone || this.accountProvider.ActiveDevice.IsHdOnMinetSoftphone)) || call.IsOffLineCall)
                {
                    return false;
                }
            }

            if ((call.FeaturesAllowed & AudioDeviceMessage.ALLOW_CONSULT_CALL) != AudioDeviceMessage.ALLOW_CONSULT_CALL)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Determines whether this instance [can outpulse] the specified call.
        /// </summary>
        /// <param name="call">The call.</param>
        /// <returns>True if OK, False otherwise.</returns>
        public bool CanOutpulse(IDeviceCall call)
        {
            if (call == null || call.Line == null)
            {
                return false;
            }

            // The local softphone sends DTMF itself, so FeaturesAllowed is not consulted.
            if (call.Line.IsLocalSoftPhone)
            {
                return true;
            }

            bool isMatch = (call.FeaturesAllowed & AudioDeviceMessage.ALLOW_SEND_DTMF) == AudioDeviceMessage.ALLOW_SEND_DTMF;
            // The override applies only to a Connected call on an EHDU destination. In every other
            // state ALLOW_SEND_DTMF still decides.
            if (!isMatch && call.Status == DeviceCallStatus.Connected && call.Line.Destination.IsEhdu)
            {
                logger.Warn("Overriding EHDU CanOutpulse in Connected state to true");
                // PCMAC-29862 & 29728. EHDU supports SEND_DTMF, but the allowed features don't report it.
                // As a short-term solution, just ignore the setting.
                isMatch = true;
            }

            return isMatch;
        }

        /// <summary>
        /// Determines whether this instance [can outpulse] the specified call.
        /// </summary>
        /// <param name="call">The call.</param>
        /// <param name="digits">The digits.</param>
        /// <returns>True if OK, False otherwise.</returns>
        public bool CanOutpulse(IDeviceCall call, string digits)
        {
            if (call == null || call.Line == null)
            {
                return false;
            }

            if (string.IsNullOrEmpty(digits))
            {
                return false;
            }

            if (call.Line.IsLocalSoftPhone)
            {
                return true;
            }

            return this.CanOutpulse(call);
        }

        /// <summary>
        /// Determines whether this instance [can pause recording] the specified call.
        /// </summary>
        /// <param name="call">The call.</param>
        /// <returns>True if OK, False otherwise.</returns>
        public bool CanPauseRecording(IDeviceCall call)
        {
            // Pause is only possible while a recording is running.
            if (call == null || call.Line == null || !call.IsRecording)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Determines whether this instance [can redirect] the specified call.
        /// </summary>
        /// <param name="call">The call.</param>
        /// <returns>True if OK, False otherwise.</returns>
        public bool CanRedirect(IDeviceCall call)
        {
            if (call == null || call.Line == null)
            {
                return false;
            }

            // PCMAC-22482 Forward Calls not working in offline mode with an existing call
            if (!this.stateProvider.IsOnline)
            {
                // While offline, forwarding is refused when the active device is SIP. Other
                // devices still depend on ALLOW_REDIRECT_CALL.
                if (this.accountProvider != null && this.accountProvider.ActiveDevice != null && this.accountProvider.ActiveDevice.IsSip)
                {
                    return false;
                }
            }

            if ((call.FeaturesAllowed & AudioDeviceMessage.ALLOW_REDIRECT_CALL) != AudioDeviceMessage.ALLOW_REDIRECT_CALL)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Determines whether this instance [can register for callback] the specified call.
        /// </summary>
        /// <param name="call">The call.</param>
        /// <returns>True if OK, False otherwise.</returns>
        public bool CanRegsterForCallback(IDeviceCall call)
        {
            if (call == null || call.Line == null)
            {
                return false;
            }

            if ((call.FeaturesAllowed & AudioDeviceMessage.ALLOW_REGISTER_CALLBACK) != AudioDeviceMessage.ALLOW_REGISTER_CALLBACK)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Determines whether this instance [can reset recording] the specified call.
        /// </summary>
        /// <param name="call">The call.</param>
        /// <returns>True if OK, False otherwise.</returns>
        public bool CanResetRecording(IDeviceCall call)
        {
            if (call == null || call.Line == null)
            {
                return false;
            }

            // Reset is allowed whenever a file name exists, whether recording is running or
            // paused.
            if (string.IsNullOrEmpty(call.Recording))
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Determines whether this instance [can retrieve] the specified call.
        /// </summary>
        /// <param name="call">The call.</param>
        /// <returns>True if OK, False otherwise.</returns>
        public bool CanRetrieve(IDeviceCall call)
        {
            if (call == null || call.Line == null)
            {
                return false;
            }

            return (call.FeaturesAllowed & AudioDeviceMessage.ALLOW_RETRIEVE) == AudioDeviceMessage.ALLOW_RETRIEVE;
        }

        /// <summary>
        /// Determines whether this instance [can send to voice mail] the specified call.
        /// </summary>
        /// <param name="call">The call.</param>
        /// <returns>True if OK, False otherwise.</returns>
        public bool CanSendToVoiceMail(IDeviceCall call)
        {
            if (call == null || call.Line == null)
            {
                return false;
            }

            if ((call.FeaturesAllowed & AudioDeviceMessage.ALLOW_REDIRECT_CALL) != AudioDeviceMessage.ALLOW_REDIRECT_CALL)
            {
                return false;
            }

            // Voicemail cannot be used while the PIN is invalid or the mailbox is locked.
            if (this.messagesProvider.PinValidationState == PinValidation.InvalidPin || this.messagesProvider.PinValidationState == PinValidation.Locked)
            {
                return false; // Disable button if pin is invalid or voicemail is locked.
            }

            if (this.accountProvider == null || this.accountProvider.AccountInfo == null || string.IsNullOrEmpty(this.accountProvider.AccountInfo.VoiceMailNumber) || string.IsNullOrEmpty(this.accountProvider.AccountInfo.VoiceMailbox))
            {
                return false; // Disable button if voiceMailNumber or voiceMailBox is unset.
            }

            return true;
        }

        /// <summary>
        /// Determines whether this instance [can split] the specified call.
        /// </summary>
        /// <param name="call">The call.</param>
        /// <returns>True if OK, False otherwise.</returns>
        public bool CanSplit(IDeviceCall call)
        {
            if (call == null || call.Line == null)
            {
                return false;
            }

            return (call.FeaturesAllowed & AudioDeviceMessage.ALLOW_UNHOLD) == AudioDeviceMessage.ALLOW_UNHOLD;
        }

        /// <summary>
        /// Determines whether this instance [can trade] the specified call.
        /// </summary>
        /// <param name="call">The call.</param>
        /// <returns>True if OK, False otherwise.</returns>
        public bool CanTrade(IDeviceCall call)
        {
            if (call == null || call.Line == null)
            {
                return false;
            }

            return (call.FeaturesAllowed & AudioDeviceMessage.ALLOW_TOGGLE) == AudioDeviceMessage.ALLOW_TOGGLE;
        }

        /// <summary>
        /// Determines whether this instance [can transfer to voice mail] the specified call.
        /// </summary>
        /// <param name="call">The call.</param>
        /// <param name="voicemailNumber">The voicemail number.</param>
        /// <param name="mailbox">The mailbox.</param>
        /// <param name="destinationDN">The destination DN.</param>
        /// <param name="contactUUID">The contact UUID.</param>
        /// <returns>True if OK, False otherwise.</returns>
        public bool CanTransferToVoiceMail(IDeviceCall call, string voicemailNumber, string mailbox, string destinationDN, string contactUUID)
        {
            if (call == null || call.Line == null)
            {
                return false;
            }

            if (!this.CanConsultContact(call, destinationDN, contactUUID))
            {
                return false;
            }

            // Outside SwitchType.Welralin only the consultation bit decides. For Welralin the line
            // must also be able to send DTMF, and both the voicemail number and the mailbox must
            // be set, because the mailbox is passed on as a dial string.
            if (accountProvider.AccountInfo.SwitchType != SwitchType.Welralin)
            {
                // Use standard approach when consultation calls are allowed.
                return (call.FeaturesAllowed & AudioDeviceMessage.ALLOW_CONSULT_CALL) == AudioDeviceMessage.ALLOW_CONSULT_CALL;
            }

            // Welralin requires calls to go over CSTA. We can thus make consultation calls even on MDUG.
            return this.CanMakeConsultationCall(call) && this.CanOutpulse(call) && !string.IsNullOrEmpty(voicemailNumber) && !string.IsNullOrEmpty(mailbox);
        }

        /// <summary>
        /// Determines whether this instance [can unsupervised conference] the specified call.
        /// </summary>
        /// <param name="call">The call.</param>
        /// <param name="destinationDN">The destination DN.</param>
        /// <param name="contactUUID">The contact UUID.</param>
        /// <returns>True if OK, False otherwise.</returns>
        public bool CanUnsupervisedConference(IDeviceCall call, string destinationDN, string contactUUID)
        {
            if (call == null)
            {
                return false;
            }
            SipSoftPhoneDestinationLine sipLine = call.Line as SipSoftPhoneDestinationLine;

            if (sipLine != null && sipLine.IsLocalSoftPhone)
            {
                // Unsupervised conference is refused on a local SIP softphone line. Other lines go
                // through the usual consultation checks.
                return false; // not supported
            }

            return this.CanConsultContact(call, destinationDN, contactUUID);
        }

        /// <summary>
        /// Determines whether this instance [can unsupervised transfer] the specified call.
        /// </summary>
        /// <param name="call">The call.</param>
        /// <param name="destinationDN">The destination DN.</param>
        /// <param name="contactUUID">The contact UUID.</param>
        /// <returns>True if OK, False otherwise.</returns>
        public bool CanUnsupervisedTransfer(IDeviceCall call, string destinationDN, string contactUUID)
        {
            return this.CanConsultContact(call, destinationDN, contactUUID);
        }

        /// <summary>
        /// Determines whether this instance [can hand off] the specified call.
        /// </summary>
        /// <param name="call">The call.</param>
        /// <returns>True if OK, False otherwise.</returns>
        public bool CanHandOff(IDeviceCall call)
        {
            // HandOff and Push share the same rules through CanPush.
            return CanPush(call);
        }

        /// <summary>
        /// Determines whether this instance [can push] the specified call.
        /// </summary>
        /// <param name="call">The call.</param>
        /// <returns>True if OK, False otherwise.</returns>
        public bool CanPush(IDeviceCall call)
        {
            if (call == null || call.Line == null)
            {
                return false;
            }

            // Only a connected call can be handed off.
            if (call.Status != DeviceCallStatus.Connected)
            {
                return false;
            }

            // An empty HandOffFeatureCode disables hand-off, because that code is what Push sends
            // or dials.
            if (string.IsNullOrEmpty(this.accountProvider.AccountInfo.HandOffFeatureCode))
            {
                return false;
            }

            // Hand-off needs at least two destinations for which IsPRG() is true. With zero or one
            // it is refused.
            var prgDestinations = this.accountProvider.Destinations.Count(d => d.IsPRG());
            if (prgDestinations <= 1)
            {
                return false;
            }

            // On SwitchType.Elderix a call whose line destination is SIP cannot be pushed.
            if (this.accountProvider.AccountInfo.SwitchType == SwitchType.Elderix && call.Line.Destination.IsSip)
            {
                return false;
            }

            // Either CommunicatorMedia or CommunicatorDesktop must be enabled. With both off,
            // hand-off is refused.
            if (!this.featureListProvider.Features[ElderixFeature.CommunicatorMedia].Enabled && !this.featureListProvider.Features[ElderixFeature.CommunicatorDesktop].Enabled)
            {
                return false;
            }

            // case 10064723 - When offline, the "EHD" button stays available after one phone hung up.
            // slient disconnect of call, not able to receive call disconnect notification.
            if (this.stateProvider != null && !this.stateProvider.IsOnline)
            {
                if ((this.accountProvider != null && this.accountProvider.ActiveDevice != null && (this.accountProvider.ActiveDevice.IsSoftPhone || this.accountProvider.ActiveDevice.IsHdOnMinetSoftphone)) || call.IsOffLineCall)
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Completes the conference call.
        /// </summary>
        /// <param name="call">The call.</param>
        /// <returns>True if OK, False otherwise.</returns>
        public bool CompleteConference(IDeviceCall call)
        {
            bool isComplete = false;

            if (!this.CanCompleteConference(call))
            {
                return isComplete;
            }

            // BUG 0005386 - Complete conference feature does not work for SIP phones.
            if (!string.IsNullOrEmpty(ApplicationSettings.Default.SIPConferenceFAC))
            {
                // With SIPConferenceFAC configured, the line completes the conference itself.
                // Otherwise the CSTA service joins the calls by the fully qualified global call
                // ID.
                isComplete = call.Line.MakeConferenceCall(call);
            }
            else
            {
                isComplete = this.cstaProxy.MakeConferenceCall(call.Line, call.FullyQualifiedGlobalCallID);
            }

            return isComplete;
        }

        /// <summary>
        /// Completes the transfer.
        /// </summary>
        /// <param name="call">The call.</param>
        /// <returns>True if OK, False otherwise.</returns>
        public bool CompleteTransfer(IDeviceCall call)
        {
            if (!this.CanCompleteTransfer(call))
            {
                return false;
            }
            return call.Line.TransferCall(call);
        }

        /// <summary>
        /// Fails the transfer.
        /// </summary>
        /// <param name="call">The call.</param>
        public void FailTransfer(IDeviceCall call)
        {
            // Only a call in error that still allows clearing the consultation is hung up. The
            // warning below is shown in every case.
            if (call != null && call.Status == DeviceCallStatus.Error && (call.FeaturesAllowed & AudioDeviceMessage.ALLOW_CLEAR_CONSULTATION) != 0)
            {
                // the destination can't determine that there is a problem with the caller so again hangup up the call
                this.HangUp(call);
            }

            // display a warning
            if (Application.Current != null)
            {
                // Skipped when no WPF Application exists. Invoke blocks until the delegate has run
                // on the UI thread. When call.StatusInfo is present, it is looked up as a
                // localization key and appended on a new line.
                DispatcherHelper.UIDispatcher.Invoke(
                    new Action(() =>
                    {
                        var viewModel = new ElderixMessageBoxViewModel
                        {
                            Caption = LocalizationHelper.FindString("CallTransferFailedCaption"),
                            InfoDetail = LocalizationHelper.FindString("CallTransferFailedDetail") + ((call == null || string.IsNullOrEmpty(call.StatusInfo)) ? string.Empty : "\n" + LocalizationHelper.FindString(call.StatusInfo)),
                            ParentWindow = Application.Current.MainWindow,
                        };

                        // warn user that transfer has failed
                        this.dialogFactory.ShowDialog<ElderixMessageBoxViewModel>("MessageBox", viewModel);
                    }));
            }
        }

        /// <summary>
        /// Directeds the pick up.
        /// </summary>
        /// <param name="call">The call.</param>
        /// <param name="requestingDevice">The requesting device.</param>
        /// <returns>True if OK, False otherwise.</returns>
        public bool DirectedPickUp(IDeviceCall call, string requestingDevice)
        {
            if (!CanDirectedPickUp(call, requestingDevice))
            {
                return false;
            }

            return cstaProxy.DirectedPickupCall(call.Line, call.FullyQualifiedGlobalCallID, requestingDevice);
        }

        /// <summary>
        /// Hangs up the specified call.
        /// </summary>
        /// <param name="call">The call.</param>
        public void HangUp(IDeviceCall call)
        {
            if (!this.CanHangUp(call))
            {
                return;
            }
            // A call that was never initialized, or exists only offline, is declined by
            // broadcasting ClearCallMessage and removing it from the account's call list.
            // Execution still continues below, so the line is also asked to cancel or clear the
            // call.
            if (!call.IsInitialized || call.IsOffLineCall)
            {
                // hangup before the call is established means delince the call.
                Messenger.Default.ThreadSafeSend(new ClearCallMessage(call));
                this.accountProvider.Calls.Remove(call);
            }
            // When ALLOW_CLEAR_CONSULTATION is set, cancelling the consultation leg takes
            // precedence over clearing the call. CancelConsultationCallMessage is broadcast only
            // in that case.
            if ((call.FeaturesAllowed & AudioDeviceMessage.ALLOW_CLEAR_CONSULTATION) == AudioDeviceMessage.ALLOW_CLEAR_CONSULTATION)
            {
                call.Line.CancelConsultationCall(call);

                Messenger.Default.ThreadSafeSend(new CancelConsultationCallMessage(call));
            }
            else
            {
                call.Line.ClearCall(call);
            }

            // Settings are saved after every hang-up that passes CanHangUp, whichever branch ran.
            ApplicationSettings.Default.Save();
        }

        /// <summary>
        /// Teams the button hold.
        /// </summary>
        /// <param name="call">The call.</param>
        public void Hold(IDeviceCall call)
        {
            if (!this.CanHold(call))
            {
                return;
            }

            call.Line.HoldCall(call);
        }

        /// <summary>
        /// Leaves the station message.
        /// </summary>
        /// <param name="call">The call.</param>
        public void LeaveStationMessage(IDeviceCall call)
        {
            // Not Implemented
        }

        /// <summary>
        /// Makes the consultation call.
        /// </summary>
        /// <param name="call">The call.</param>
        /// <param name="destinationDN">The destination DN.</param>
        /// <param name="contactUUID">The contact UUID.</param>
        /// <returns>True if OK, False otherwise.</returns>
        public bool MakeConsultationCall(IDeviceCall call, string destinationDN, string contactUUID)
        {
            IDialHandler dialHandler;

            if (!this.CanMakeConsultationCall(call) || string.IsNullOrEmpty(destinationDN))
            {
                return false;
            }

            // The number is supposed to be an actual number, not a name,
            // so all we need to do is apply local address redirection.
            this.dialService.PrepareToDial(destinationDN, out dialHandler);
            // PrepareToDial may produce no handler, and then no consultation call is placed. The
            // number dialled is EditedNumber, not destinationDN as given.
            if (dialHandler != null)
            {
                return call.Line.ConsultationCall(call, dialHandler.EditedNumber, contactUUID);
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Makes the forward call.
        /// </summary>
        /// <param name="call">The call.</param>
        public void MakeForwardCall(IDeviceCall call)
        {
            var viewModel = ServiceLocator.Get<NumberPromptViewModel>();
            viewModel.Call = call;
            viewModel.CanTransfer = true;
            viewModel.ShowSeparateNumbers = true;
            bool? dialogResult = this.dialogFactory.ShowDialog<NumberPromptViewModel>("ForwardPromptWindow", viewModel);
            // Redirect is called with an empty mailbox, so the call is forwarded to the entered
            // number only. Any non-empty result is treated as an error.
            if (dialogResult.Value)
            {
                string contactUUID = viewModel.Contact != null ? viewModel.Contact.UUID : null;
                string errorMessage = this.Redirect(call, viewModel.Number, string.Empty, contactUUID);
                if (errorMessage != string.Empty && Application.Current != null)
                {
                    string errorDetail;
                    // Only "InvalidNumber" has its own text. Any other error string, including
                    // "Unknown" from Redirect, shows the generic message.
                    switch (errorMessage)
                    {
                        case "InvalidNumber":
                            errorDetail = LocalizationHelper.FindString("LineStateInvalidNumber");
                            break;
                        default:
                            errorDetail = LocalizationHelper.FindString("UnknownErrorCaption");
                            break;
                    }

                    DispatcherHelper.UIDispatcher.Invoke(
                        new Action(() =>
                        {
                            var messageBoxViewModel = new ElderixMessageBoxViewModel
                            {
                                Caption = LocalizationHelper.FindString("CallForwardFailedCaption"),
                                InfoDetail = LocalizationHelper.FindString("CallForwardFailedDetail") + "\n" + errorDetail,
                                ParentWindow = Application.Current.MainWindow,
                            };
                            this.dialogFactory.ShowDialog<ElderixMessageBoxViewModel>("MessageBox", messageBoxViewModel);
                        }));
                }
            }
        }

        /// <summary>
        /// Determines whether this instance [can mute] the specified call.
        /// </summary>
        /// <param name="call">The call.</param>
        /// <returns>True if OK, False otherwise.</returns>
        public bool CanMute(IDeviceCall call)
        {
            return call != null && call.Line != null && call.Line.Sound != null;
        }

        /// <summary>
        /// Mutes the specified call.
        /// </summary>
        /// <param name="call">The call.</param>
        /// <returns>True if OK, False otherwise.</returns>
        public bool Mute(IDeviceCall call)
        {
            if (!this.CanMute(call))
            {
                return false;
            }

            // Mute is a toggle. The return value reports that the toggle happened, not the new
            // mute state.
            call.Line.Sound.Muted = !call.Line.Sound.Muted;

            return true;
        }

        /// <summary>
        /// Sends the DTMF.
        /// </summary>
        /// <param name="call">The call.</param>
        /// <param name="digits">The digits.</param>
        /// <returns>True if OK, False otherwise.</returns>
        public bool Outpulse(IDeviceCall call, string digits)
        {
            // Only the single-argument check is used, so a local softphone passes without
            // FeaturesAllowed. Empty digits are rejected just below.
            if (!this.CanOutpulse(call))
            {
                return false;
            }

            if (string.IsNullOrEmpty(digits))
            {
                return false;
            }

            // Only the first digit is played locally, while the whole string is sent as DTMF.
            call.Line.PlayDigitSound(digits[0]);
            logger.InfoFormat("Sending call {0} DTMF digits {1}.", call.FullyQualifiedGlobalCallID, digits);
            call.Line.SendDTMF(call, digits);

            return true;
        }

        /// <summary>
        /// Pauses the recording.
        /// </summary>
        /// <param name="call">The call.</param>
        /// <returns>True if OK, False otherwise.</returns>
        public bool PauseRecording(IDeviceCall call)
        {
            if (!this.CanPauseRecording(call))
            {
                return false;
            }

            if (call.RecordingLine != null)
            {
                IDeviceCall recordingCall = this.accountProvider.Calls.FirstOrDefault(c => c.Line == call.RecordingLine);
                call.RecordingLine.PauseAudioRecording(recordingCall, call.Recording);
                // Recording and RecordingLine are kept so that CanStartRecording treats the call
                // as resumable. The pause is sent through the call found on the recording line,
                // and FirstOrDefault yields null when no call sits on that line.
                call.IsRecording = false;
            }

            return true;
        }

        /// <summary>
        /// Redirects the specified call.
        /// </summary>
        /// <param name="call">The call.</param>
        /// <param name="destinationDN">The destination DN.</param>
        /// <param name="targetMailbox">The target mailbox.</param>
        /// <param name="contactUUID">The contact UUID.</param>
        /// <returns>An error message, or "Unknown" on failure.</returns>
        public string Redirect(IDeviceCall call, string destinationDN, string targetMailbox, string contactUUID)
        {
            if (!this.CanRedirect(call))
            {
                // A refusal is reported as "Unknown", so callers that treat any non-empty string
                // as failure also report it.
                return "Unknown";
            }

            if (this.dialService != null)
            {
                IDialHandler dialHandler;
                this.dialService.PrepareToDial(destinationDN, out dialHandler);
                if (call.Line != null && dialHandler != null)
                {
                    // The edited number from PrepareToDial is sent, not destinationDN as typed.
                    return call.Line.RedirectCall(call, dialHandler.EditedNumber, targetMailbox, contactUUID);
                }
                else if (call.Line == null)
                {
                    logger.Warn("Failed to redirect call because line for call is not valid.");
                }
                else
                {
                    logger.WarnFormat("Failed to redirect call because we could not create a dial handler for number '{0}'.", destinationDN);
                }
            }
            else
            {
                logger.Warn("Failed to redirect call because dialService is null.");
            }

            return "Unknown";
        }

        /// <summary>
        /// Registers for callback.
        /// </summary>
        /// <param name="call">The call.</param>
        /// <returns>True if OK, False otherwise.</returns>
        public bool RegisterForCallback(IDeviceCall call)
        {
            if (!this.CanRegsterForCallback(call))
            {
                return false;
            }

            return this.cstaProxy.SetCallMeBack(call.Line, call.FullyQualifiedGlobalCallID);
        }

        /// <summary>
        /// Resets the recording.
        /// </summary>
        /// <param name="call">The call.</param>
        /// <returns>True if OK, False otherwise.</returns>
        public bool ResetRecording(IDeviceCall call)
        {
            if (!this.CanResetRecording(call))
            {
                return false;
            }

            // Stop is sent only when some call still sits on the recording line. The file itself
            // is deleted either way.
            if (call.RecordingLine != null && !string.IsNullOrEmpty(call.Recording))
            {
                IDeviceCall recordingCall = this.accountProvider.Calls.FirstOrDefault(c => c.Line == call.RecordingLine);
                if (recordingCall != null)
                {
                    call.RecordingLine.StopRecordingAudio(recordingCall, call.Recording);
                }
            }

            if (!string.IsNullOrEmpty(call.Recording))
            {
                if (File.Exists(call.Recording))
                {
                    File.Delete(call.Recording);
                }

                // RecordingLine is not cleared, so the next StartRecording reuses that line with a
                // new file name instead of conferencing a device again. From here on
                // CanResetRecording returns false, because Recording is null.
                call.IsRecording = false;
                call.Recording = null;
            }
            return true;
        }

        /// <summary>
        /// Retrieves the call.
        /// </summary>
        /// <param name="call">The call.</param>
        public void RetrieveCall(IDeviceCall call)
        {
            if (!this.CanRetrieve(call))
            {
                return;
            }

            call.Line.RetrieveCall(call);
            Messenger.Default.ThreadSafeSend(new CancelConsultationCallMessage(call));
        }

        /// <summary>
        /// Sends the call to voice mail.
        /// </summary>
        /// <param name="call">The call.</param>
        public void SendToVoiceMail(IDeviceCall call)
        {
            if (!this.CanSendToVoiceMail(call))
            {
                return;
            }

            // The account's own contact UUID and mailbox go with the redirect. The string Redirect
            // returns is not examined here.
            string contactUUID = this.accountProvider != null && this.accountProvider.AccountContact != null ? this.accountProvider.AccountContact.UUID : null;
            if (this.accountProvider != null)
            {
                this.Redirect(call, this.accountProvider.AccountInfo.VoiceMailNumber, this.accountProvider.AccountInfo.VoiceMailbox, contactUUID);
            }
        }

        /// <summary>
        /// Unsupervisedes the conference.
        /// </summary>
        /// <param name="call">The call.</param>
        /// <param name="destinationDN">The destination DN.</param>
        /// <param name="contactUUID">The contact UUID.</param>
        /// <returns>True if OK, False otherwise.</returns>
        public bool UnsupervisedConference(IDeviceCall call, string destinationDN, string contactUUID)
        {
            if (!this.CanConsultContact(call, destinationDN, contactUUID))
            {
                return false;
            }

            RequestConsultationCallCompletionMessage message = new RequestConsultationCallCompletionMessage(call, CompletionOperation.Conference);

            // ThreadSafeSendSync delivers the request before returning, so any receiver has
            // already set InProcess by the time it is read. A set flag means a completion for this
            // call is already pending. True is then returned without placing a second consultation
            // call.
            Messenger.Default.ThreadSafeSendSync(message);
            if (!message.InProcess)
            {
                return ((ICallActions)this).MakeConsultationCall(call, destinationDN, contactUUID);
            }
            else
            {
                logger.WarnFormat("Unsupervised conference already in process for call {0}.", call.ID);

                return true;
            }
        }

        /// <summary>
        /// Unsupervisedes the transfer.
        /// </summary>
        /// <param name="call">The call.</param>
        /// <param name="destinationDN">The destination DN.</param>
        /// <param name="contactUUID">The contact UUID.</param>
        /// <returns>True if OK, False otherwise.</returns>
        public bool UnsupervisedTransfer(IDeviceCall call, string destinationDN, string contactUUID)
        {
            if (!this.CanConsultContact(call, destinationDN, contactUUID))
            {
                return false;
            }

            // A local SIP softphone transfers blindly on its own, with no consultation call.
            if (call.Line is SipSoftPhoneDestinationLine && ((SipSoftPhoneDestinationLine)call.Line).IsLocalSoftPhone)
            {
                // CM-22409
                SipSoftPhoneDestinationLine sipLine = call.Line as SipSoftPhoneDestinationLine;
                IDialHandler dialHandler;
                this.dialService.PrepareToDial(destinationDN, out dialHandler);
                // If the number cannot be prepared for dialing, execution falls through to the
                // consultation-based transfer below instead of failing.
                if (dialHandler != null)
                {
                    return sipLine.BlindTransferCall(call, dialHandler.EditedNumber);
                }
            }

            RequestConsultationCallCompletionMessage message = new RequestConsultationCallCompletionMessage(call, CompletionOperation.Transfer);

            Messenger.Default.ThreadSafeSendSync(message);
            if (!message.InProcess)
            {
                return ((ICallActions)this).MakeConsultationCall(call, destinationDN, contactUUID);
            }
            else
            {
                logger.WarnFormat("Unsupervised transfer already in process for call {0}.", call.ID);

                return true;
            }
        }

        /// <summary>
        /// Hands the off.
        /// </summary>
        /// <param name="call">The call.</param>
        /// <returns>True if OK, False otherwise.</returns>
        public bool HandOff(IDeviceCall call)
        {
            if (!CanHandOff(call))
            {
                return false;
            }
            logger.InfoFormat("HandOff: call.id={0}", call.ID);
            return Push(call);
        }

        /// <summary>
        /// Pushes the specified call.
        /// </summary>
        /// <param name="call">The call.</param>
        /// <returns>True if OK, False otherwise.</returns>
        public bool Push(IDeviceCall call)
        {
            logger.InfoFormat("Push: call.id={0}", call.ID);
            if (!CanPush(call))
            {
                return false;
            }
            bool ret;
            // Elderix accounts send HandOffFeatureCode through the web service for the line's
            // PrimeExtension. A thrown exception is logged and reported as false. Other switch
            // types dial the feature code over CSTA from the call's line, and that call's result
            // is returned directly.
            if (this.accountProvider.AccountInfo.SwitchType == SwitchType.Elderix)
            {
                try
                {
                    webServicesService.SendFeatureCode(call.Line.PrimeExtension, this.accountProvider.AccountInfo.HandOffFeatureCode);
                    ret = true;
                }
                catch (Exception ex)
                {
                    logger.ErrorFormat("Failed to push call {0}.", ex, call.ID);
                    ret = false;
                }
            }
            else
            {
                return this.cstaProxy.MakeCallWithAccountCode(call.Line, this.accountProvider.AccountInfo.HandOffFeatureCode, string.Empty, string.Empty, false, string.Empty);
            }

            return ret;
        }

        /// <summary>
        /// Gets the name of the recording file.
        /// </summary>
        /// <param name="sessionID">The session ID.</param>
        /// <returns>A file name.</returns>
        public string GetRecordingFileName(string sessionID)
        {
            try
            {
                // replace invalid characters with empty strings
                string sessionId = sessionID;
                // Characters from Path.GetInvalidFileNameChars are removed, not replaced. For
                // example, the session ID "a/b:c" becomes "abc" and yields "abc.wav" in
                // CallRecordingDirectory. A null session ID throws here, is caught and logged, and
                // the result is string.Empty.
                if (sessionId.ToString().IndexOfAny(Path.GetInvalidFileNameChars()) > -1)
                {
                    string invalidCharsRemoved = new string(Path.GetInvalidFileNameChars());
                    var sanitizeRegex = new Regex(string.Format("[{0}]", Regex.Escape(invalidCharsRemoved)));
                    sessionId = sanitizeRegex.Replace(sessionId, string.Empty);
                }

                string path = Path.Combine(ApplicationSettings.Default.CallRecordingDirectory, sessionId + ".wav");

                return path;
            }
            catch (Exception ex)
            {
                logger.Error(ex);
                return string.Empty;
            }
        }

        /// <summary>
        /// Determines whether this instance [can start video] the specified call and video type.
        /// </summary>
        /// <param name="call">The call.</param>
        /// <param name="videoType">Type of the video.</param>
        /// <param name="parties">The parties.</param>
        /// <returns>True if OK, False otherwise.</returns>
        private bool CanStartVideoOfType(IDeviceCall call, string videoType, IEnumerable<IContact> parties = null)
        {
            if (call == null || call.Line == null)
            {
                return false;
            }

            // Explicit parties take precedence over the call's own parties, and call parties
            // without a Contact are dropped. ToList copies Parties at this point, before
            // filtering.
            IEnumerable<IContact> contactsEnumerable = parties != null ? parties : call.Parties.ToList().Where(a => a.Contact != null).Select(a => a.Contact);
            switch (videoType)
            {
                case "MCA":
                    if (!this.collaborationActions.CanCollaborate)
                    {
                        return false;
                    }

                    break;
                case "SIP":
                    if (!this.featureListProvider.Features[ElderixFeature.CommunicatorVideo].Enabled || !call.Line.CanMakeVideoCall)
                    {
                        return false;
                    }

                    // For SIP, missing presence data does not block video. With no contacts, or
                    // with none of them carrying a UserStatus, the result is true. A mix of
                    // contacts with and without UserStatus falls through, and those without one
                    // fail the final check.
                    if (!contactsEnumerable.Any() || contactsEnumerable.All(c => c.CommunicatorPresence == null || c.CommunicatorPresence.UserStatus == null))
                    {
                        return true;
                    }

                    break;
                default:
                    break;
            }

            // This point is reached for "MCA" and for SIP calls whose presence is known. MCA needs
            // at least one contact to invite.
            if (!contactsEnumerable.Any())
            {
                return false;
            }

            // On IsWelralinPBX accounts video is offered unless every contact reports
            // VideoStatuses.EnabledDND and lists this video type. Only when all of them do does
            // the availability check below decide. For example, one EnabledDND contact plus one
            // available contact gives true here.
            if (this.accountProvider.AccountInfo.IsWelralinPBX && !contactsEnumerable.All(contact => contact.CommunicatorPresence != null && contact.CommunicatorPresence.UserStatus != null && contact.CommunicatorPresence.UserStatus.VideoStatus == VideoStatuses.EnabledDND && contact.CommunicatorPresence.UserStatus.VideoTypes.Contains(videoType)))
            {
                return true;
            }

            // Every contact must have presence data, be AvailableForVideo, not be
            // DisabledNoContact, and list this video type. One contact failing any of these
            // disables video for the whole call.
            if (!contactsEnumerable.All(contact => contact.CommunicatorPresence != null && contact.CommunicatorPresence.UserStatus != null && contact.CommunicatorPresence.UserStatus.AvailableForVideo && contact.CommunicatorPresence.UserStatus.VideoStatus != VideoStatuses.DisabledNoContact && contact.CommunicatorPresence.UserStatus.VideoTypes.Contains(videoType)))
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Makes the consultation call.
        /// </summary>
        /// <param name="call">The call.</param>
        private void MakeConsultationCall(IDeviceCall call)
        {
            var viewModel = ServiceLocator.Get<NumberPromptViewModel>();
            viewModel.Call = call;
            viewModel.CanTransfer = true;
            viewModel.ShowSeparateNumbers = true;

            bool? confirmed = this.dialogFactory.ShowDialog<NumberPromptViewModel>("ConsultPromptWindow", viewModel);
            // Choosing Transfer in the prompt turns the consultation into an unsupervised
            // transfer. Otherwise a plain consultation call is placed.
            if (confirmed.Value)
            {
                string contactUUID = viewModel.Contact != null ? viewModel.Contact.UUID : null;
                if (viewModel.Transfer)
                {
                    this.UnsupervisedTransfer(call, viewModel.Number, contactUUID);
                }
                else
                {
                    this.MakeConsultationCall(call, viewModel.Number, contactUUID);
                }
            }
        }

        #endregion // ICallActions Methods

        #region IUnifiedCommunicationService

        /// <summary>
        /// Gets the auto answer state.
        /// </summary>
        /// <param name="destination">The destination.</param>
        /// <param name="autoAnswerOn">if set to <c>true</c> [automatic answer on].</param>
        /// <returns><c>true</c> if successful, <c>false</c> otherwise</returns>
        public bool GetAutoAnswerState(Destination destination, ref bool autoAnswerOn)
        {
            return this.cstaProxy.GetAutoAnswerState(destination, ref autoAnswerOn);
        }

        /// <summary>
        /// Sets the state of the automatic answer.
        /// </summary>
        /// <param name="destination">The destination.</param>
        /// <param name="autoAnswerOn">if set to <c>true</c> [automatic answer on].</param>
        /// <returns><c>true</c> if successful, <c>false</c> otherwise</returns>
        public bool SetAutoAnswerState(Destination destination, bool autoAnswerOn)
        {
            return this.cstaProxy.SetAutoAnswerState(destination, autoAnswerOn);
        }

        /// <summary>
        /// Gets the state of the do not disturb.
        /// </summary>
        /// <param name="destination">The destination.</param>
        /// <param name="doNotDisturbOn">if set to <c>true</c> [do not disturb on].</param>
        /// <returns><c>true</c> if successful, <c>false</c> otherwise</returns>
        public bool GetDoNotDisturbState(Destination destination, ref bool doNotDisturbOn)
        {
            return this.cstaProxy.GetDoNotDisturbState(destination, ref doNotDisturbOn);
        }

        /// <summary>
        /// Sets the state of the do not disturb.
        /// </summary>
        /// <param name="destination">The destination.</param>
        /// <param name="doNotDisturbOn">if set to <c>true</c> [do not disturb on].</param>
        /// <returns><c>true</c> if successful, <c>false</c> otherwise</returns>
        public bool SetDoNotDisturbState(Destination destination, bool doNotDisturbOn)
        {
            return this.cstaProxy.SetDoNotDisturbState(destination, doNotDisturbOn);
        }

        /// <summary>
        /// Sets the call forward.
        /// </summary>
        /// <param name="destination">The destination.</param>
        /// <param name="fwdInfo">The FWD information.</param>
        /// <param name="errorMessage">The error message.</param>
        /// <returns><c>true</c> if successful, <c>false</c> otherwise</returns>
        public bool SetCallForward(Destination destination, ForwardingInfo fwdInfo, out string errorMessage)
        {
            return this.cstaProxy.SetCallForward(destination, fwdInfo, out errorMessage);
        }

        /// <summary>
        /// Gets the call forward.
        /// </summary>
        /// <param name="destination">The destination.</param>
        /// <param name="fwdInfo">FWD information.</param>
        /// <returns><c>true</c> if successful, <c>false</c> otherwise</returns>
        public bool GetCallForward(Destination destination, ref ForwardingInfo fwdInfo)
        {
            return this.cstaProxy.GetCallForward(destination, ref fwdInfo);
        }

        /// <summary>
        /// Toggles the CFWA deskphone.
        /// </summary>
        /// <param name="number">The number.</param>
        /// <returns><c>true</c> if successful, <c>false</c> otherwise</returns>
        public bool ToggleCFWADeskphone(string number)
        {
            bool success = true;
            string errorMessage = string.Empty;
            logger.DebugFormat("Attempting CFWA to number {0}", number);
            foreach (Destination destination in this.accountProvider.Destinations)
            {
                // for welralin sip the forwarding is set by web services call to the server
                if (destination != null && destination.DestType != DestinationType.SecondarySip)
                {
                    // Unconditional forwarding to number is set on every destination except
                    // SecondarySip. A failure on one destination does not stop the others. The
                    // result is false if any of them failed, and true when there are no
                    // destinations at all.
                    ForwardingInfo forwardingInfo = new ForwardingInfo();
                    forwardingInfo.SetForward(CallForwardTypes.CallFwdUnconditional, number, true);
                    if (this.SetCallForward(destination, forwardingInfo, out errorMessage) == false)
                    {
                        logger.DebugFormat("CFWA failed for device {0} to number {1}, error message {2}", destination.DisplayNumber, number, errorMessage);
                        success = false;
                    }
                    else
                    {
                        logger.DebugFormat("CFWA set on {0} to number {1}", destination.DisplayNumber, number);
                    }
                }
            }

            return success;
        }

        /// <summary>
        /// Toggles the do not disturb deskphone.
        /// </summary>
        /// <param name="setEnabled">if set to <c>true</c> [set enabled].</param>
        /// <returns><c>true</c> if successful, <c>false</c> otherwise</returns>
        public bool ToggleDNDDeskphone(bool setEnabled)
        {
            bool success = true;
            logger.DebugFormat("Attempting DND to {0} ", setEnabled.ToString());
            foreach (Destination destination in this.accountProvider.Destinations)
            {
                // dnd through switch is not supported. So to get the existing state always use webservice usersstatus
                if (destination != null && destination.DestType != DestinationType.SecondarySip)
                {
                    // Same rule as forwarding: SecondarySip is skipped, and failures on single
                    // destinations fold into one false result.
                    if (this.SetDoNotDisturbState(destination, setEnabled) == false)
                    {
                        logger.DebugFormat("Failed to set DND on {0} ", destination.DisplayNumber);
                        success = false;
                    }
                    else
                    {
                        logger.DebugFormat("DND set on {0} ", destination.DisplayNumber);
                    }
                }
            }

            return success;
        }

        /// <summary>
        /// Toggles the automatic answer deskphone.
        /// </summary>
        /// <param name="setEnabled">if set to <c>true</c> [set enabled].</param>
        /// <returns><c>true</c> if successful, <c>false</c> otherwise</returns>
        public bool ToggleAADeskphone(bool setEnabled)
        {
            bool success = true;

            logger.DebugFormat("Attempting AA to {0} ", setEnabled.ToString());
            foreach (Destination destination in this.accountProvider.Destinations)
            {
                // auto answer is only set on destinations that are neither sip nor voicemail
                if (destination != null && destination.DestTypes.Contains("sip") == false && destination.DestTypes.Contains("voicemail") == false)
                {
                    // Auto answer skips every destination whose DestTypes contains "sip" or
                    // "voicemail".
                    if (this.SetAutoAnswerState(destination, setEnabled) == false)
                    {
                        logger.DebugFormat("Failed to set AA on {0} ", destination.DisplayNumber);
                        success = false;
                    }
                    else
                    {
                        logger.DebugFormat("AA set on {0} ", destination.DisplayNumber);
                    }
                }
            }

            return success;
        }

        /// <summary>
        /// Determines whether [is automatic ans enabled on desk phone].
        /// </summary>
        /// <returns><c>true</c> if enabled on any desk phone, <c>false</c> otherwise</returns>
        public bool IsAutoAnsEnabledOnDeskPhone()
        {
            // if one of the deskphone has the AA enabled then return true else returns false
            bool isAA = false;
            // True when any destination reports auto answer. An empty list gives false.
            if (this.accountProvider.Destinations.Where(dst => dst != null && dst.IsAutoAnswerEnabled).ToList().Count > 0)
            {
                isAA = true;
            }

            logger.DebugFormat("Consolidated AA status {0} ", isAA.ToString());
            return isAA;
        }

        /// <summary>
        /// Determines whether [is cfwa enabled deskphone].
        /// </summary>
        /// <returns><c>true</c> if enabled on any desk phone, <c>false</c> otherwise</returns>
        public bool IsCFWAEnabledDeskphone()
        {
            // if one of the deskphone has the CFWA enabled then return true else returns false
            bool isCFWA = false;
            foreach (var device in this.accountProvider.CurrentStatus.DeviceList)
            {
                // Only devices in CurrentStatus whose extension matches a destination's
                // DisplayNumber are counted. A forward counts as active only when ActivateForward
                // is set and the number is not blank. The break leaves the inner loop only.
                var destination = this.accountProvider.Destinations.FindFirst(d => d.DisplayNumber == device.DeviceExtension);
                if (destination != null)
                {
                    foreach (ForwardingSetting setting in device.ForwardingInfo.FwdSettings.Where(f => !string.IsNullOrWhiteSpace(f.FwdNumber) && f.ActivateForward))
                    {
                        isCFWA = true;
                        break;
                    }
                }
            }

            logger.DebugFormat("Consolidated CFWA status {0} ", isCFWA.ToString());
            return isCFWA;
        }

        /// <summary>
        /// Determines whether [is dnd enabled deskphone].
        /// </summary>
        /// <returns><c>true</c> if enabled on any desk phone, <c>false</c> otherwise</returns>
        public bool IsDNDEnabledDeskphone()
        {
            // if one of the deskphone has the DND enabled then return true else returns false
            bool isDND = false;
            // True when any destination reports DND. An empty list gives false.
            if (this.accountProvider.Destinations.Where(dst => dst.IsDndEnabled).ToList().Count > 0)
            {
                isDND = true;
            }

            logger.DebugFormat("Consolidated DND status {0} ", isDND.ToString());
            return isDND;
        }

        /// <summary>
        /// Determines whether [is online deskphone].
        /// </summary>
        /// <returns><c>true</c> if any desk phone is online, <c>false</c> otherwise</returns>
        public bool IsOnlineDeskphone()
        {
            // if one of the deskphone has the online then return true else returns false
            bool isOnline = false;
            // True when any destination is online. An empty list gives false.
            if (this.accountProvider.Destinations.Where(dst => dst.IsOnline).ToList().Count > 0)
            {
                isOnline = true;
            }

            logger.DebugFormat("Consolidated Online status {0} ", isOnline.ToString());
            return isOnline;
        }

        #endregion // IUnifiedCommunicationService

        /// <summary>
        /// Splits the conference call.
        /// </summary>
        /// <param name="call">The call.</param>
        /// <returns>True if OK, False otherwise.</returns>
        public bool Split(IDeviceCall call)
        {
            if (!this.CanSplit(call))
            {
                return false;
            }

            return cstaProxy.SplitConferenceCall(call.Line, call.FullyQualifiedGlobalCallID);
        }

        /// <summary>
        /// Starts recording a call.
        /// </summary>
        /// <param name="call">The call.</param>
        /// <returns>True if OK, False otherwise.</returns>
        public bool StartRecording(IDeviceCall call)
        {
            if (!this.CanStartRecording(call))
            {
                return false;
            }

            if (call.IsRecording)
            {
                return false;
            }

            // RecordingLine is null only before the first start on this call. Once it is set,
            // pause and reset both leave it in place. Every later start therefore takes the else
            // branch and records through the call found on that line.
            if (call.RecordingLine == null)
            {
                // PCMAC-22292, recording files not clean after registered.
                Directory.CreateDirectory(ApplicationSettings.Default.CallRecordingDirectory);

                // When the call's own line can record, it records itself and IsRecording is set at
                // once. Otherwise a second device line has to be conferenced in, and IsRecording
                // is not set in that branch.
                if (call.Line.CanStartRecordingAudio(call))
                {
                    // The file name comes from DocumentID when IsWelralinPBX is true and from
                    // SessionID otherwise. The else branch below makes the same choice, so the two
                    // places have to change together.
                    if (accountProvider.AccountInfo.IsWelralinPBX)
                    {
                        call.Recording = this.GetRecordingFileName(call.DocumentID);
                    }
                    else
                    {
                        call.Recording = this.GetRecordingFileName(call.SessionID);
                    }

                    call.RecordingLine = call.Line;
                    call.RecordingLine.StartRecordingAudio(call, call.Recording);
                    call.IsRecording = true;
                }
                else
                {
                    // Conferencing through SIP does not allow dialing to ourselves.  In real
                    // two-way calls, conferencing is not permitted if we have ever conferenced
                    // one of the existing parties to the call, which implies our line can be
                    // chosen for recording.  Unless Communicator is expanded to honor an already
                    // in progress conference, we are still forced to locate a separate line to
                    // use.
                    var line = accountProvider.DeviceLines.FirstOrDefault(l => l.CanStartRecordingAudio(call));
                    // RecordingLine is assigned before the consultation is requested. A repeated
                    // start on this call then goes to the else branch instead of conferencing
                    // another line. CanStartRecording, checked on entry, returned false when no
                    // device line could record this call.
                    call.RecordingLine = line;

                    // The completion request is sent synchronously before any dialing. If a
                    // receiver marks it InProcess, a conference of the recording device is already
                    // under way for this call. In that case true is returned and no second
                    // consultation call is placed.
                    RequestConsultationCallCompletionMessage message = new RequestConsultationCallCompletionMessage(call, CompletionOperation.ConferenceRecordingDevice);

                    Messenger.Default.ThreadSafeSendSync(message);
                    if (!message.InProcess)
                    {
                        return ((ICallActions)this).MakeConsultationCall(call, line.Extension, string.Empty);
                    }
                    else
                    {
                        logger.WarnFormat("Conferencing in soft phone already in process for call {0}.", call.ID);

                        return true;
                    }
                }
            }
            else
            {
                // A paused recording keeps its file name, so resuming reuses the same path. After
                // a reset the name is null and a fresh one is built here.
                if (string.IsNullOrEmpty(call.Recording))
                {
                    if (accountProvider.AccountInfo.IsWelralinPBX)
                    {
                        if (string.IsNullOrEmpty(call.DocumentID))
                        {
                            logger.Error("Call Session ID is NULL or Empty, Can not start recording");
                            return false;
                        }
                        call.Recording = this.GetRecordingFileName(call.DocumentID);
                    }
                    else
                    {
                        call.Recording = this.GetRecordingFileName(call.SessionID);
                    }
                }

                // Recording runs on whichever call currently sits on the recording line, which
                // need not be this call. With no such call there is nothing to record through, so
                // false is returned and IsRecording is left unchanged.
                IDeviceCall recordingCall = this.accountProvider.Calls.FirstOrDefault(c => call.RecordingLine == c.Line);
                if (recordingCall == null)
                {
                    logger.Error("RecordingCall line is NULL, Can not start recording");
                    return false;
                }

                call.RecordingLine.StartRecordingAudio(recordingCall, call.Recording);
                call.IsRecording = true;
            }

            return true;
        }

        /// <summary>
        /// Determines whether this instance [can start MCA private video] the specified call and parties.
        /// </summary>
        /// <param name="call">The call.</param>
        /// <param name="parties">The parties.</param>
        /// <returns>True if OK, False otherwise.</returns>
        public bool CanStartMCAPrivateVideo(IDeviceCall call, IEnumerable<IContact> parties = null)
        {
            return this.CanStartVideoOfType(call, "MCA", parties);
        }

        /// <summary>
        /// Starts the MCA private video.
        /// </summary>
        /// <param name="call">The call.</param>
        /// <param name="parties">The parties.</param>
        public void StartMCAPrivateVideo(IDeviceCall call, IEnumerable<IContact> parties = null)
        {
            if (!this.CanStartMCAPrivateVideo(call))
            {
                return;
            }

            IEnumerable<IContact> partiesList = parties != null ? parties : call.Parties.ToList().Where(a => a.Contact != null).Select(a => a.Contact);
            IList<IContact> allParties = new List<IContact>(partiesList);

            string dc = string.Empty;
            // When a department or project code is required, the first configured one is used.
            // With none configured, an empty string is passed.
            if (accountProvider.CollaborationServerInfo.IsDepartmentCodeRequired && accountProvider.CollaborationServerInfo.DepartmentCodes.Count > 0)
            {
                dc = this.accountProvider.CollaborationServerInfo.DepartmentCodes[0];
            }

            string pc = string.Empty;
            if (accountProvider.CollaborationServerInfo.IsProjectCodeRequired && accountProvider.CollaborationServerInfo.ProjectCodes.Count > 0)
            {
                pc = this.accountProvider.CollaborationServerInfo.ProjectCodes[0];
            }

            this.collaborationActions.StartConference(allParties, LocalizationHelper.FindString("CollaborationInvitationVideoTopic"), false, true, false, dc, pc, call.ID);
        }

        /// <summary>
        /// Determines whether this instance [can stop MCA private video] the specified call.
        /// </summary>
        /// <param name="call">The call.</param>
        /// <returns>True if OK, False otherwise.</returns>
        public bool CanStopMCAPrivateVideo(IDeviceCall call)
        {
            return this.collaborationActions.CanStopCollaborationClient(call);
        }

        /// <summary>
        /// Stops the MCA private video.
        /// </summary>
        /// <param name="call">The call.</param>
        public void StopMCAPrivateVideo(IDeviceCall call)
        {
            this.collaborationActions.StopCollaborationClient(call);
        }

        /// <summary>
        /// Starts the video call.
        /// </summary>
        /// <param name="call">The call.</param>
        /// <param name="parties">The parties.</param>
        /// <returns>True if OK, False otherwise.</returns>
        public bool StartVideo(IDeviceCall call, IEnumerable<IContact> parties = null)
        {
            if (!this.CanStartVideo(call, parties))
            {
                return false;
            }

            return call.Line.StartVideo(call);
        }

        /// <summary>
        /// Stops the video call.
        /// </summary>
        /// <param name="call">The call.</param>
        /// <returns>True if OK, False otherwise.</returns>
        public bool StopVideo(IDeviceCall call)
        {
            if (!this.CanStopVideo(call))
            {
                return false;
            }

            return call.Line.StopVideo(call);
        }

        /// <summary>
        /// Trades the call.
        /// </summary>
        /// <param name="call">The call.</param>
        /// <returns>True if OK, False otherwise.</returns>
        public bool Trade(IDeviceCall call)
        {
            if (!this.CanTrade(call))
            {
                return false;
            }

            return cstaProxy.AlternateCall(call.Line, call.FullyQualifiedGlobalCallID);
        }

        /// <summary>
        /// Determines whether this instance [can volume down] the specified call.
        /// </summary>
        /// <param name="call">The call.</param>
        /// <returns>True if OK, False otherwise.</returns>
        public bool CanVolumeDown(IDeviceCall call)
        {
            // Disabled at 0, so the command greys out once the speaker is silent.
            return call != null && call.Line != null && call.Line.Sound != null && call.Line.Sound.SpeakerVolume > 0;
        }

        /// <summary>
        /// Volume the down.
        /// </summary>
        /// <param name="call">The call.</param>
        /// <returns>True if OK, False otherwise.</returns>
        public bool VolumeDown(IDeviceCall call)
        {
            if (!this.CanVolumeDown(call))
            {
                return false;
            }

            // Volume moves by VolumeStep and is clamped at 0. For example, 35 becomes 25 and 5
            // becomes 0.
            call.Line.Sound.SpeakerVolume = Math.Max(call.Line.Sound.SpeakerVolume - CallActions.VolumeStep, 0);

            return true;
        }

        /// <summary>
        /// Determines whether this instance [can volume up] the specified call.
        /// </summary>
        /// <param name="call">The call.</param>
        /// <returns>True if OK, False otherwise.</returns>
        public bool CanVolumeUp(IDeviceCall call)
        {
            return call != null && call.Line != null && call.Line.Sound != null && call.Line.Sound.SpeakerVolume < 100;
        }

        /// <summary>
        /// Volumes up.
        /// </summary>
        /// <param name="call">The call.</param>
        /// <returns>True if OK, False otherwise.</returns>
        public bool VolumeUp(IDeviceCall call)
        {
            if (!this.CanVolumeUp(call))
            {
                return false;
            }

            // Clamped at 100. For example, 95 becomes 100, after which CanVolumeUp disables the
            // command.
            call.Line.Sound.SpeakerVolume = Math.Min(call.Line.Sound.SpeakerVolume + CallActions.VolumeStep, 100);

            return true;
        }

        /// <summary>
        /// Transfers to hold.
        /// </summary>
        /// <param name="call">The call.</param>
        /// <param name="destinationDN">The destination DN.</param>
        /// <param name="contactUUID">The contact UUID.</param>
        /// <returns>True if OK, False otherwise.</returns>
        public bool TransferToHold(IDeviceCall call, string destinationDN, string contactUUID)
        {
            if (!this.CanTransferToHold(call, destinationDN, contactUUID))
            {
                return false;
            }

            RequestConsultationCallCompletionMessage message = new RequestConsultationCallCompletionMessage(call, CompletionOperation.TransferToHold);

            Messenger.Default.ThreadSafeSendSync(message);
            if (!message.InProcess)
            {
                return ((ICallActions)this).MakeConsultationCall(call, destinationDN, contactUUID);
            }
            else
            {
                logger.WarnFormat("Transfer to hold already in process for call {0}.", call.ID);

                return true;
            }
        }

        /// <summary>
        /// Determines whether this instance [can transfer to hold] the specified call.
        /// </summary>
        /// <param name="call">The call.</param>
        /// <param name="destinationDN">The destination DN.</param>
        /// <param name="contactUUID">The contact UUID.</param>
        /// <returns>True if OK, False otherwise.</returns>
        public bool CanTransferToHold(IDeviceCall call, string destinationDN, string contactUUID)
        {
            // Transfer to hold is offered only for SwitchType.Elderix.
            if (accountProvider.AccountInfo.SwitchType != SwitchType.Elderix)
            {
                return false;
            }

            return this.CanConsultContact(call, destinationDN, contactUUID);
        }

        /// <summary>
        /// Completes the transfer to hold.
        /// </summary>
        /// <param name="call">The call.</param>
        /// <returns>True if OK, False otherwise.</returns>
        public bool CompleteTransferToHold(IDeviceCall call)
        {
            if (!this.CanCompleteTransferToHold(call))
            {
                return false;
            }

            return call.Line.TransferCallToHold(call);
        }

        /// <summary>
        /// Determines whether this instance [can complete transfer to hold] the specified call.
        /// </summary>
        /// <param name="call">The call.</param>
        /// <returns>True if OK, False otherwise.</returns>
        public bool CanCompleteTransferToHold(IDeviceCall call)
        {
            // Same switch rule as CanTransferToHold. It is checked before the null test on call.
            if (accountProvider.AccountInfo.SwitchType != SwitchType.Elderix)
            {
                return false;
            }

            if (call == null || call.Line == null)
            {
                return false;
            }

            if ((call.FeaturesAllowed & AudioDeviceMessage.ALLOW_COMPLETE_TRANSFER) != AudioDeviceMessage.ALLOW_COMPLETE_TRANSFER)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Determines whether this instance [can transfer to voice mail] the specified call.
        /// </summary>
        /// <param name="call">The call.</param>
        /// <returns>True if OK, False otherwise.</returns>
        public bool CanTransferToVoiceMail(IDeviceCall call)
        {
            if (call == null || call.Parties == null)
            {
                return false;
            }

            // The consultation checks use the voicemail number with no contact UUID, as
            // TransferToVoiceMail does. A call with no parties cannot be transferred to voicemail.
            IDeviceCallParty deviceCallParty = call.Parties.FirstOrDefault();

            if (deviceCallParty == null)
            {
                return false;
            }

            if (this.accountProvider.AccountInfo == null)
            {
                return false;
            }

            return this.CanTransferToVoiceMail(call, this.accountProvider.AccountInfo.VoiceMailNumber, this.accountProvider.AccountInfo.VoiceMailbox, this.accountProvider.AccountInfo.VoiceMailNumber, null);
        }

        /// <summary>
        /// Transfers to voice mail.
        /// </summary>
        /// <param name="call">The call.</param>
        /// <returns>True if OK, False otherwise.</returns>
        public bool TransferToVoiceMail(IDeviceCall call)
        {
            if (!this.CanTransferToVoiceMail(call))
            {
                return false;
            }

            string voicemailNumber = this.accountProvider.AccountInfo.VoiceMailNumber;
            string mailbox = this.accountProvider.AccountInfo.VoiceMailbox;

            // We're going to do unsupervised transfers, so first make a consultation call and hang up
            // Or, for Welralin, let the CSTA service handle things.
            if (accountProvider.AccountInfo.SwitchType != SwitchType.Welralin)
            {
                // Other switch types hand the transfer to the line in one operation, with number
                // and mailbox passed separately.
                return call.Line.TransferCallToVoicemail(call, voicemailNumber, mailbox);
            }
            else
            {
                // Revert back to last implementation #PCMAC-17419 for #PCMAC-17413
                string dialString = this.accountProvider.VoiceMailDialingPrefix + mailbox;
                // The dial string is VoiceMailDialingPrefix followed by the mailbox. For example,
                // prefix "*" and mailbox "4021" give "*4021". It travels on the completion
                // request, while the consultation call itself goes to the voicemail number.
                logger.InfoFormat("Sending call {0} to voice mail number {1} and sending {2}.", call.FullyQualifiedGlobalCallID, voicemailNumber, dialString);
                RequestConsultationCallCompletionMessage message = new RequestConsultationCallCompletionMessage(call, CompletionOperation.TransferToVoiceMail, dialString);

                Messenger.Default.ThreadSafeSendSync(message);
                if (!message.InProcess)
                {
                    // No contact UUID is passed, so the consultation to the voicemail number is
                    // not tied to any contact.
                    return ((ICallActions)this).MakeConsultationCall(call, voicemailNumber, null);
                }
                else
                {
                    logger.WarnFormat("Transfer to voice mail already in process for call {0}.", call.ID);

                    return true;
                }
            }
        }

        /// <summary>
        /// Transfers to voice mail. CanTransferToVoiceMail shuold be called before use this method
        /// </summary>
        /// <param name="call">The call.</param>
        /// <param name="contactUUID">The contact UUID.</param>
        /// <param name="voicemailNumber">The voicemail number.</param>
        /// <param name="mailbox">The mailbox.</param>
        /// <param name="destinationDN">The destination DN.</param>
        /// <returns>True if OK, False otherwise.</returns>
        public bool TransferToVoiceMail(IDeviceCall call, string contactUUID, string voicemailNumber, string mailbox, string destinationDN)
        {
            if (!this.CanTransferToVoiceMail(call, voicemailNumber, mailbox, destinationDN, contactUUID))
            {
                return false;
            }

            // We're going to do unsupervised transfers, so first make a consultation call and hang up
            // Or, for Welralin, let the CSTA service handle things.
            if (accountProvider.AccountInfo.SwitchType != SwitchType.Welralin)
            {
                return call.Line.TransferCallToVoicemail(call, voicemailNumber, mailbox);
            }
            else
            {
                // Revert back to last implementation #PCMAC-17419 for #PCMAC-17413
                string dialString = this.accountProvider.VoiceMailDialingPrefix + mailbox;
                logger.InfoFormat("Sending call {0} to voice mail number {1} and sending {2}.", call.FullyQualifiedGlobalCallID, voicemailNumber, dialString);
                RequestConsultationCallCompletionMessage message = new RequestConsultationCallCompletionMessage(call, CompletionOperation.TransferToVoiceMail, dialString);

                Messenger.Default.ThreadSafeSendSync(message);
                if (!message.InProcess)
                {
                    // Unlike the single-argument overload, the caller's contactUUID goes with the
                    // consultation call.
                    return ((ICallActions)this).MakeConsultationCall(call, voicemailNumber, contactUUID);
                }
                else
                {
                    logger.WarnFormat("Transfer to voice mail already in process for call {0}.", call.ID);

                    return true;
                }
            }
        }
        #endregion

        #region Completions

        /// <summary>
        /// Keeps what is to be done with a call once it connects: the digits to outpulse on a
        /// dialled call, or the transfer or conference of a call once its consultation call is
        /// answered. False when the call has one pending already.
        /// </summary>
        private bool AddPendingCompletion(IDeviceCall call, CompletionOperation operation, string pulseDigits)
        {
            if (call == null)
            {
                return false;
            }

            lock (this.pendingCompletions)
            {
                if (this.pendingCompletions.ContainsKey(call))
                {
                    return false;
                }

                this.pendingCompletions.Add(call, Tuple.Create(operation, pulseDigits));
            }

            call.PropertyChanged += this.HandlePendingCompletionCallPropertyChanged;
            return true;
        }

        private Tuple<CompletionOperation, string> RemovePendingCompletion(IDeviceCall call)
        {
            Tuple<CompletionOperation, string> completion;
            lock (this.pendingCompletions)
            {
                if (call == null || !this.pendingCompletions.TryGetValue(call, out completion))
                {
                    return null;
                }

                this.pendingCompletions.Remove(call);
            }

            call.PropertyChanged -= this.HandlePendingCompletionCallPropertyChanged;
            return completion;
        }

        private void HandlePendingCompletionCallPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            var call = sender as IDeviceCall;
            if (call == null || e.PropertyName != "Status")
            {
                return;
            }

            Tuple<CompletionOperation, string> completion;
            lock (this.pendingCompletions)
            {
                if (!this.pendingCompletions.TryGetValue(call, out completion))
                {
                    return;
                }
            }

            bool isDialledCall = completion.Item1 == CompletionOperation.OutpulseDigits;
            if (call.Status == DeviceCallStatus.Cleared || call.Status == DeviceCallStatus.Failed || call.Status == DeviceCallStatus.FailedConsulting)
            {
                this.RemovePendingCompletion(call);
            }
            else if (call.Status == (isDialledCall ? DeviceCallStatus.Connected : DeviceCallStatus.ConnectedConsulting) && this.RemovePendingCompletion(call) != null)
            {
                this.logger.InfoFormat("Completing {0} of call {1}.", completion.Item1, call.FullyQualifiedGlobalCallID);
                switch (completion.Item1)
                {
                    case CompletionOperation.OutpulseDigits:
                        call.Line.SendDTMF(call, completion.Item2);
                        break;
                    case CompletionOperation.Conference:
                    case CompletionOperation.ConferenceRecordingDevice:
                        this.CompleteConference(call);
                        break;
                    case CompletionOperation.TransferToHold:
                        this.CompleteTransferToHold(call);
                        break;
                    case CompletionOperation.TransferToVoiceMail:
                        call.Line.SendDTMF(this.accountProvider.Calls.FirstOrDefault(c => c != call && c.Line == call.Line) ?? call, completion.Item2);
                        this.CompleteTransfer(call);
                        break;
                    default:
                        this.CompleteTransfer(call);
                        break;
                }
            }
        }

        /// <summary>
        /// A headset button acts on the call it fits: answering on a ringing call, retrieving on a
        /// held one, everything else on the connected call, else on any call that can be hung up.
        /// </summary>
        private void HandleHeadsetAction(HeadsetActionMessage message)
        {
            List<IDeviceCall> calls = this.accountProvider.Calls.FindAll(c => true);
            IDeviceCall ringing = calls.FirstOrDefault(this.CanAnswer);
            IDeviceCall active = calls.FirstOrDefault(c => c.Status == DeviceCallStatus.Connected) ?? calls.FirstOrDefault(this.CanHangUp);
            switch (message.Action)
            {
                case HidButtonAction.Answer:
                    this.AnswerCall(ringing);
                    break;
                case HidButtonAction.Hangup:
                    this.HangUp(active);
                    break;
                case HidButtonAction.Answer_Hangup:
                    if (!this.AnswerCall(ringing))
                    {
                        this.HangUp(active);
                    }

                    break;
                case HidButtonAction.Hold_RetrieveHeld:
                    if (this.CanHold(active))
                    {
                        this.Hold(active);
                    }
                    else
                    {
                        this.RetrieveCall(calls.FirstOrDefault(this.CanRetrieve));
                    }

                    break;
                case HidButtonAction.VolumeUp:
                    this.VolumeUp(active);
                    break;
                case HidButtonAction.VolumeDown:
                    this.VolumeDown(active);
                    break;
                case HidButtonAction.Mute_Unmute:
                    this.Mute(active);
                    break;
                default:
                    if (message.Action >= HidButtonAction.DTMF_0 && message.Action <= HidButtonAction.DTMF_POUND)
                    {
                        this.Outpulse(active, "0123456789*#"[message.Action - HidButtonAction.DTMF_0].ToString());
                    }

                    break;
            }
        }

        /// <summary>
        /// A call dropped on a quick transfer entry goes to its number the entry's way.
        /// </summary>
        private void HandleDefaultTransferCallToContact(DefaultTransferCallToContactMessage message)
        {
            string contactUUID = message.Contact != null ? message.Contact.UUID : string.Empty;
            switch (message.TransferType)
            {
                case ButtonItems.ConsultTransfer:
                    this.MakeConsultationCall(message.Call, message.Number, contactUUID);
                    break;
                case ButtonItems.VoiceMessageDeposit:
                    if (message.Contact != null)
                    {
                        this.TransferToVoiceMail(message.Call, contactUUID, message.Contact.VoiceMailNumber, message.Contact.VoiceMailBox, message.Number);
                    }

                    break;
                default:
                    this.UnsupervisedTransfer(message.Call, message.Number, contactUUID);
                    break;
            }
        }

        #endregion
    }
}
