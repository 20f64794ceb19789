/*
 * Carries the sender and details text for a collaboration invite notification; both strings are
 * stored exactly as given and cannot be changed afterwards.
 */
using GalaSoft.MvvmLight.Messaging;

namespace Elderix.Communicator.Messaging
{
    /// <summary>
    /// Dispaly Collaboration invite notification window
    /// </summary>
    public class ShowCollaborationInviteNotificationMessage : MessageBase
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public ShowCollaborationInviteNotificationMessage(string from, string details)
        {
            From = from;
            Details = details;
        }

        public string From { get; private set; }
        public string Details { get; private set; }
    }
}
