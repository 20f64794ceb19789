using System;

namespace SyriFen.Database
{
    /// <summary>
    /// A database operation failed; the provider's exception is the inner exception.
    /// </summary>
    [Serializable]
    public class DbOperationException : Exception
    {
        public DbOperationException(string message, Exception innerException)
            : base(message, innerException)
        {
        }
    }
}
