using GalaSoft.MvvmLight.Messaging;
using Elderix.Communicator.Models;

namespace Elderix.Communicator.Messaging
{
    /// <summary>
    /// Asks for the user's current status to be changed to Status (handled by StatusListener).
    /// </summary>
    public class RequestStatusChangeMessage : MessageBase
    {
        public RequestStatusChangeMessage(Status status, bool isUserRequest)
        {
            this.Status = status;
            this.IsUserRequest = isUserRequest;
        }

        public Status Status { get; private set; }

        public bool IsUserRequest { get; private set; }
    }
}
