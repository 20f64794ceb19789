using GalaSoft.MvvmLight.Messaging;

namespace Elderix.Communicator.Messaging
{
    /// <summary>
    /// Signal the ViewModel that it can refresh the list of contacts (after processing message contacts' names)
    /// </summary>
    public class MessageContactResolutionFinishedMessage : MessageBase { }           
}
