using GalaSoft.MvvmLight.Messaging;

namespace Elderix.Communicator.Messaging
{
    /// <summary>
    /// A message to signal that the collection of statuses has changed
    /// </summary>
    public class StatusesChangedMessage : MessageBase 
    {
    }
}
