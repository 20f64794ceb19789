namespace Elderix.Communicator.WebServices
{
    using System;
    using System.Runtime.Serialization;

    /// <summary>
    /// What went wrong in a call to one of the web services.
    /// </summary>
    public enum WebServiceExceptionType
    {
        /// <summary>The cause is not known.</summary>
        Unknown,

        /// <summary>The server refused the user name or password.</summary>
        AuthenticationFailed,

        /// <summary>The server answered the request with a fault; the inner exception carries its detail.</summary>
        ServerFault,

        /// <summary>The server could not be reached.</summary>
        ServerNotReachable,

        /// <summary>The server did not answer in time.</summary>
        Timeout,

        /// <summary>The connection failed while the request was under way.</summary>
        CommunicationError
    }

    /// <summary>
    /// Raised by <see cref="WebServicesService"/> when a web service request fails. The exception that
    /// the generated client raised (e.g. a <c>FaultException&lt;ErrorValue&gt;</c>) is the inner exception.
    /// </summary>
    [Serializable]
    public class WebServiceException : Exception
    {
        public WebServiceException(WebServiceExceptionType exceptionType, string message, Exception innerException)
            : base(message, innerException)
        {
            ExceptionType = exceptionType;
        }

        protected WebServiceException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
            ExceptionType = (WebServiceExceptionType)info.GetInt32("ExceptionType");
        }

        public WebServiceExceptionType ExceptionType { get; private set; }

        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);
            info.AddValue("ExceptionType", (int)ExceptionType);
        }
    }
}
