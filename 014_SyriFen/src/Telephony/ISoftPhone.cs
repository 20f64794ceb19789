using System;

using SyriFen.BrataLio;

namespace SyriFen.Telephony
{
    /// <summary>
    /// Unknown = 0 is also what an uninitialized field of this type holds.
    /// </summary>
    public enum SoftphoneStatus
    {
        Unknown          = 0,
        Disconnected     = 1,
        Connected        = 2,
        Fallback         = 3,
        Failover         = 4,
        CxFailure        = 5,
        Unavailable      = 6
    }

    /// <summary>
    /// Handler delegate type for softphone status change event 
    /// </summary>
    public delegate void SoftphoneStatusChangedEventHandler(object sender, SoftphoneStatusChangedEventArgs args);

    /// <summary>
    /// Interface that defines the methods and properties a softphone implementation must support.
    /// </summary>
    public interface ISoftPhone
    {
        bool Stopped { get; }       
        /// <summary>
        /// The only settable member of this interface.
        /// </summary>
        bool IsMinetOffLineCall { get; set; }
        SoftphoneStatus SoftphoneStatus { get; }
        /// <summary>
        /// read-only
        /// Currently logged in extension
        /// </summary>
        string Extension { get; }
        /// <summary>
        /// read-only
        /// Currently logged in switch IP
        /// </summary>
        String SwitchIP { get; }

        string MacAddress { get; }

        /// <summary>
        /// read-only
        /// Most suitable network adapter for SA softphone registration and communication
        /// </summary>
        String BestAdapterIP { get; }

        // Called by UI
        void SendDTMF(string dtmfDigits);
        void OnHook();
        void OffHook();

        void MiAudioMakeCall(string dtmfDigits);

        void MiAudioAnswerCall();

        void MiAudioHoldCall();

        void MiAudioClearCall();

        void MiAudioTransferCall();

        void MiAudioRetrieveCall();
        
        event SoftphoneStatusChangedEventHandler SoftphoneStatusChanged;
        /// <summary>
        /// DTMFDigitEventHandler is declared in SoftPhoneEventTypes.cs.
        /// </summary>
        event DTMFDigitEventHandler DTMFDigit;
        event EventHandler MediaRxOpen;
        event EventHandler MediaRxClose;
        event EventHandler MediaTxOpen;
        event EventHandler MediaTxClose;
        
        /// <summary>
        /// Returns a bool, unlike Stop and StopWithoutRestart.
        /// </summary>
        bool ReRegister();

        void Stop();

        // Stop the softphone without causing a reregistration.
        void StopWithoutRestart();

        void CheckNetworkInterface();

        void MiCollabServerStatus(int serverStatus);
    }
}
