using System;

namespace Elderix.Communicator.Models
{
    /// <summary>
    /// Represents a device call features.
    /// </summary>
    [Flags]
    public enum DeviceCallFeatures : uint
    {
        /// <summary>
        /// None device features.
        /// </summary>
        None = 0,

        // --- PERSONAL_FEATURES ---

        #region PERSONAL_FEATURES

        /// <summary>
        /// Tap call device call feature.
        /// </summary>
        TapCall = 0x00000001,

        /// <summary>
        /// Answer call device call feature.
        /// </summary>
        AnswerCall = 0x00000002,

        /// <summary>
        /// Redirect call device call feature.
        /// </summary>
        RedirectCall = 0x00000008,

        /// <summary>
        /// Camp on call device call feature.
        /// </summary>
        CamponCall = 0x00000010,

        /// <summary>
        /// Set call me back device call feature.
        /// </summary>
        SetCallMeBack = 0x00000020,

        /// <summary>
        /// Intrude call device call feature.
        /// </summary>
        IntrudeCall = 0x00000040,

        // --- CALL_CONTROL_FEATURES_ALLOWED ---

        #region CALL_CONTROL_FEATURES_ALLOWED

        /// <summary>
        /// Alternate call device call feature.
        /// </summary>
        AlternateCall = 0x00000080,

        /// <summary>
        /// Trade call device call feature.
        /// </summary>
        TradeCall = 0x00000100,

        /// <summary>
        /// Conference call device call feature.
        /// </summary>
        ConferenceCall = 0x00000200,

        /// <summary>
        /// Split conference call device call feature.
        /// </summary>
        SplitConferenceCall = 0x00000400,

        /// <summary>
        /// Consultation call device call feature.
        /// </summary>
        ConsultationCall = 0x00000800,

        /// <summary>
        /// Cancel consultation call device call feature.
        /// </summary>
        CancelConsultationCall = 0x00001000,

        /// <summary>
        /// Transfer call device call feature.
        /// </summary>
        TransferCall = 0x00002000,

        /// <summary>
        /// Send callback message device call feature.
        /// </summary>
        SendCallbackMessage = 0x00004000,

        /// <summary>
        /// Set account code device call feature.
        /// </summary>
        SetAccountCode = 0x00010000,

        /// <summary>
        /// New call device call feature.
        /// </summary>
        NewCall = 0x00020000,

        /// <summary>
        /// Clear call device call feature.
        /// </summary>
        ClearCall = 0x00040000,

        /// <summary>
        /// Out pulse digits device call feature.
        /// </summary>
        OutpulseDigits = 0x00080000,

        /// <summary>
        /// Hold call device call feature.
        /// </summary>
        HoldCall = 0x00200000,

        /// <summary>
        /// Retrieve call device call feature.
        /// </summary>
        RetrieveCall = 0x00400000,

        #endregion

        // --- DEVICE_FEATURES_ALLOWED ---

        #region DEVICE_FEATURES_ALLOWED

        /// <summary>
        /// Start video device call feature.
        /// </summary>
        StartVideo = 0x04000000,

        /// <summary>
        /// Stop video device call feature.
        /// </summary>
        StopVideo = 0x08000000,

        /// <summary>
        /// Listen call device call feature.
        /// </summary>
        ListenCall = 0x20000000,

        /// <summary>
        /// Assign caller id device call feature.
        /// </summary>
        AssignCallerId = 0x40000000,

        /// <summary>
        /// Alter device feature work timer device call feature.
        /// </summary>
        AlterDeviceFeatureWorktimer = 0x80000000,

        #endregion

        #endregion

        // Names the other parts use.
        Video = StartVideo,
        ChatAllowed = 0x10000000,
    }
}
