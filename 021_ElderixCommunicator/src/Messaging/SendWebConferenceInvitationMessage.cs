using Elderix.Communicator.Models;

namespace Elderix.Communicator.Messaging
{
    /// <summary>
    /// A message to request that a web conference invitation be sent to a particular recipient
    /// </summary>
    public class SendWebConferenceInvitationMessage : GalaSoft.MvvmLight.Messaging.MessageBase
    {
        public SendWebConferenceInvitationMessage(IContact contact, string details)
        {
            this.Contact = contact;
            // Neither value is validated here; Details may be null or empty, and its format is
            // left to sender and receiver.
            this.Details = details;
        }

        /// <summary>
        /// The IContact of the target user who should receive the invite message. Always specified.
        /// </summary>
        public IContact Contact { get; private set; }

        /// <summary>
        /// Extra details to send along with the invite, such as the payload for joining the conference.
        /// </summary>
        public string Details { get; private set; }
    }
}
