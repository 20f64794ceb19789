using GalaSoft.MvvmLight.Messaging;

namespace Elderix.Communicator.Messaging
{
    /// <summary>
    /// Signal application clean-up during shutdown process.
    /// </summary>
    public class ApplicationTerminatingMessage : MessageBase { }
}
