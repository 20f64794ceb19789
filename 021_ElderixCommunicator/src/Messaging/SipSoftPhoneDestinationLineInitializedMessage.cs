using GalaSoft.MvvmLight.Messaging;
using Elderix.Communicator.Models;

namespace Elderix.Communicator.Messaging
{
    /// <summary>
    /// Signals that the Sip system has a new destination line.
    /// </summary>
    public class SipSoftPhoneDestinationLineInitializedMessage : MessageBase
    {
        public SipSoftPhoneDestinationLineInitializedMessage(IDestinationLine destinationLine)
        {
            // The line is stored as given and cannot be replaced afterwards; null is not rejected.
            this.DestinationLine = destinationLine;
        }

        /// <summary>
        /// Gets the DestinationLine that have just been initialized.
        /// </summary>
        /// <value>
        /// The DestinationLine.
        /// </value>
        public IDestinationLine DestinationLine { get; private set; }
    }
}
