namespace Elderix.Communicator.Views
{
    using System;
    using System.Windows;

    /// <summary>
    /// Closes a window on its view model's close request. A window opened with ShowDialog hands the
    /// request's result back to ShowDialog; a window opened with Show has no dialog result (WPF
    /// throws when one is set) and just closes.
    /// </summary>
    internal static class DialogCloser
    {
        public static void Close(Window window, bool? result)
        {
            try
            {
                window.DialogResult = result;
            }
            catch (InvalidOperationException)
            {
                // Not shown as a dialog.
            }

            window.Close();
        }
    }
}
