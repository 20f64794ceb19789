using System;


namespace SyriFen.Telephony
{
    /// <summary>
    /// DTMFDigitEventArgs class
    /// </summary>
    public class DTMFDigitEventArgs : EventArgs
    {
        private string digit;


        //methods
        public DTMFDigitEventArgs(string d)
        {
            this.digit = d;
        }


        /// <summary>
        /// Summary for Digit property
        /// </summary>
        public string Digit
        {
            get {return this.digit; }
        }

    }
}
