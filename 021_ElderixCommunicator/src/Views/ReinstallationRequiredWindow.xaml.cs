/*
 * Code-behind for a modal reinstallation notice window that swaps between wait and arrow cursors
 * and closes with the result a close request carries.
 */
namespace Elderix.Communicator.Views
{
    using System;
    using System.Windows;
    using System.Windows.Input;
    using Elderix.Communicator.Views.ViewModels;


    /// <summary>
    /// Interaction logic for ReinstallationRequiredWindow.xaml
    /// </summary>
    public partial class ReinstallationRequiredWindow : Interfaces.IWaitableModalDialog
    {
        public ReinstallationRequiredWindow()
        {
            this.InitializeComponent();
        }

        public void HandleCloseRequest(object sender, CloseRequestEventArgs args)
        {
            // DialogResult is assigned before Close so the ShowDialog caller gets the request's
            // result.
            this.DialogResult = args.Result;
            this.Close();
        }

        public void HandleShowWaitCursor(object sender, EventArgs args)
        {
            this.Cursor = Cursors.Wait;
        }

        public void HandleStopShowingWaitCursor(object sender, EventArgs args)
        {
            // Resets to the plain arrow rather than any earlier cursor.
            this.Cursor = Cursors.Arrow;
        }
    }
}
