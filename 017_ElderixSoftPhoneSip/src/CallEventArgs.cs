namespace Elderix.SoftPhone.Sip
{
    using System;

    /// <summary>
    /// Information about an event that occurred on a call
    /// </summary>
    public class CallEventArgs : EventArgs
    {
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="type">Event type</param>
        /// <param name="callId">Call Identifier</param>
        /// <param name="number">Number associated with this call</param>
        /// <param name="name">Name associated with the call (could be empty if no name is specified)</param>
        /// <param name="reason">Reason that event occurred, can be null</param>
        public CallEventArgs(CallEventType type, int callId, string number, string name, string reason)
        {
            // All properties are set only here, so an instance does not change once it has been
            // raised with an event.
            this.Type = type;
            this.CallId = callId;
            this.Number = number;
            this.Name = name;
            // A null reason becomes an empty string, so handlers can read Reason without a null
            // check; Number and Name are stored as given and may still be null.
            this.Reason = reason ?? string.Empty;
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="type">Event type</param>
        /// <param name="callId">Call Identifier</param>
        /// <param name="number">Number associated with this call</param>
        /// <param name="name">Name associated with the call (could be empty if no name is specified)</param>
        public CallEventArgs(CallEventType type, int callId, string number, string name)
            : this(type, callId, number, name, string.Empty)
        {

        }

        /// <summary>Gets the event type</summary>
        public CallEventType Type { get; private set; }

        /// <summary>Gets the call identifier</summary>
        public int CallId { get; private set; }

        /// <summary>Gets the number associated with the endpoint on the call</summary>
        public string Number { get; private set; }

        /// <summary>Gets the name of the endpoint on the call</summary>
        public string Name { get; private set; }

        /// <summary>Gets the reason associated with the event (blank if none provided)</summary>
        public string Reason { get; private set; }
    }
}
