namespace SyriFen.YA3.Services
{
    using System;

    /// <summary>
    /// Event args used when a user has clicked and released on a
    /// DTMF button.
    /// </summary>
    public class DTMFButtonPressEventArgs : System.EventArgs
    {
        /// <summary>
        /// Readonly, so every handler of one event sees the same digit.
        /// </summary>
        private readonly string digit;

        /// <summary>
        /// Gets the DTMF digit that the user pressed.
        /// </summary>
        public string Digit 
        {
            get
            {
                return this.digit;
            }
        }

        /// <summary>
        /// Parameterized Constructor 
        /// </summary>
        /// <param name="digit">The touch layer DTMF digit.</param>
        public DTMFButtonPressEventArgs(string digit)
        {
            // Stored without checks; null or multi-character strings reach handlers unchanged.
            this.digit = digit;
        }
    }
}
