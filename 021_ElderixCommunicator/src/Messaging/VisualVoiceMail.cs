using GalaSoft.MvvmLight.Messaging;

namespace Elderix.Communicator.Messaging
{
    /// <summary>
    /// VisualVoiceMailMessage Class
    /// </summary>
    public class VisualVoiceMailMessage : MessageBase
    {
        /// <summary>
        /// This message carries no data; its type alone is the signal.
        /// </summary>
        public VisualVoiceMailMessage()
        {
        }
    }

    /// <summary>
    /// VoiceMailPinChangedMessage Class
    /// </summary>
    public class VoiceMailPinChangedMessage : MessageBase
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="VoiceMailPinChangedMessage"/> class.
        /// </summary>
        /// <param name="pin">The pin.</param>
        public VoiceMailPinChangedMessage(string pin)
        {
            // The pin is stored as given. The parameterless constructor leaves Pin null, so
            // receivers must allow for that.
            Pin = pin;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="VoiceMailPinChangedMessage"/> class.
        /// </summary>
        public VoiceMailPinChangedMessage()
        {
        }

        /// <summary>
        /// Gets the pin.
        /// </summary>
        /// <value>The pin.</value>
        public string Pin { get; private set; }
    }

    /// <summary>
    /// VoiceMailPinChangedAPIMessage Class
    /// </summary>
    public class VoiceMailPinChangedAPIMessage : MessageBase
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="VoiceMailPinChangedAPIMessage"/> class.
        /// </summary>
        /// <param name="pin">The pin.</param>
        public VoiceMailPinChangedAPIMessage(string pin)
        {
            // This has the same shape as VoiceMailPinChangedMessage but is a distinct type. The
            // messenger delivers it only to recipients registered for this exact type.
            Pin = pin;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="VoiceMailPinChangedAPIMessage"/> class.
        /// </summary>
        public VoiceMailPinChangedAPIMessage()
        {
        }

        /// <summary>
        /// Gets the pin.
        /// </summary>
        /// <value>The pin.</value>
        public string Pin { get; private set; }
    }
}
