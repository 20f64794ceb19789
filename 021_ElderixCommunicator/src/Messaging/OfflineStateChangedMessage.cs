using Elderix.Communicator.DataProviders;
using GalaSoft.MvvmLight.Messaging;

namespace Elderix.Communicator.Messaging
{
    /// <summary>
    /// A message to signal that the online/offline state of the client has changed
    /// </summary>
    public class OfflineStateChangedMessage : MessageBase
    {
        /// <summary>
        /// Both values come from the sender and are stored independently; nothing here keeps
        /// IsOnline consistent with ClientState.
        /// </summary>
        public OfflineStateChangedMessage(ClientConnectionState clientState, bool isOnline)
        {
            this.ClientState = clientState;
            this.IsOnline = isOnline;
        }

        public ClientConnectionState ClientState { get; private set; }

        public bool IsOnline { get; private set; }
    }
}
