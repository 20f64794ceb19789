using Elderix.Communicator.Models;

namespace Elderix.Communicator.Messaging
{
    /// <summary>
    /// A message to request that the specified call by completed using the specified completion operation
    /// </summary>
    public class RequestMakeCallCompletionMessage : GalaSoft.MvvmLight.Messaging.MessageBase
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="RequestMakeCallCompletionMessage"/> class.
        /// </summary>
        /// <param name="call">The call.</param>
        /// <param name="completionOperation">The completion type.</param>
        /// <param name="pulseDigits">Any pulse digits if necessary.</param>
        public RequestMakeCallCompletionMessage(IDeviceCall call, CompletionOperation completionOperation, string pulseDigits)
        {
            // There is no two-argument form, so senders always supply pulse digits, null allowed.
            this.Call = call;
            this.CompletionOperation = completionOperation;
            this.PulseDigits = pulseDigits;
            // Starts false; the public setter makes the mark visible to every recipient of this
            // instance.
            this.InProcess = false;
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

        /// <summary>
        /// Indicates if this request is currently being processed.
        /// </summary>
        public bool InProcess { get; set; }

        /// <summary>
        /// Gets the pulse digits.
        /// </summary>
        /// <value>The pulse digits.</value>
        public string PulseDigits { get; private set; }
    }
}
