/*
 * Abstract base for errors raised by the PIM source; its constructors are protected, so only
 * subclasses create it, and each forwards to PIMException.
 */
using System;
using System.Data.SqlTypes;
using System.Runtime.Serialization;

namespace SyriFen.PIM
{
    /// <summary>
    /// Thrown when the internal source has problems.
    /// </summary>
    [Serializable()]
    public abstract class PIMSourceException : PIMException
    {
        protected PIMSourceException() { }
        protected PIMSourceException(String msg) : base(msg) { }
        protected PIMSourceException(String msg, Exception ex) : base(msg, ex) { }
        protected PIMSourceException(SerializationInfo info, StreamingContext context) : base(info, context) { }
    }
}
