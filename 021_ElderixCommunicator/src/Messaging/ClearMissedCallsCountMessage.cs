using GalaSoft.MvvmLight.Messaging;

namespace Elderix.Communicator.Messaging
{
    /// <summary>
    /// A message to clear the system tray's count of missed calls
    /// </summary>
    public class ClearMissedCallsCountMessage : MessageBase { }
}
