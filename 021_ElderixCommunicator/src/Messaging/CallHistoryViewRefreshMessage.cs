using GalaSoft.MvvmLight.Messaging;

namespace Elderix.Communicator.Messaging
{
    /// <summary>
    /// Asks the call history view to refresh itself.
    /// </summary>
    public class CallHistoryViewRefreshMessage : MessageBase
    {
    }
}
