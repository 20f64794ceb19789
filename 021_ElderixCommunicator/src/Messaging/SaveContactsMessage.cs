using GalaSoft.MvvmLight.Messaging;

namespace Elderix.Communicator.Messaging
{
    /// <summary>
    /// A message to request that the locally saved contacts be saved to the server
    /// </summary>
    public class SaveContactsMessage : MessageBase { }
}
