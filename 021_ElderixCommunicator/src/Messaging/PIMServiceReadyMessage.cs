using GalaSoft.MvvmLight.Messaging;

namespace Elderix.Communicator.Messaging
{
    /// <summary>
    /// Signals that the PIM service has finished initializing.
    /// </summary>
    public class PIMServiceReadyMessage : MessageBase
    {
    }
}
