using GalaSoft.MvvmLight.Messaging;
namespace Elderix.Communicator.Messaging
{
    /// <summary>
    /// SynchronizeContactsMessage Class
    /// </summary>
    public class SynchronizeContactsMessage : MessageBase
    {
    }
}
