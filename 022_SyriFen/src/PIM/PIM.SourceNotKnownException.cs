using System;
using System.Data.SqlTypes;
using System.Runtime.Serialization;
using System.Globalization;

namespace SyriFen.PIM
{
    /// <summary>
    /// Thrown when it is determined that a source does not exist.
    /// </summary>
	[Serializable()]
	public sealed class SourceNotKnownException : GeneralFailureException
	{
		/// <summary>
		/// A null id gives the generic SourceNotKnown text; any other id is formatted into
		/// SourceNotKnownInURL. The (msg, ex) constructor uses msg unchanged and skips this
		/// formatting.
		/// </summary>
		static string Format(string id)
		{
            return (id == null) ? BaseClasses.ExceptionStrings.SourceNotKnown :
                String.Format(CultureInfo.InvariantCulture, BaseClasses.ExceptionStrings.SourceNotKnownInURL, id);
        }

        /// <summary>
        /// Create an instance.
        /// </summary>
		public SourceNotKnownException() : base(Format(null)) {}

        /// <summary>
        /// Create an instance.
        /// </summary>
		public SourceNotKnownException(string id) : base(Format(id)) {}

        /// <summary>
        /// Create an instance.
        /// </summary>
		public SourceNotKnownException(string msg, Exception ex) : base(msg, ex) {}

        /// <summary>
        /// Create an instance.
        /// </summary>
        public SourceNotKnownException(SerializationInfo info, StreamingContext context) : base(info, context) { }
	}
}
