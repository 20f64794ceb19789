using GalaSoft.MvvmLight.Messaging;

namespace Elderix.Communicator.Messaging
{
    /// <summary>
    /// Signals that the main window's navigation list has been loaded.
    /// </summary>
    public class NavigationListLoadedMessage : MessageBase
    {
    }
}
