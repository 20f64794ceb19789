/*
 * Carries the conference contract, whether this client hosts it, and the related device call for
 * starting the collaboration client; all three are set once in the constructor.
 */
using Elderix.Collaboration.Models;
using Elderix.Communicator.Models;

namespace Elderix.Communicator.Messaging
{

    public class StartCollaborationClientMessage : GalaSoft.MvvmLight.Messaging.MessageBase
    {
        public StartCollaborationClientMessage(ConferenceContract contract, bool isHost, IDeviceCall call)
        {
            this.Contract = contract;
            this.IsHost = isHost;
            this.Call = call;
        }

        public ConferenceContract Contract { get; private set; }

        public bool IsHost { get; private set; }

        public IDeviceCall Call { get; private set; }

    }
}
