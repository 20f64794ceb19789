using Elderix.Communicator.DataProviders;
using GalaSoft.MvvmLight.Messaging;

namespace Elderix.Communicator.Messaging
{
    /// <summary>
    /// WebSocketState Changed message
    /// </summary>
    public class WebSocketConnectionStateChangedMessage : MessageBase
    {
        /// <summary>
        /// Initializes a new instance of the WebSocketConnectionStateChangedMessage class.
        /// </summary>
        /// <param name="state">The new connection state.</param>
        /// <param name="error">The error message.</param>
        public WebSocketConnectionStateChangedMessage(SocketConnectionState state, string error)
        {
            // Neither value is validated. Error is kept as given and may be null, so receivers
            // should look at State rather than rely on Error alone.
            State = state;
            Error = error;
        }

        /// <summary>
        /// Gets the connection state
        /// </summary>
        public SocketConnectionState State { get; private set; }

        /// <summary>
        /// Gets the error message.
        /// </summary>
        public string Error { get; private set; }
    }
}
