/*
 * Declares the call-control contract a view layer uses to act on phone calls: get-only ICommand
 * properties for command binding, plus direct methods that take an IDeviceCall. Most actions come
 * as a pair, a Can* predicate and the operation itself, so a caller can test whether an action is
 * available before running it; the interface does not enforce that order. Auto answer, do not
 * disturb and forwarding settings are read and written per Destination, while the deskphone
 * members further down take neither a call nor a destination.
 */
using System.Collections.Generic;
using System.ServiceModel;
using Elderix.Communicator.Models;
using Microsoft.SqlServer.Server;
using System.Windows.Input;
using GalaSoft.MvvmLight.Command;
using System.Windows.Controls;
using Common.Logging;
using Elderix.Phone.Programming;
using Elderix.Communicator.Views;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Elderix.Communicator.ExtensionContracts;

namespace Elderix.Communicator.Views
{
    /// <summary>
    /// Every implementing class must supply all of these members, so adding one here breaks each
    /// implementer until it provides that member too.
    /// </summary>
    public interface ICallActions
    {
        /// <summary>
        /// The command properties have no setter, so consumers can read them through this interface
        /// but cannot replace them.
        /// </summary>
        ICommand AnswerCommand { get; }
        ICommand CompleteConferenceCommand { get; }
        ICommand CompleteTransferCommand { get; }
        ICommand DirectedPickUpCommand { get; }
        ICommand HangUpCommand { get; }
        ICommand HoldCommand { get; }
        ICommand LeaveStationMessageCommand { get; }
        ICommand MakeConsultationCallCommand { get; }
        ICommand MuteToggleCommand { get; }
        ICommand NoOpCommand { get; }
        ICommand OutpulseCommand { get; }
        ICommand PauseRecordingCommand { get; }
        ICommand RedirectCommand { get; }
        ICommand RegisterForCallbackCommand { get; }
        ICommand ResetRecordingCommand { get; }
        ICommand RetrieveCommand { get; }
        ICommand SendToVoiceMailCommand { get; }
        ICommand SplitCommand { get; }
        ICommand StartRecordingCommand { get; }
        ICommand StartMCAPrivateVideoCommand { get; }
        ICommand StartVideoCommand { get; }
        ICommand StopVideoCommand { get; }
        ICommand TradeCommand { get; }
        ICommand TransferToVoiceMailCommand { get; }
        ICommand VolumeDownCommand { get; }
        ICommand VolumeUpCommand { get; }
        ICommand HandOffCommand { get; }

        /// <summary>
        /// Answering is available both as AnswerCommand and as this method, so code without a
        /// command binding can act on a specific call directly.
        /// </summary>
        bool AnswerCall(IDeviceCall call);
        bool CanAnswer(IDeviceCall call);
        bool CanCompleteConference(IDeviceCall call);
        bool CanCompleteTransfer(IDeviceCall call);
        bool CanConsultContact(IDeviceCall call, string destinationDN, string contactUUID);
        bool CanDirectedPickUp(IDeviceCall call, string requestingDevice);
        bool CanHangUp(IDeviceCall call);
        bool CanHold(IDeviceCall call);
        bool CanLeaveStationMessage(IDeviceCall call);
        bool CanMakeConsultationCall(IDeviceCall call);
        /// <summary>
        /// The second overload adds a single digit to the check, while Outpulse itself takes a
        /// whole digits string.
        /// </summary>
        bool CanOutpulse(IDeviceCall call);
        bool CanOutpulse(IDeviceCall call, string digit);
        bool CanPauseRecording(IDeviceCall call);
        bool CanRedirect(IDeviceCall call);
        bool CanRegsterForCallback(IDeviceCall call);
        bool CanResetRecording(IDeviceCall call);
        bool CanRetrieve(IDeviceCall call);
        bool CanSendToVoiceMail(IDeviceCall call);
        bool CanSplit(IDeviceCall call);
        bool CanStartRecording(IDeviceCall call);
        /// <summary>
        /// The null default for parties is bound at the call site from this declaration, so callers
        /// going through the interface get null even if an implementing method declares a different
        /// default.
        /// </summary>
        bool CanStartVideo(IDeviceCall call, IEnumerable<IContact> parties = null);
        bool CanStopVideo(IDeviceCall call);
        bool CanTrade(IDeviceCall call);
        bool CanTransferToVoiceMail(IDeviceCall call, string voicemailNumber, string mailbox, string destinationDN, string contactUUID);
        bool CanUnsupervisedConference(IDeviceCall call, string destinationDN, string contactUUID);
        bool CanUnsupervisedTransfer(IDeviceCall call, string destinationDN, string contactUUID);

        /// <summary>
        /// HandOff has a matching command property, but Push has only its predicate and method,
        /// with no command.
        /// </summary>
        bool CanHandOff(IDeviceCall call);
        bool CanPush(IDeviceCall call);

        bool CompleteConference(IDeviceCall call);
        bool CompleteTransfer(IDeviceCall call);
        void FailTransfer(IDeviceCall call);
        bool DirectedPickUp(IDeviceCall call, string requestingDevice);
        void HangUp(IDeviceCall call);
        void Hold(IDeviceCall call);
        void LeaveStationMessage(IDeviceCall call);
        bool MakeConsultationCall(IDeviceCall call, string destinationDN, string contactUUID);
        void MakeForwardCall(IDeviceCall call);
        bool Outpulse(IDeviceCall call, string digits);
        bool PauseRecording(IDeviceCall call);
        string Redirect(IDeviceCall call, string destinationDN, string targetMailbox, string contactUUID);
        bool RegisterForCallback(IDeviceCall call);
        bool ResetRecording(IDeviceCall call);
        void RetrieveCall(IDeviceCall call);
        void SendToVoiceMail(IDeviceCall call);
        /// <summary>
        /// The state comes back through the ref argument, separate from the bool result; because it
        /// is ref, the caller must assign the variable before the call, and it keeps that value if
        /// the implementation never writes it.
        /// </summary>
        bool GetAutoAnswerState(Destination destination, ref bool autoAnswerOn);
        bool SetAutoAnswerState(Destination destination, bool autoAnswerOn);
        bool GetDoNotDisturbState(Destination destination, ref bool doNotDisturbOn);
        bool SetDoNotDisturbState(Destination destination, bool doNotDisturbOn);
        /// <summary>
        /// Because errorMessage is an out parameter, every implementation must assign it on each
        /// normal return, success included.
        /// </summary>
        bool SetCallForward(Destination destination, UserStatus.ForwardingInfo fwdInfo, out string errorMessage);
        /// <summary>
        /// As with the other Get*State members, the caller passes an initialized fwdInfo and reads
        /// the result back through the same ref argument.
        /// </summary>
        bool GetCallForward(Destination destination, ref UserStatus.ForwardingInfo fwdInfo);
        bool Split(IDeviceCall call);
        bool StartRecording(IDeviceCall call);
        bool CanStartMCAPrivateVideo(IDeviceCall call, IEnumerable<IContact> parties = null);
        /// <summary>
        /// Unlike StartVideo, this returns void, so callers get no success result from starting
        /// private video.
        /// </summary>
        void StartMCAPrivateVideo(IDeviceCall call, IEnumerable<IContact> parties = null);
        bool CanStopMCAPrivateVideo(IDeviceCall call);
        void StopMCAPrivateVideo(IDeviceCall call);
        bool StartVideo(IDeviceCall call, IEnumerable<IContact> parties = null);
        bool StopVideo(IDeviceCall call);
        bool Trade(IDeviceCall call);
        bool TransferToHold(IDeviceCall call, string destinationDN, string contactUUID);
        bool CanTransferToHold(IDeviceCall call, string destinationDN, string contactUUID);
        bool CompleteTransferToHold(IDeviceCall call);
        bool CanCompleteTransferToHold(IDeviceCall call);
        bool CanTransferToVoiceMail(IDeviceCall call);
        bool TransferToVoiceMail(IDeviceCall call);
        /// <summary>
        /// In this overload contactUUID comes first, whereas in CanTransferToVoiceMail it comes
        /// last; all four are strings, so a swapped argument still compiles, and named arguments
        /// guard against mix-ups.
        /// </summary>
        bool TransferToVoiceMail(IDeviceCall call, string contactUUID, string voicemailNumber, string mailbox, string destinationDN);
        bool UnsupervisedConference(IDeviceCall call, string destinationDN, string contactUUID);
        bool UnsupervisedTransfer(IDeviceCall call, string destinationDN, string contactUUID);

        bool HandOff(IDeviceCall call);
        bool Push(IDeviceCall call);
        /// <summary>
        /// These deskphone members take no IDeviceCall or Destination, unlike the per-Destination
        /// state members above, so they work apart from any particular call.
        /// </summary>
        bool ToggleCFWADeskphone(string number);
        bool ToggleDNDDeskphone(bool setEnabled);
        bool ToggleAADeskphone(bool setEnabled);
        bool IsAutoAnsEnabledOnDeskPhone();
        bool IsCFWAEnabledDeskphone();
        bool IsDNDEnabledDeskphone();
        bool IsOnlineDeskphone();
        /// <summary>
        /// Takes a session ID string rather than an IDeviceCall, unlike the recording actions
        /// above.
        /// </summary>
        string GetRecordingFileName(string sessionID);
    }
}
