using Elderix.Communicator.Models;

namespace Elderix.Communicator.Views.Messaging
{
    /// <summary>
    /// A message that signals to the main view model we have an update to the contact that we need to display via a notification.
    /// </summary>
    public class ShowLoginNotificationWindowMessage
    {
        /// <summary>
        /// Leaves Contact null and HasLoggedIn false, so receivers must handle a null contact.
        /// </summary>
        public ShowLoginNotificationWindowMessage()
        {
        }

        /// <summary>
        /// Plain class, not MessageBase, so there is no Sender; both values are fixed here.
        /// </summary>
        public ShowLoginNotificationWindowMessage(IContact contact, bool hasLoggedIn)
        {
            this.Contact = contact;
            this.HasLoggedIn = hasLoggedIn;
        }

        /// <summary>
        /// Gets the contact.
        /// </summary>
        /// <value>The contact.</value>
        public IContact Contact { get; private set; }

        /// <summary>
        /// Gets a value indicating whether the user has logged in.
        /// </summary>
        /// <value><c>true</c> if the user has logged in; otherwise, <c>false</c>.</value>
        public bool HasLoggedIn { get; private set; }
    }
}
