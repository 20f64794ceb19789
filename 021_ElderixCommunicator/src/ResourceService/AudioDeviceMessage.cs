/*
 * Names, as compile-time constants, the DeviceCallFeatures value that each call action is checked
 * against; some actions share a value. Because these are const, their values are copied into every
 * assembly that reads them, so a change here reaches only recompiled callers.
 */
namespace Elderix.Communicator.ResourceService
{
    using Elderix.Communicator.Models;

    /// <summary>
    /// The call features a call's FeaturesAllowed must hold for each call action.
    /// </summary>
    public static class AudioDeviceMessage
    {
        public const DeviceCallFeatures ALLOW_ANSWER = DeviceCallFeatures.AnswerCall;
        public const DeviceCallFeatures ALLOW_CLEAR_CALL = DeviceCallFeatures.ClearCall;
        public const DeviceCallFeatures ALLOW_CLEAR_CONSULTATION = DeviceCallFeatures.CancelConsultationCall;
        /// <summary>
        /// Completing a consultation call as a conference checks ConferenceCall; completing a
        /// transfer has its own constant below.
        /// </summary>
        public const DeviceCallFeatures ALLOW_COMPLETE = DeviceCallFeatures.ConferenceCall;
        public const DeviceCallFeatures ALLOW_COMPLETE_TRANSFER = DeviceCallFeatures.TransferCall;
        public const DeviceCallFeatures ALLOW_CONSULT_CALL = DeviceCallFeatures.ConsultationCall;
        public const DeviceCallFeatures ALLOW_HOLD = DeviceCallFeatures.HoldCall;
        /// <summary>
        /// Retrieving and unholding both check RetrieveCall, so that one feature allows both
        /// actions.
        /// </summary>
        public const DeviceCallFeatures ALLOW_RETRIEVE = DeviceCallFeatures.RetrieveCall;
        public const DeviceCallFeatures ALLOW_UNHOLD = DeviceCallFeatures.RetrieveCall;
        public const DeviceCallFeatures ALLOW_TOGGLE = DeviceCallFeatures.AlternateCall;
        public const DeviceCallFeatures ALLOW_REDIRECT_CALL = DeviceCallFeatures.RedirectCall;
        public const DeviceCallFeatures ALLOW_REGISTER_CALLBACK = DeviceCallFeatures.SetCallMeBack;
        public const DeviceCallFeatures ALLOW_SEND_DTMF = DeviceCallFeatures.OutpulseDigits;
        /// <summary>
        /// Renegotiating an incoming call checks StartVideo, and going to no media checks
        /// StopVideo.
        /// </summary>
        public const DeviceCallFeatures ALLOW_RENEGOTIATE_INCOMING = DeviceCallFeatures.StartVideo;
        public const DeviceCallFeatures ALLOW_NO_MEDIA = DeviceCallFeatures.StopVideo;
    }
}
