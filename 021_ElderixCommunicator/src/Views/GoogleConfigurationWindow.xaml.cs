/*
 * The code-behind of the Google contacts dialog, which can also show a busy state. Close requests
 * pass their result, with this window, to DialogCloser. A wait notification switches the window's
 * cursor to the wait cursor, and a stop notification puts back the arrow.
 */
namespace Elderix.Communicator.Views
{
    using System;
    using System.Windows;
    using System.Windows.Input;
    using Elderix.Communicator.Views.Interfaces;
    using Elderix.Communicator.Views.ViewModels;

    /// <summary>
    /// Connects the Google contacts source.
    /// </summary>
    public partial class GoogleConfigurationWindow : Window, IWaitableModalDialog
    {
        public GoogleConfigurationWindow()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// The requested result is forwarded unchanged, together with this window.
        /// </summary>
        public void HandleCloseRequest(object sender, CloseRequestEventArgs args)
        {
            DialogCloser.Close(this, args.Result);
        }

        /// <summary>
        /// Setting the window's Cursor shows the wait cursor over the window's content. The cursor
        /// stays until HandleStopShowingWaitCursor runs.
        /// </summary>
        public void HandleShowWaitCursor(object sender, EventArgs e)
        {
            this.Cursor = Cursors.Wait;
        }

        /// <summary>
        /// This restores the plain arrow rather than any earlier cursor, so calls that overlap end
        /// the wait state on the first stop.
        /// </summary>
        public void HandleStopShowingWaitCursor(object sender, EventArgs e)
        {
            this.Cursor = Cursors.Arrow;
        }
    }
}
