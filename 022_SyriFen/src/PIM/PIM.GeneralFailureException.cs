using System;
using System.Runtime.Serialization;


namespace SyriFen.PIM
{
	/// <summary>
	/// Thrown when something goes wrong that the PIMWrapper can't fix.
	/// </summary>
	[Serializable()]
	public class GeneralFailureException : PIMException
	{
        /// <summary>
        /// Create an instance.
        /// </summary>
		public GeneralFailureException() : base(BaseClasses.ExceptionStrings.GeneralFailure) {}

        /// <summary>
        /// Create an instance.
        /// </summary>
		public GeneralFailureException(String msg) : base(msg) {}

        /// <summary>
        /// Create an instance.
        /// </summary>
		public GeneralFailureException(Exception ex) : base(BaseClasses.ExceptionStrings.GeneralFailure, ex) {}

        /// <summary>
        /// Create an instance.
        /// </summary>
		public GeneralFailureException(String msg, Exception ex) : base(msg, ex) {}

        /// <summary>
        /// Create an instance.
        /// </summary>
		public GeneralFailureException(SerializationInfo info, StreamingContext context) : base(info, context) {}
	}
}
