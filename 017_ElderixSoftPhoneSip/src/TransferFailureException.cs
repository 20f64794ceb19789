/*
 * Signals a failed call transfer, with a fixed message and the id of the affected call.
 */
using System;

namespace Elderix.SoftPhone.Sip
{
    public class TransferFailureException : Exception
    {
        public TransferFailureException(int callId)
            : base("Failure to transfer call.")
        {
            CallId = callId;
        }

        /// <summary>
        /// Set only by the constructor.
        /// </summary>
        public int CallId { get; private set; }
    }
}
