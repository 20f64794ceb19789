/*
 * Code-behind for a modal error-report dialog that switches between a wait cursor and the arrow,
 * and closes with the result a close request carries.
 */
namespace Elderix.Communicator.Views
{
    using System;
    using System.Windows;
    using System.Windows.Input;
    using Elderix.Communicator.Views.ViewModels;


    /// <summary>
    /// Interaction logic for ErrorReporterWindow.xaml
    /// </summary>
    public partial class ErrorReporterWindow : Interfaces.IWaitableModalDialog
    {
        public ErrorReporterWindow()
        {
            this.InitializeComponent();
        }

        public void HandleCloseRequest(object sender, CloseRequestEventArgs args)
        {
            this.DialogResult = args.Result;
            this.Close();
        }

        public void HandleShowWaitCursor(object sender, EventArgs args)
        {
            this.Cursor = Cursors.Wait;
        }

        public void HandleStopShowingWaitCursor(object sender, EventArgs args)
        {
            // Sets the arrow outright rather than restoring a saved cursor, so one stop undoes any
            // number of show calls.
            this.Cursor = Cursors.Arrow;
        }
    }
}
