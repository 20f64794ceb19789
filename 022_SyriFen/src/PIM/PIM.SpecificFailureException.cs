using System;
using System.Runtime.Serialization;

namespace SyriFen.PIM
{
    /// <summary>
    /// Thrown when most exception allowed by COM are thrown plus a
    /// few extra.
    /// </summary>
    [Serializable()]
    public class SpecificFailureException : PIMException
    {
        /// <summary>
        /// Create an instance.
        /// </summary>
        public SpecificFailureException() : base(BaseClasses.ExceptionStrings.SpecificFailure) { }

        /// <summary>
        /// Create an instance.
        /// </summary>
        public SpecificFailureException(String msg) : base(msg) { }

        /// <summary>
        /// Create an instance.
        /// </summary>
        public SpecificFailureException(Exception ex) : base(BaseClasses.ExceptionStrings.SpecificFailure, ex) { }

        /// <summary>
        /// Create an instance.
        /// </summary>
        public SpecificFailureException(String msg, Exception ex) : base(msg, ex) { }

        /// <summary>
        /// Create an instance.
        /// </summary>
        public SpecificFailureException(SerializationInfo info, StreamingContext context) : base(info, context) { }
    }
}
