namespace Elderix.SoftPhone.Sip
{
    using System;

    /// <summary>
    /// Information about a connected event
    /// </summary>
    public class ConnectedEventArgs : EventArgs
    {
        /// <summary>
        /// Network registration expiration interval
        /// </summary>
        public readonly int ExpiresInterval;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="expiresInterval">Registration Expiration interval in seconds</param>
        public ConnectedEventArgs(int expiresInterval)
        {
            // The value is stored exactly as passed, with no range check, so zero or a negative
            // number reaches handlers unchanged.
            this.ExpiresInterval = expiresInterval;
        }
    }
}
