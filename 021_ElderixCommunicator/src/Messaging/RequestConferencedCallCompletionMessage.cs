using Elderix.Communicator.Models;

namespace Elderix.Communicator.Messaging
{
    /// <summary>
    /// A message to request that the specified call by completed using the specified completion operation
    /// </summary>
    public class RequestConferencedCallCompletionMessage : GalaSoft.MvvmLight.Messaging.MessageBase
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="RequestConferencedCallCompletionMessage"/> class.
        /// </summary>
        /// <param name="call">The call.</param>
        /// <param name="completionOperation">The completion type.</param>
        public RequestConferencedCallCompletionMessage(IDeviceCall call, CompletionOperation completionOperation)
        {
            // Call and operation are stored unchecked. Unlike the consultation and make-call
            // completion messages, this one carries no pulse digits and no InProcess flag.
            Call = call;
            CompletionOperation = completionOperation;
        }

        /// <summary>
        /// Gets the call.
        /// </summary>
        /// <value>The call.</value>
        public IDeviceCall Call { get; private set; }

        /// <summary>
        /// Gets the completion operation.
        /// </summary>
        /// <value>The completion operation.</value>
        public CompletionOperation CompletionOperation { get; private set; }
    }
}
