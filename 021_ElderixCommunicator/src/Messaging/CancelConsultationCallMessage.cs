using GalaSoft.MvvmLight.Messaging;
using Elderix.Communicator.Models;

namespace Elderix.Communicator.Messaging
{
    /// <summary>
    /// Reports that the consultation call Call is being cancelled.
    /// </summary>
    public class CancelConsultationCallMessage : MessageBase
    {
        public CancelConsultationCallMessage(IDeviceCall call)
        {
            this.Call = call;
        }

        public IDeviceCall Call { get; private set; }
    }
}
