using GalaSoft.MvvmLight.Messaging;

namespace Elderix.Communicator.Messaging
{
    /// <summary>
    /// Asks for the collaboration client's upgrade prompt to be shown.
    /// </summary>
    public class ShowMcaUpgradeWindowMessage : MessageBase
    {
    }
}
