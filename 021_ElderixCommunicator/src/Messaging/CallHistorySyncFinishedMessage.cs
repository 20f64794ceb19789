using GalaSoft.MvvmLight.Messaging;

namespace Elderix.Communicator.Messaging
{
    /// <summary>
    /// Signal the UI that call history sync finished processing response.
    /// </summary>
    public class CallHistorySyncFinishedMessage : MessageBase { }
}
