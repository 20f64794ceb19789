/*
 * Event arguments carrying one SoftphoneStatus value, fixed in the constructor and exposed
 * read-only.
 */
using System;

namespace SyriFen.Telephony
{
    public class SoftphoneStatusChangedEventArgs : EventArgs
    {
        private SoftphoneStatus status;

        public SoftphoneStatusChangedEventArgs(SoftphoneStatus s)
        {
            this.status = s;
        }

        public SoftphoneStatus SoftphoneStatus
        {
            get { return this.status; }
        }
    }
}
