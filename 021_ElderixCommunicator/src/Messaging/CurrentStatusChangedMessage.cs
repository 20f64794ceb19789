using GalaSoft.MvvmLight.Messaging;
using Elderix.Communicator.Models;

namespace Elderix.Communicator.Messaging
{
    /// <summary>
	/// A message to signal that the current status has changed
	/// </summary>
    public class CurrentStatusChangedMessage : MessageBase
    {        
        /// <summary>
		/// Initializes a new instance of the <see cref="CurrentStatusChangedMessage"/> class.
		/// </summary>
		/// <param name="status">The updated status</param>
		/// <param name="presenceChanged">Whether new presence information was received from the server</param>
        public CurrentStatusChangedMessage(Status status, bool presenceChanged = false)
        {
            // presenceChanged defaults to false, so callers that omit it signal a status change
            // without new presence data from the server; Status is stored unchecked.
            this.Status = status;
            this.PresenceChanged = presenceChanged;
        }

        /// <summary>
		/// Gets the updated status
		/// </summary>
        public Status Status { get; private set; }
        
        /// <summary>
        /// Determines if we should update the GUI with new presence information from the server.
        /// </summary>
        public bool PresenceChanged { get; private set; }
    }
}
