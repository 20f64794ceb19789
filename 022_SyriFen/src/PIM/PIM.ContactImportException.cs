/*
 * Declares the drag exception type under PIMException; each constructor passes its arguments to
 * the base, and the serialization one lets instances be rebuilt across boundaries.
 */
using System;
using System.Runtime.Serialization;

namespace SyriFen.PIM
{
	[Serializable()]
	public class OutlookContactDragException : PIMException
	{
		public OutlookContactDragException() {}
		public OutlookContactDragException(String msg) : base(msg) {}
		public OutlookContactDragException(String msg, Exception ex) : base(msg, ex) {}
		public OutlookContactDragException(SerializationInfo info, StreamingContext context) : base(info, context) {}
	}
}
