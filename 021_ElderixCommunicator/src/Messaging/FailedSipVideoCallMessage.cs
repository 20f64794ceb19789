using GalaSoft.MvvmLight.Messaging;
using Elderix.Communicator.Models;

namespace Elderix.Communicator.Messaging
{
    /// <summary>
    /// Reports that the video of a SIP softphone call on DestinationLine failed to start.
    /// </summary>
    public class FailedSipVideoCallMessage : MessageBase
    {
        public FailedSipVideoCallMessage(IDestinationLine destinationLine)
        {
            this.DestinationLine = destinationLine;
        }

        public IDestinationLine DestinationLine { get; private set; }
    }
}
