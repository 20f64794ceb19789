/*
 * Describes a telephone line that holds and controls device calls. Answer, hold, retrieve,
 * transfer, conference and clear each take an IDeviceCall, and AddDeviceCall and RemoveDeviceCall
 * manage the calls the line tracks. Other members cover microphone, speaker and camera mute, audio
 * recording, DTMF and video, and read-only properties expose extension, service state and allowed
 * features.
 */
using System;
using System.ComponentModel;

namespace Elderix.Communicator.Models
{
    public interface IDestinationLine : INotifyPropertyChanged, IDisposable
    {
        string DisplayExtension { get; }

        Destination Destination { get; }

        string Extension { get; }

        bool IsAllowedToDisableCallWindow { get; }

        bool IsIdle { get; }

        bool IsInService { get; }

        /// <summary>
        /// One of the few settable members, along with State and HotDeskedDestination.
        /// </summary>
        bool IsThirdPartyLine { get; set; }

        string MonitorHandle { get; }

        string PrimeExtension { get; }

        DestinationLineState State { get; set; }

        string SwitchIP { get; }

        bool CanMakeVideoCall { get; }
        ISound Sound { get; }
        /// <summary>
        /// A flags value, so test single bits rather than compare whole values; for example
        /// StartVideo is 0x04000000.
        /// </summary>
        DeviceCallFeatures AllowedServerFeatures { get; }
        bool IsSoftPhone { get; }
        bool IsLocalSoftPhone { get; }
        /// <summary>
        /// Holds another IDestinationLine, so one line can refer to a second line through this
        /// property.
        /// </summary>
        IDestinationLine HotDeskedDestination { get; set; }

        bool MakeConferenceCall(IDeviceCall call);

        void AddDeviceCall(IDeviceCall call);
        bool AnswerCall (IDeviceCall deviceCall);

        bool ClearCall(IDeviceCall deviceCall);

        bool ConsultationCall(IDeviceCall call, string destinationDN, string contactUUID);

        bool CancelConsultationCall(IDeviceCall call);

        bool HoldCall(IDeviceCall deviceCall);

        /// <summary>
        /// errorCallback is optional and defaults to null, so callers may leave it out.
        /// </summary>
        bool MakeCall(string destination, string accountCode, string subject, bool isHighPriority, string contactUUID, Action<string> errorCallback = null);

        bool MakeVideoCall(string destination, string subject, bool isHighPriority, string conferenceInfo, string contactUUID);

        bool MuteMicrophone(IDeviceCall call, bool mute);

        bool MicrophoneMuted(IDeviceCall call);

        bool MuteSpeaker(IDeviceCall call, bool mute);

        bool SpeakerMuted(IDeviceCall call);
        bool MuteCamera(IDeviceCall call, bool mute);
        bool CameraMuted(IDeviceCall call);

        void PauseAudioRecording(IDeviceCall call, string fileName);

        void PlayDigitSound(char digit);

        /// <summary>
        /// Unlike the other call-control methods, this returns a string instead of a bool.
        /// </summary>
        string RedirectCall(IDeviceCall call, string destinationDN, string targetMailbox, string contactUUID);

        void RemoveDeviceCall(IDeviceCall call);

        bool RetrieveCall(IDeviceCall deviceCall);

        bool CanStartRecordingAudio(IDeviceCall call);

        void StartRecordingAudio(IDeviceCall call, string fileName);

        /// <summary>
        /// Returns the recorded length as a TimeSpan, the same type as IDeviceCall.RecordingLength.
        /// </summary>
        TimeSpan StopRecordingAudio(IDeviceCall call, string fileName);

        bool StartVideo(IDeviceCall deviceCall);
        bool StopVideo(IDeviceCall deviceCall);

        void SendDTMF(IDeviceCall deviceCall, string digits);

        bool TransferCall(IDeviceCall call);

        bool TransferCallToHold(IDeviceCall call);

        bool TransferCallToVoicemail(IDeviceCall call, string voicemailNumber, string mailbox);
        bool ExecuteFeatureAccessCode(string featureAccessCode);
        void CheckNetworkInterface();
      }
}
