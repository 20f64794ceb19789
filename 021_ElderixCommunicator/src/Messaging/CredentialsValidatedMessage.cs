using GalaSoft.MvvmLight.Messaging;

namespace Elderix.Communicator.Messaging
{
    /// <summary>
    /// A message to signal that the inputed credentials have been validated
    /// </summary>
    public class CredentialsValidatedMessage : MessageBase { }
}
