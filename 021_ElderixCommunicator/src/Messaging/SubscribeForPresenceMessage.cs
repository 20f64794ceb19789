using Elderix.Communicator.Models;
using GalaSoft.MvvmLight.Messaging;

namespace Elderix.Communicator.Messaging
{
    /// <summary>
    /// SubscribeForPresenceMessage Class
    /// </summary>
    public class SubscribeForPresenceMessage : MessageBase
    {
        /// <summary>
        /// Initializes a new instance of the SubscribeForPresenceMessage class.
        /// </summary>
        /// <param name="caller">the contact or call object</param>
        /// <param name="contact">the contact to contain presence info</param>
        public SubscribeForPresenceMessage(string caller, IContact contact) : this(caller, contact, false, false)
        {
        }

        /// <summary>
        /// Initializes a new instance of the SubscribeForPresenceMessage class.
        /// </summary>
        /// <param name="caller">the contact or call object</param>
        /// <param name="contact">the contact to contain presence info</param>
        /// <param name="requestForDevicesStatuses">whether the device statuses are requested as well</param>
        /// <param name="isHighPriority">whether the request must be handled with a higher priority</param>
        public SubscribeForPresenceMessage(string caller, IContact contact, bool requestForDevicesStatuses = false, bool isHighPriority = false)
        {
            // A two-argument call binds to this overload rather than the optional-parameter one,
            // because exact arity wins; it passes false for both flags.
            Caller = caller;
            Contact = contact;
            IsHighPriority = isHighPriority;
            // RequestForDevicesStatuses is the only property with a public setter, so it alone can
            // still be changed after construction.
            RequestForDevicesStatuses = requestForDevicesStatuses;
        }

        /// <summary>
        /// Gets the caller
        /// </summary>
        public string Caller { get; private set; }

        /// <summary>
        /// Gets the Contact
        /// </summary>
        public IContact Contact { get; private set; }

        /// <summary>
        /// Gets a value indicating whether the request must be handled with a higher priority
        /// </summary>
        public bool IsHighPriority { get; private set; }

        /// <summary>
        /// Should I request for Aux Devices Status (DND, AutoAnswer)
        /// </summary>
        public bool RequestForDevicesStatuses { get; set; }
    }
}
