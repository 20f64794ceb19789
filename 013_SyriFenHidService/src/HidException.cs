using System;

namespace SyriFen.HidService
{
    /// <summary>
    /// Hid Exception
    /// </summary>
    internal class HidException : Exception
    {
        /// <summary>
        /// Initializes a new instance of the HidException class.
        /// </summary>
        public HidException()
            : base() { }

        /// <summary>
        /// Initializes a new instance of the HidException class.
        /// </summary>
        /// <param name="message">The message that describes the error.</param>
        public HidException(string message)
            : base(message) { }

                /// <summary>
        /// Initializes a new instance of the HidException class.
        /// </summary>
        /// <param name="message">The message that describes the error.</param>
        /// <param name="innerException">The exception that is the cause of the current exception. If the innerException parameter is not a null reference, the current exception is raised in a catch block that handles the inner exception.</param>
        public HidException(string message, Exception innerException)
            : base(message, innerException) { }
    }
}
