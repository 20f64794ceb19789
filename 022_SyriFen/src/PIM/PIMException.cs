/*
 * Abstract root of the PIM exceptions, so code can catch every PIM failure with one type; its
 * constructors forward to Exception.
 */
using System;
using System.Runtime.Serialization;

namespace SyriFen.PIM
{
	[Serializable()]
	public abstract class PIMException : Exception
	{
		public PIMException() {}
		public PIMException(String message) : base(message) {}
		public PIMException(String message, Exception innerException) : base(message, innerException) {}
		public PIMException(SerializationInfo info, StreamingContext context) : base(info, context) {}
	}
}
