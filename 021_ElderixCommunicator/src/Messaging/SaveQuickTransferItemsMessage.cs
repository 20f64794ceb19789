using GalaSoft.MvvmLight.Messaging;

namespace Elderix.Communicator.Messaging
{
    /// <summary>
    /// A message requesting that the Quick Transfer items saved in settings be updated against the Destination			
    /// </summary>
    public class SaveQuickTransferItemsMessage : MessageBase { }
}
