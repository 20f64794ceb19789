using GalaSoft.MvvmLight.Messaging;

namespace Elderix.Communicator.Messaging
{
    /// <summary>
    /// UCARegisteredEventMessage message is used for UCA events.
    /// </summary>
    public class UCARegisteredEventMessage : MessageBase
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="UCARegisteredEventMessage"/> class.
        /// </summary>
        /// <param name="eventName">Name of the event.</param>
        public UCARegisteredEventMessage(string eventName)
        {
            // EventName has a public setter, so a receiver can overwrite it. A null name is stored
            // as given.
            this.EventName = eventName;
        }

        /// <summary>
        /// Gets or sets the name of the event.
        /// </summary>
        /// <value>The name of the event.</value>
        public string EventName { get; set; }
    }
}
