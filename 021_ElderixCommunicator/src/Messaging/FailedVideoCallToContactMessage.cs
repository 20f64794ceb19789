using GalaSoft.MvvmLight.Messaging;
using Elderix.Communicator.Models;

namespace Elderix.Communicator.Messaging
{
    /// <summary>
    /// Reports that a video call to a contact failed, so that an audio call can be offered instead.
    /// </summary>
    public class FailedVideoCallToContactMessage : MessageBase
    {
        public FailedVideoCallToContactMessage(IContact contact, IPhone phone, string subject, bool isHighPriority, string errorDetail)
        {
            this.Contact = contact;
            this.Phone = phone;
            this.Subject = subject;
            this.IsHighPriority = isHighPriority;
            this.ErrorDetail = errorDetail;
        }

        public IContact Contact { get; private set; }

        public IPhone Phone { get; private set; }

        public string Subject { get; private set; }

        public bool IsHighPriority { get; private set; }

        public string ErrorDetail { get; private set; }
    }
}
