using GalaSoft.MvvmLight.Messaging;

namespace Elderix.Communicator.Messaging
{
    /// <summary>
    /// A message to cancel automatic reconnection from host.
    /// </summary>
    public class CancelReconnectionMessage : MessageBase { }
}
