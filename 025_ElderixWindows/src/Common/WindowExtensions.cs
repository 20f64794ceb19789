using System;
using System.Windows;

namespace Elderix.Windows.Common
{
    /// <summary>
    /// Window operations shared by the title bar controls.
    /// </summary>
    public static class WindowExtensions
    {
        /// <summary>
        /// Asks the window to close and tells whether it did; a Closing handler or an OnClosing
        /// override that cancels leaves the window open and returns false.
        /// </summary>
        public static bool TryClose(this Window window)
        {
            bool closed = false;
            EventHandler onClosed = (sender, args) => closed = true;
            window.Closed += onClosed;
            try
            {
                window.Close();
            }
            finally
            {
                window.Closed -= onClosed;
            }

            return closed;
        }
    }
}
