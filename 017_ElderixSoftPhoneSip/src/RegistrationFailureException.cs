namespace Elderix.SoftPhone.Sip
{
    using System;

    /// <summary>
    /// The exception that is thrown when registration fails with the network
    /// </summary>
    public class RegistrationFailureException : Exception
    {
        /// <summary>
        /// Reasons for failure
        /// </summary>
        public enum ReasonCode
        {
            /// <summary>Unknown reason</summary>
            Unspecified,
            
            /// <summary>Timed out</summary>
            Timeout,
            
            /// <summary>Authentication failure</summary>
            Authorization
        }

        /// <summary>
        /// Initializes a new instance of the RegistrationFailureException class.
        /// </summary>
        /// <param name="reason">Reason for the failure with the network</param>
        public RegistrationFailureException(ReasonCode reason)
            : base(string.Format("Failure to register: {0}", reason))
        {
            // The message text comes from the enum name, so for example Timeout gives "Failure to
            // register: Timeout". Renaming a member changes the message.
            this.Reason = reason;
            // This starts empty rather than null so callers can show it directly. ResponseCode is
            // left at 0 until whoever raises the exception sets both response values.
            this.ResponseReason = string.Empty;
        }

        /// <summary>
        /// Gets the reason for the failure.
        /// </summary>
        public ReasonCode Reason { get; internal set; }

        /// <summary>
        /// Gets or sets the SIP response code that indicates the reason the registration did not
        /// succeed (could be 0 if the reason wasn't a case where the server responded unsuccessfully)
        /// </summary>
        public int ResponseCode { get; set; }

        /// <summary>
        /// Gets or sets the reason that was included in the response message that rejected the attempt to register (could be
        /// empty if the reason wasn't a case where the server responded with an unsuccessful response).
        /// </summary>
        public string ResponseReason { get; set; }
    }
}
