using GalaSoft.MvvmLight.Messaging;

namespace Elderix.Communicator.Messaging
{
    /// <summary>
    /// A message to signal that the network address has changed and we
    /// need to update ourselves.
    /// NOTE: USE SPARINGLY. THIS IS A VERY INEFFICIENT WAY TO NOTIFY
    /// EVERYBODY WITH A SINGLE NOTIFICATION. ABUSING THIS NOTIFICATION
    /// WILL RESULT IN POOR PERFORMANCE.
    /// </summary>
    public class NetworkAddressChangedMessage : MessageBase
    {
        /// <summary>
        /// The private constructor makes this the only instance outside the class, so every
        /// receiver gets the same object; it carries no state.
        /// </summary>
        public static readonly NetworkAddressChangedMessage Default = new NetworkAddressChangedMessage();

        /// <summary>
        /// Intentionally made this argument-less to encourage
        /// the use of static Default instance.
        /// </summary>
        private NetworkAddressChangedMessage()
        {
        }
    }
}
