using GalaSoft.MvvmLight.Messaging;

namespace Elderix.Communicator.Messaging
{
    /// <summary>
    /// A message to request rss window.
    /// </summary>
    public class RssWindowMessage : MessageBase { }     
}
