/*
 * Bundles a contact, the phone to call, a subject, a high-priority flag and conference info for a
 * video call request; values are stored as given, read-only afterwards, with no null checks.
 */
using Elderix.Communicator.Models;

namespace Elderix.Communicator.Messaging
{
    public class MakeVideoCallToContactMessage
    {
        public MakeVideoCallToContactMessage(IContact contact, IPhone phone, string subject, bool isHighPriority, string conferenceInfo)
        {
            this.Contact = contact;
            this.Phone = phone;
            this.Subject = subject;
            this.IsHighPriority = isHighPriority;
            this.ConferenceInfo = conferenceInfo;
        }
        public IContact Contact { get; private set; }
        public IPhone Phone { get; private set; }
        public string Subject { get; private set; }
        public bool IsHighPriority { get; private set; }
        public string ConferenceInfo { get; private set; }
    }

}
