namespace SyriFen.BrataLio
{
    /// <summary>
    /// These delegates carry no sender, unlike EventHandler. ISoftPhone exposes the matching events
    /// in the standard shape.
    /// </summary>
    public delegate void ChannelEventHandler();
    public delegate void DTMFEventHandler(string digit);
    public delegate void StateEventHandler(int status);

    /// <summary>
    /// Digit and symbol keys hold their character code, for example digit_0 = 48, digit_star = 42,
    /// digit_pound = 35, so (char)key gives the printed key. digit_line_1 = 1 is not a printable
    /// character.
    /// </summary>
    public enum PhoneKey
    {
        digit_0 = '0',
        digit_1 = '1',
        digit_2 = '2',
        digit_3 = '3',
        digit_4 = '4',
        digit_5 = '5',
        digit_6 = '6',
        digit_7 = '7',
        digit_8 = '8',
        digit_9 = '9',
        digit_star = '*',
        digit_pound = '#',
        digit_special = '!',
        digit_line_1 = 1,
        /// <summary>
        /// No key: the value a character outside the keypad maps to, never sent.
        /// </summary>
        keyNone = 0
    }

    public interface ISoftphoneX
    {
        #region Elderix SetMediaDirection interface
        /// <summary>
        /// Deregisters the software phone from the server.
        /// </summary>
        void Deregister();

        /// <summary>
        /// Instructs the soft phone client to go off-hook.
        /// </summary>
        void OffHook();
        
        /// <summary>
        /// Instructs the soft phone client to go on-hook.
        /// </summary>
        void OnHook();

        /// <summary>
        /// Registers the soft phone client with the indicated IP switch server using the indicated SwitchIP address and registration code (Access code type 2).
        /// </summary>
        /// <param name="strSwitchIPAddress">The IP address of the switch we want to monitor.</param>
        /// <param name="strAdapterIPAddress">The IP address of the local network adapter.</param>
        /// <param name="strNumber">The directory number returned from the query.</param>
        /// <param name="strRegistrationAccessCode">The Registration Access Code (RAC).</param>
        /// <param name="strReplacementAccessCode">The Replacement Access Code (RPL).</param>
        /// <param name="deviceType">The type of the telephone set we want to emulate.</param>
        /// <remarks>The maximum number of characters acceptable in the IP address parameter is 63 characters (under Windows ver. 3.*).</remarks>
        void Register(string strSwitchIPAddress, string strAdapterIPAddress, string strNumber, string strRegistrationAccessCode, string strReplacementAccessCode, int deviceType);
        
        /// <summary>
        /// Instructs the soft phone device to play a DTMF sequence for call control.
        /// </summary>
        /// <param name="dtmfDigits">DTMF sequence text.</param>
        /// <remarks>The function has no effect if the digit received from the server does not match the “DIALED_DIGIT_TONE_START_MSG”.</remarks>
        void SendDTMF(string dtmfDigits);

        /// <summary>
        /// Sends a corresponding phone key event.
        /// </summary>
        /// <param name="key">The key to be sent.</param>
        void SendKey(PhoneKey key);
        
        /// <summary>
        /// Overrules the logger configuration, setting the keyname to the right level.
        /// </summary>
        /// <param name="level">The logger verbosity level.</param>
        void SetLoggingLevel(int level);

        /// <summary>
        /// Updates the softphone dll logger with the current location of the log folder.
        /// </summary>
        void SetLogPath();
        #endregion Elderix SetMediaDirection interface

        /// <summary>
        /// Parameter name used as it stands. ISoftPhone's matching method calls it dtmfDigits.
        /// </summary>
        void MiAudioMakeCall(string dailDigits);

        void MiAudioAnswerCall();
        
        void MiAudioHoldCall();

        void MiAudioRetrieveCall();

        void MiAudioClearCall();

        void MiAudioTransferCall();

 
        #region Elderix SetMediaDirection events

        event ChannelEventHandler OnMediaRxClose;
        event ChannelEventHandler OnMediaRXOpen;
        event ChannelEventHandler OnMediaTxClose;
        event ChannelEventHandler OnMediaTxOpen;
        event DTMFEventHandler OnPhoneDTMFDigit;
        event StateEventHandler OnPhoneState;
        /// <summary>
        /// Notify client that the received channel (whether incomoing or outgoing call) description is being changed.
        /// </summary>
        event DTMFEventHandler OnDescriptionChange;

        #endregion Elderix SetMediaDirection events
        /// <summary>
        /// serverStatus is a raw int. No enum for it is defined alongside.
        /// </summary>
        void MiCollabServerStatus(int serverStatus);
    }    
}
