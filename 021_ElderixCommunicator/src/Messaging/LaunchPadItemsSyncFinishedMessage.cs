using GalaSoft.MvvmLight.Messaging;

namespace Elderix.Communicator.Messaging
{
    /// <summary>
    /// Signals the Launch Pad Items Thread had finished syncing
    /// </summary>
    public class LaunchPadItemsSyncFinishedMessage : MessageBase { }
}
