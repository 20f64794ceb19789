using System;
using System.Data.SqlTypes;
using System.Globalization;
using System.Runtime.Serialization;

namespace SyriFen.PIM
{
	/// <summary>
	/// Derives from GeneralFailureException, so handlers for that type also catch this one.
	/// </summary>
	[Serializable()]
	public sealed class SourceNotAvailableException : GeneralFailureException
	{
		/// <summary>
		/// A null id gives the generic SourceNotAvailable text; any other id is formatted into
		/// SourceNotAvailableInURL.
		/// </summary>
		static string Format(string id)
		{
			return (id == null) ? BaseClasses.ExceptionStrings.SourceNotAvailable :
				String.Format(CultureInfo.InvariantCulture, BaseClasses.ExceptionStrings.SourceNotAvailableInURL, id);
		}

        /// <summary>
        /// Create an instance.
        /// </summary>
		public SourceNotAvailableException() : base(Format(null)) {}

        /// <summary>
        /// Create an instance.
        /// </summary>
		public SourceNotAvailableException(string id) : base(Format(id)) {}

        /// <summary>
        /// Create an instance.
        /// </summary>
		public SourceNotAvailableException(string msg, Exception ex) : base(msg, ex) {}

        /// <summary>
        /// Create an instance.
        /// </summary>
        public SourceNotAvailableException(SerializationInfo info, StreamingContext context) : base(info, context) { }
	}
}
