using GalaSoft.MvvmLight.Messaging;

namespace Elderix.Communicator.Messaging
{
    /// <summary>
    /// A message to force reconnection from host.
    /// </summary>
    public class ForceReconnectMessage : MessageBase { }
}
