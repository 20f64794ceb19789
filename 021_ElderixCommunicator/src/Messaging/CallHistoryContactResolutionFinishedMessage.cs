using GalaSoft.MvvmLight.Messaging;

namespace Elderix.Communicator.Messaging
{
    /// <summary>
    /// Signal the ViewModel that it can refresh the list of contacts (after processing history contacts' names)
    /// </summary>
    public class CallHistoryContactResolutionFinishedMessage : MessageBase { }
}
