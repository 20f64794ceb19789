using System;
using System.Globalization;
using System.Runtime.Serialization;

namespace SyriFen.PIM
{
	/// <summary>
	/// Thrown when get an object by ID fails.
	/// </summary>
	[Serializable()]
	public sealed class ObjectNotFoundException : SpecificFailureException
	{
		/// <summary>
		/// A null id gives the generic ObjectNotFound text; any other id is formatted into
		/// ObjectNotFoundInURL. The (msg, ex) constructor uses msg unchanged.
		/// </summary>
		static string Format(string id)
		{
			return id == null ? BaseClasses.ExceptionStrings.ObjectNotFound : String.Format(CultureInfo.InvariantCulture, BaseClasses.ExceptionStrings.ObjectNotFoundInURL, id);
		}

        /// <summary>
        /// Create an instance.
        /// </summary>
		public ObjectNotFoundException() : base(Format(null)) {}

        /// <summary>
        /// Create an instance.
        /// </summary>
		public ObjectNotFoundException(string id) : base(Format(id)) {}

        /// <summary>
        /// Create an instance.
        /// </summary>
		public ObjectNotFoundException(string msg, Exception ex) : base(msg, ex) {}

        /// <summary>
        /// Create an instance.
        /// </summary>
        public ObjectNotFoundException(SerializationInfo info, StreamingContext context) : base(info, context) { }
	}
}
