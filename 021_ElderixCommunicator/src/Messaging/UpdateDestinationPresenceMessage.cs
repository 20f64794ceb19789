namespace Elderix.Communicator.Messaging
{
    using GalaSoft.MvvmLight.Messaging;

    /// <summary>
    /// The update destination presence message.
    /// </summary>
    public class UpdateDestinationPresenceMessage : MessageBase
    {
        /// <summary>
        /// The device extension.
        /// </summary>
        private string deviceExtension;

        /// <summary>
        /// The dnd enabled.
        /// </summary>
        private bool dndEnabled;

        /// <summary>
        /// The is online.
        /// </summary>
        private bool isOnline;

        /// <summary>
        /// The auto answer enabled.
        /// </summary>
        private bool autoAnswerEnabled;

        /// <summary>
        /// Initializes a new instance of the <see cref="UpdateDestinationPresenceMessage"/> class.
        /// </summary>
        /// <param name="deviceExtension">
        /// The device extension.
        /// </param>
        /// <param name="dndEnabled">
        /// The dnd enabled.
        /// </param>
        /// <param name="isOnline">
        /// The is online.
        /// </param>
        /// <param name="autoAnswerEnabled">
        /// The auto answer enabled.
        /// </param>
        public UpdateDestinationPresenceMessage(string deviceExtension, bool dndEnabled, bool isOnline, bool autoAnswerEnabled)
        {
            // The values are stored unchecked. The extension may be null or empty, and the flags
            // are independent, so DND on while offline is accepted.
            this.deviceExtension = deviceExtension;
            this.dndEnabled = dndEnabled;
            this.isOnline = isOnline;
            this.autoAnswerEnabled = autoAnswerEnabled;
        }

        /// <summary>
        /// Gets the device extension.
        /// </summary>
        public string DeviceExtension
        {
            // All four values are exposed through getter-only properties over private fields, so
            // the message is read-only once built.
            get { return this.deviceExtension; }
        }

        /// <summary>
        /// Gets a value indicating whether dnd enabled.
        /// </summary>
        public bool DNDEnabled
        {
            // The flag is returned exactly as passed; nothing here derives it from IsOnline or
            // AutoAnswerEnabled.
            get { return this.dndEnabled; }
        }

        /// <summary>
        /// Gets a value indicating whether is online.
        /// </summary>
        public bool IsOnline
        {
            get { return this.isOnline; }
        }

        /// <summary>
        /// Gets a value indicating whether auto answer enabled.
        /// </summary>
        public bool AutoAnswerEnabled
        {
            get { return this.autoAnswerEnabled; }
        }
    }
}
