using Elderix.Communicator.Models;

namespace Elderix.Communicator.Messaging
{
    /// <summary>
    /// A message to request that the call window be shown
    /// </summary>
    public class ShowCallWindowMessage : GalaSoft.MvvmLight.Messaging.MessageBase
    {
        /// <summary>
		/// Initializes a new instance of the <see cref="ShowCallWindowMessage"/> class.
		/// </summary>
		/// <param name="call">The associated call</param>
        public ShowCallWindowMessage(IDeviceCall call)
            : this(call, true)
        {            
            // ForceShow is true through the chained constructor, so this form always asks for the
            // window to come forward.
            this.Call = call;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ShowCallWindowMessage"/> class.
        /// </summary>
        /// <param name="call">The associated call</param>
        /// <param name="forceShow">A value indicating whether the window should be pulled to the foreground immediately</param>
        public ShowCallWindowMessage(IDeviceCall call, bool forceShow)
        {
            this.Call = call;
            // Pass false to show the call window without forcing it to the foreground; the call is
            // stored unchecked.
            this.ForceShow = forceShow;
        }

        /// <summary>
        /// Gets the associated call.
        /// </summary>
        /// <value>The associated call.</value>
        public IDeviceCall Call { get; private set; }

        /// <summary>
        /// Gets a value indicating whether the window should be pulled to the foreground immediately.
        /// </summary>
        /// <value><c>true</c> if [force show]; otherwise, <c>false</c>.</value>
        public bool ForceShow { get; private set; }
    }
}
