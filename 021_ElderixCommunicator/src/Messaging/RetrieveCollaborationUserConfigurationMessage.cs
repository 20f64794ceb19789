using GalaSoft.MvvmLight.Messaging;

namespace Elderix.Communicator.Messaging
{
    /// <summary>
    /// Asks for the user's collaboration configuration to be fetched from the server again.
    /// </summary>
    public class RetrieveCollaborationUserConfigurationMessage : MessageBase
    {
    }
}
