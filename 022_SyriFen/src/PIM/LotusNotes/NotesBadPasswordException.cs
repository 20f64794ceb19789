using System;
using System.Runtime.Serialization;

namespace SyriFen.PIM.LotusNotes
{
	/// <summary>
	/// Thrown when the Notes session cannot be opened with the configured password, so the caller
	/// can ask the user for it again.
	/// </summary>
	[Serializable()]
	public class NotesBadPasswordException : PIMException
	{
		public NotesBadPasswordException(String message, Exception innerException) : base(message, innerException) {}

		public NotesBadPasswordException(SerializationInfo info, StreamingContext context) : base(info, context) {}
	}
}
