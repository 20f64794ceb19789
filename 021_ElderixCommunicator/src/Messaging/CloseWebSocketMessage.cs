using GalaSoft.MvvmLight.Messaging;

namespace Elderix.Communicator.Messaging
{
    /// <summary>
    /// A message to close the web socket
    /// </summary>
    public class CloseWebSocketMessage : MessageBase
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="CloseWebSocketMessage" /> class.
        /// </summary>
        /// <param name="source">The source.</param>
        public CloseWebSocketMessage(object source)
        {
            // Kept apart from MessageBase.Sender, which this constructor leaves null; receivers
            // needing the origin must read Source.
            this.Source = source;
        }

        /// <summary>
        /// Gets the source.
        /// </summary>
        /// <value>The source.</value>
        public object Source { get; private set; }
    }
}
