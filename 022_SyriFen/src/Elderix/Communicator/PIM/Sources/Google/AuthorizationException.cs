/*
 * Exception raised by the Google contacts source when Google refuses access or no authorized
 * request exists yet. Its constructors pass the message and the inner exception straight to
 * Exception, so callers can catch authorization failures apart from other errors.
 */
using System;
using System.Diagnostics.CodeAnalysis;
namespace Elderix.Communicator.PIM.Sources.Google
{
    [SuppressMessage("Microsoft.Usage", "CA2237:MarkISerializableTypesWithSerializable", Justification = "Reviewed.")]
    [SuppressMessage("Microsoft.Design", "CA1032:ImplementStandardExceptionConstructors", Justification = "Reviewed.")]
    public class AuthorizationException : Exception
    {
        #region Constructors and Destructor

        public AuthorizationException()
        {
        }

        public AuthorizationException(string message)
            : base(message)
        {
        }

        public AuthorizationException(string message, Exception innerException)
            : base(message, innerException)
        {
        }

        #endregion
    }
}
