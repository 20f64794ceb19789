/*
 * Event data carrying an ErrorReason, which is fixed at construction because the setter is
 * private; IPhone's Error event uses this type.
 */
using System;

namespace Elderix.Phone.Programming
{
    public class ErrorEventArgs : EventArgs
    {
        #region Properties

        public ErrorReason Reason { get; private set; }

        #endregion

        #region Constructor

        public ErrorEventArgs(ErrorReason reason)
        {
            this.Reason = reason;
        }

        #endregion
    }
}
