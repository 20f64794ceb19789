using GalaSoft.MvvmLight.Messaging;
using Elderix.Communicator.Models;

namespace Elderix.Communicator.Messaging
{
    /// <summary>
    /// Signals that the party list of Call was refreshed.
    /// </summary>
    public class CallPartiesUpdatedMessage : MessageBase
    {
        public CallPartiesUpdatedMessage(IDeviceCall call)
        {
            this.Call = call;
        }

        public IDeviceCall Call { get; private set; }
    }
}
