using GalaSoft.MvvmLight.Messaging;

namespace Elderix.Communicator.Messaging
{
    /// <summary>
    /// A message to signal that the network is now available and the
    /// system is connected or vice versa.
    /// </summary>
    public class NetworkAvailabilityChangedMessage : MessageBase
    {
        public NetworkAvailabilityChangedMessage(bool isAvailable)
        {
            // One message carries both directions: true when the network came up, false when it
            // went away.
            this.IsAvailable = isAvailable;
        }

        /// <summary>
        /// Gets a value indicating whether network is available.
        /// </summary>
        /// <value><c>true</c> if network is available; otherwise, <c>false</c>.</value>
        public bool IsAvailable { get; private set; }
    }
}
