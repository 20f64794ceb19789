using GalaSoft.MvvmLight.Messaging;

namespace Elderix.Communicator.Messaging
{
    /// <summary>
    /// WebSocketReconnectMessage Class
    /// </summary>
    public class WebSocketReconnectMessage : MessageBase
    {
        /// <summary>
        /// Initializes a new instance of the WebSocketReconnectMessage class.
        /// </summary>
        public WebSocketReconnectMessage()
        {
        }
    }
}
