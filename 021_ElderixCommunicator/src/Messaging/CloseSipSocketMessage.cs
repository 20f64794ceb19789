using GalaSoft.MvvmLight.Messaging;

namespace Elderix.Communicator.Messaging
{
    /// <summary>
    /// A message to close the SIP socket
    /// </summary>
    public class CloseSipSocketMessage : MessageBase
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="CloseSipSocketMessage" /> class.
        /// </summary>
        /// <param name="source">The source.</param>
        public CloseSipSocketMessage(object source)
        {
            // Source is this message's own field; the inherited MessageBase.Sender stays null
            // because the parameterless base constructor runs.
            this.Source = source;
        }

        /// <summary>
        /// Gets the source.
        /// </summary>
        /// <value>The source.</value>
        public object Source { get; private set; }
    }
}
