/*
 * Exception with no message or data of its own; callers recognise it by its type.
 */
using System;


namespace SyriFen.BrataLio
{
    public class InvalidPhoneKeyException : System.Exception
    {
        /// <summary>
        /// InvalidPhoneKeyException class
        /// </summary>
        public InvalidPhoneKeyException()
        {
        }
    }
}
