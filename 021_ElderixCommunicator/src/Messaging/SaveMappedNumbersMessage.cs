using GalaSoft.MvvmLight.Messaging;

namespace Elderix.Communicator.Messaging
{
    /// <summary>
    /// A message to request that the locally saved mapped numbers be saved to the server
    /// </summary>
    public class SaveMappedNumbersMessage : MessageBase { }
}
