using System;

namespace SyriFen.HidService
{
    /// <summary>
    /// Hid Action Event Args
    /// </summary>
    public class CallActionEventArgs : EventArgs 
    {
        /// <summary>
        /// Initializes a new instance of the CallActionEventArgs class.
        /// </summary>
        /// <param name="type">The type.</param>
        /// <param name="callId">The call identifier.</param>
        public CallActionEventArgs(CallActionType type, string callId)
        {
            // Both values are kept as given; callId is not checked, so a null or empty identifier
            // reaches handlers unchanged.
            Type = type;
            CallId = callId;
        }

        /// <summary>
        /// Gets the type of the action.
        /// </summary>
        /// <value>The type.</value>
        public CallActionType Type
        {
            // The setter is private, so type and call id cannot change after the args are raised.
            get;
            private set;
        }

        /// <summary>
        /// Gets the call identifier.
        /// </summary>
        /// <value>The call identifier.</value>
        public string CallId
        {
            get;
            private set;
        }
    }
}
