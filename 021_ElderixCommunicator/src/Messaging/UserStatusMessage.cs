using Elderix.Communicator.Models;
using GalaSoft.MvvmLight.Messaging;

namespace Elderix.Communicator.Messaging
{
    /// <summary>
    /// UserStatusMessage Class
    /// </summary>
    public class UserStatusMessage : MessageBase
    {
        /// <summary>
        /// Initializes a new instance of the UserStatusMessage class.
        /// </summary>
        /// <param name="userStatus">User status</param>
        /// <param name="contact">Contact</param>
        public UserStatusMessage(UserStatus userStatus, IContact contact)
        {
            // Both values are stored unchecked and cannot be changed afterwards. A null contact
            // reaches receivers unchanged.
            UserStatus = userStatus;
            Contact = contact;
        }

        /// <summary>
        /// Gets the users status
        /// </summary>
        public UserStatus UserStatus { get; private set; }

        /// <summary>
        /// Gets the Contact
        /// </summary>
        public IContact Contact { get; private set; }
    }
}
