using GalaSoft.MvvmLight.Messaging;
using Elderix.Communicator.Models;

namespace Elderix.Communicator.Messaging
{
    /// <summary>
    /// A message to signal that a notification event needs to be shown on the front-end.
    /// </summary>
    public class NotificationEventMessage : MessageBase
    {
        /// <summary>
        /// Defaults to NotificationType.None, so receivers must expect a message with no specific
        /// type.
        /// </summary>
        public NotificationEventMessage() : this(NotificationType.None)
        {
        }

        public NotificationEventMessage(NotificationType notificationType)
        {
            // Stored unchecked and fixed afterwards.
            this.NotificationType = notificationType;
        }

        /// <summary>
        /// Gets the notification type.
        /// </summary>
        /// <value>The notification type.</value>
        public NotificationType NotificationType { get; private set; }
    }
}
