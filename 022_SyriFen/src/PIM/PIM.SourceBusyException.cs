using System;
using System.Data.SqlTypes;
using System.Runtime.Serialization;

namespace SyriFen.PIM
{
    /// <summary>
    /// Thrown when a source is busy and can't process the current request.
    /// </summary>
    [Serializable()]
    public sealed class SourceBusyException : GeneralFailureException
    {
        /// <summary>
        /// Create an instance.
        /// </summary>
        public SourceBusyException() : base(BaseClasses.ExceptionStrings.SourceBusy) { }

        /// <summary>
        /// Create an instance.
        /// </summary>
        public SourceBusyException(String msg) : base(msg) { }

        /// <summary>
        /// Create an instance.
        /// </summary>
        public SourceBusyException(String msg, Exception ex) : base(msg, ex) { }

        /// <summary>
        /// Create an instance.
        /// </summary>
        public SourceBusyException(SerializationInfo info, StreamingContext context) : base(info, context) { }
    }
}
