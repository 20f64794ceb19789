using Elderix.Communicator.Models;

namespace Elderix.Communicator.Messaging
{
    /// <summary>
    /// A message to request a change in the active device/destination
    /// </summary>
    public class RequestActiveDeviceChangeMessage : GalaSoft.MvvmLight.Messaging.MessageBase
    {
        /// <summary>
		/// Initializes a new instance of the <see cref="RequestActiveDeviceChangeMessage"/> class.
		/// </summary>
		/// <param name="activeDevice">The active device</param>
        public RequestActiveDeviceChangeMessage(Destination activeDevice)
        {
            // The requested destination is stored unchecked; a null request reaches receivers as
            // null, and the message itself changes nothing.
            this.ActiveDevice = activeDevice;
        }

        /// <summary>
        /// Gets the active device.
        /// </summary>
        /// <value>The active device.</value>
        public Destination ActiveDevice { get; private set; }
    }
}
