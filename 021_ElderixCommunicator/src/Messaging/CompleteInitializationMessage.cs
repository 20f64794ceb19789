using GalaSoft.MvvmLight.Messaging;

namespace Elderix.Communicator.Messaging
{
    /// <summary>
    /// Signals that the initialization process is complete
    /// </summary>
    public class CompleteInitializationMessage : MessageBase { }
}
