using GalaSoft.MvvmLight.Messaging;
using Elderix.Communicator.DataProviders;

namespace Elderix.Communicator.Messaging
{
    /// <summary>
    /// A message to signal that the connection state of the SIP socket has changed
    /// </summary>
    public class SipSocketConnectionStateChangedMessage : MessageBase
    {
        /// <summary>
        /// Initializes a new instance of the 
        /// <see cref="SipSocketConnectionStateChangedMessage"/> class.
        /// </summary>
        /// <param name="state">The state.</param>
        public SipSocketConnectionStateChangedMessage(SocketConnectionState state)
        {
            // Only the new state is carried; receivers that need the previous one must track it
            // themselves.
            this.State = state;
        }

        public SocketConnectionState State { get; private set; }
    }
}
