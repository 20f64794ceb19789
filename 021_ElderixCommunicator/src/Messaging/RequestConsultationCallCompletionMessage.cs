using Elderix.Communicator.Models;

namespace Elderix.Communicator.Messaging
{
    /// <summary>
    /// A message to request that the specified call by completed using the specified completion operation
    /// </summary>
    public class RequestConsultationCallCompletionMessage : GalaSoft.MvvmLight.Messaging.MessageBase
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="RequestConsultationCallCompletionMessage"/> class.
        /// </summary>
        /// <param name="call">The call.</param>
        /// <param name="completionOperation">The completion type.</param>
        public RequestConsultationCallCompletionMessage(IDeviceCall call, CompletionOperation completionOperation)
            : this(call, completionOperation, null)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="RequestConsultationCallCompletionMessage"/> class.
        /// </summary>
        /// <param name="call">The call.</param>
        /// <param name="completionOperation">The completion type.</param>
        /// <param name="pulseDigits">Any pulse digits if necessary.</param>
        public RequestConsultationCallCompletionMessage(IDeviceCall call, CompletionOperation completionOperation, string pulseDigits)
        {
            // Both constructors end here; the two-argument form passes null PulseDigits, so
            // receivers must allow for null digits.
            this.Call = call;
            this.CompletionOperation = completionOperation;
            this.PulseDigits = pulseDigits;
            // Starts false. The public setter lets a handler mark the request as being worked on,
            // and every recipient of this same instance sees that mark.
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
