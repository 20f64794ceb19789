using System;

namespace SyriFen.HidService
{
    /// <summary>
    /// The call actions a button can be programmed to. Undefined: a press no mapping matched.
    /// </summary>
    [Serializable]
    public enum HidButtonAction
    {
        Undefined = -1,
        None = 0,
        Answer,
        Hangup,
        Answer_Hangup,
        Hold_RetrieveHeld,
        Dial,
        DTMF_0,
        DTMF_1,
        DTMF_2,
        DTMF_3,
        DTMF_4,
        DTMF_5,
        DTMF_6,
        DTMF_7,
        DTMF_8,
        DTMF_9,
        DTMF_STAR,
        DTMF_POUND,
        VolumeUp,
        VolumeDown,
        Mute_Unmute
    }

    /// <summary>
    /// Call actions a smart device reports.
    /// </summary>
    public enum CallActionType
    {
        Pickup,
        Hangup
    }

    /// <summary>
    /// Audio direction: Send is the microphone, Receive the speaker.
    /// </summary>
    public enum IOType
    {
        Send,
        Receive
    }

    public enum IOActionType
    {
        None,
        Mute
    }

    /// <summary>
    /// Audio action reported by a smart device.
    /// </summary>
    public class IOActionEventArgs : EventArgs
    {
        public IOActionEventArgs(IOType type, IOActionType action)
        {
            Type = type;
            Action = action;
        }

        public IOType Type { get; private set; }

        public IOActionType Action { get; private set; }
    }
}
