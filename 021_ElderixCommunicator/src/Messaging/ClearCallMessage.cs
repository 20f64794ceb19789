using Elderix.Communicator.Models;

namespace Elderix.Communicator.Messaging
{
    /// <summary>
    /// A message to request that the specified call be cleared from the call window
    /// </summary>
    public class ClearCallMessage
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ClearCallMessage"/> class.
        /// </summary>
        /// <param name="call">The call.</param>
        public ClearCallMessage(IDeviceCall call)
        {
            // Plain class rather than MessageBase, so receivers get no Sender or Target; the call
            // is stored as passed, null included.
            this.Call = call;
        }

        /// <summary>
        /// Gets the call.
        /// </summary>
        /// <value>The call.</value>
        public IDeviceCall Call { get; private set; }
    }
}
