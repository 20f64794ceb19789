using GalaSoft.MvvmLight.Messaging;

namespace Elderix.Communicator.Messaging
{
    /// <summary>
    /// A message to request that the routing rules be retrieved from the server
    /// </summary>
    public class RetrievePreferentialRoutingRulesMessage : MessageBase { }
}
