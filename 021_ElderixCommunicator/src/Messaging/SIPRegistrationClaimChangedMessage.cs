using GalaSoft.MvvmLight.Messaging;

namespace Elderix.Communicator.Messaging
{
    /// <summary>
    /// A message to signal that the client has claimed SIP registration ownership for a destination
    /// </summary>
    public class SIPRegistrationClaimChangedMessage : MessageBase
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="SIPRegistrationClaimChangedMessage"/> class.
        /// </summary>
        /// <param name="destinationId">The destination identifier.</param>
        /// <param name="guid">The client guid.</param>
        public SIPRegistrationClaimChangedMessage(long destinationId, string guid)
        {
            // DestinationId is not checked for zero or negative values.
            this.DestinationId = destinationId;
            // Guid is held as a string, not System.Guid, so no format is enforced; compare it as
            // text and expect whatever the sender passed.
            this.Guid = guid;
        }

        /// <summary>
        /// Gets the destination identifier.
        /// </summary>
        /// <value>The destination identifier.</value>
        public long DestinationId { get; private set; }

        /// <summary>
        /// Gets the client guid.
        /// </summary>
        /// <value>The client guid.</value>
        public string Guid { get; private set; }
    }
}
