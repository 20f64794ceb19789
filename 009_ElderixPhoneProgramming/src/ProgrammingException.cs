/*
 * An exception type whose only constructor takes a message and passes it to Exception.
 */
using System;

namespace Elderix.Phone.Programming
{
    public class ProgrammingException : Exception
    {
        #region Constructor

        public ProgrammingException(string message) : base(message)
        {
			
        }

        #endregion

    }
}
