using GalaSoft.MvvmLight.Messaging;
using Elderix.Communicator.Models;

namespace Elderix.Communicator.Messaging
{
    /// <summary>
    /// A message to signal that a call has started or ended
    /// </summary>
    public class SoftPhoneCallEventMessage : MessageBase
    {
        /// <summary>
        /// Both values are fixed at construction; CallId is stored as given, null or empty
        /// included, so receivers must allow for that.
        /// </summary>
        public SoftPhoneCallEventMessage(DeviceCallStatus callStatus, string callId)
        {
            this.CallStatus = callStatus;
            this.CallId = callId;
        }

        /// <summary>
        /// A value indicating what state the call has moved to
        /// </summary>
        /// <value>The status of the call.</value>
        public DeviceCallStatus CallStatus { get; private set; }

        /// <summary>
        /// Gets the call id.
        /// </summary>
        /// <value>The call id.</value>
        public string CallId { get; private set; }
    }
}
