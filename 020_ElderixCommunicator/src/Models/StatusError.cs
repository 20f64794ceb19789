namespace Elderix.Communicator.Models
{
    using GalaSoft.MvvmLight;

    /// <summary>
    /// Identifies details of Status validation errors
    /// </summary>
    public class StatusError
    {
        /// <summary>
        /// Various types of Status Errors
        /// </summary>
        public enum StatusErrorType
        {
            /// <summary>
            /// No errors
            /// </summary>
            NONE = 0,

            /// <summary>
            /// Blank name error
            /// </summary>
            BLANK_NAME = 1,

            /// <summary>
            /// Duplicate name error
            /// </summary>
            DUPLICATE_NAME = 2,

            /// <summary>
            /// No destinations error
            /// </summary>
            NO_DESTINATIONS = 3
        }

        /// <summary>
        /// Gets or sets the type of the Status Error
        /// </summary>
        public StatusErrorType Type { get; set; }

        /// <summary>
        /// Gets or sets the Status associated with this error
        /// </summary>
        public Status Status { get; set; }

        /// <summary>
        /// Initializes a new instance of the StatusError class
        /// </summary>
        /// <param name="s">Associated Status</param>
        /// <param name="t">Status Error Type</param>
        public StatusError(Status s, StatusErrorType t)
        {
            // The status is held by reference, so later edits to it show through this error.
            Status = s;
            // GetFirstError returns null when a status has no error, instead of an error of type
            // NONE.
            Type = t;
        }
    }
}
