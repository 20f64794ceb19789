using System;

namespace Elderix.Communicator.Views.Interfaces
{
    /// <summary>
    /// A modal window that has busy cursor feedback.
    /// </summary>
    public interface IWaitableModalDialog : IModalDialog
    {
        /// <summary>
        /// Notifies that the window should show the busy cursor.
        /// </summary>
        void HandleShowWaitCursor(object sender, EventArgs e);

        /// <summary>
        /// Notifies that the window should restore the cursor.
        /// </summary>
        void HandleStopShowingWaitCursor(object sender, EventArgs e);
    }
}
