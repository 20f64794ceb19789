/*
 * Enumerations shared by the phone programming interfaces: the communication mode, the connection
 * state, the reasons passed with disconnect and error events, the button functions, and the
 * phone's protocol mode.
 */
namespace Elderix.Phone.Programming
{
    /// <summary>
    /// Exposed as IPhone.CommunicationMode; Normal is zero, so it is the default value.
    /// </summary>
    public enum CommunicationMode
    {
        Normal = 0,
        Secure = 1,
    }

    /// <summary>
    /// Reported through IPhone.ConnectionState; Connecting and Disconnecting sit between the two
    /// stable states.
    /// </summary>
    public enum ConnectionState
    {
        Disconnected    = 0,
        Connecting      = 1,
        Connected       = 2,
        Disconnecting   = 3,
    }

    /// <summary>
    /// Carried by DisconnectedEventArgs; None is zero, so an unset field of this type reads as
    /// None.
    /// </summary>
    public enum DisconnectReason
    {
        None                        = 0,
        RemoteHostUnreachable       = 1,
        AuthenticationFailed        = 2,
        RemoteHostClosedConnection  = 3,
        RemoteHostRefused           = 4,
    }

    /// <summary>
    /// Carried by ErrorEventArgs; the values run without gaps from 0 to 11.
    /// </summary>
    public enum ErrorReason
    {
        None                    = 0,
        PrivilegeViolation      = 1,
        InvalidFeature          = 2,
        InvalidButtonIdentifier = 3,
        ButtonNotSupported      = 4,
        InvalidParameterValue   = 5,
        ParameterNotSupported   = 6,
        InvalidDeviceID         = 7,
        InvalidCallID           = 8,
        NoActiveCall            = 9,
        NoCallToAnswer          = 10,
        NoHeldCall              = 11
    }

    /// <summary>
    /// Used by IButton.Program, IButton.Function and IPhone.SupportedButtonFunctions. Every value
    /// is set explicitly and runs without gaps from None at 0 to Custom at 51, so reordering the
    /// members keeps their numbers.
    /// </summary>
    public enum Function
    {
        None                    = 0,
        Line                    = 1,
        OtherLine               = 2,
        CdeSpeedcall            = 3,
        SpeedCall               = 4,
        PrivateSpeedCall        = 5,
        DssBlf                  = 6,
        Secretarial             = 7,
        Music                   = 8,
        NightAnswer             = 9,
        AccountCodeVerified     = 10,
        AccountCodeNonVerified  = 11,
        HotDesking              = 12,
        PhoneBook               = 13,
        AutoAnswer              = 14,
        Paging                  = 15,
        CallPickup              = 16,
        CallBack                = 17,
        Headset                 = 18,
        MakeBusy                = 19,
        Campon                  = 20,
        Override                = 21,
        DirectPage              = 22,
        DoNotDisturb            = 23,
        SingleFlash             = 24,
        DoubleFlash             = 25,
        MeetMeAnswer            = 26,
        MessageWaitingIndicator = 27,
        EmergencyCall           = 28,
        TagCall                 = 29,
        PrivacyRelease          = 30,
        Swap                    = 31,
        RecordCall              = 32,
        Release                 = 33,
        CallLog                 = 34,
        CallPark                = 35,
        CallParkRetrieve        = 36,
        GroupListen             = 37,
        Superkey                = 38,
        Redial                  = 39,
        Speaker                 = 40,
        Message                 = 41,
        Hold                    = 42,
        TransferConference      = 43,
        Cancel                  = 44,
        AnalogLine              = 45,
        GroupPark               = 46,
        PhoneLock               = 47,
        HandOff                 = 48,
        PersonalRingGroupPresence = 49,
        GroupPresence           = 50,
        Custom                  = 51
    }

    /// <summary>
    /// Exposed as IPhone.PhoneMode; Minet is zero and is therefore the default.
    /// </summary>
    public enum PhoneMode
    {
        Minet   = 0,
        Sip     = 1,
    }


}
