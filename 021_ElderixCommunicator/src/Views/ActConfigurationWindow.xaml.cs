/*
 * Modal configuration window that closes with the result from the close request. It switches its
 * cursor between wait and arrow when asked to start or stop showing a busy state.
 */
using Elderix.Communicator.Views.Interfaces;
using Elderix.Communicator.Views.ViewModels;
using System;
using System.Windows;
using System.Windows.Input;

namespace Elderix.Communicator.Views
{
    /// <summary>
    /// Interaction logic for ActConfigurationWindow.xaml
    /// </summary>
    public partial class ActConfigurationWindow : Window, IWaitableModalDialog
    {
        public ActConfigurationWindow()
        {
            InitializeComponent();
        }

        #region IModalDialog Members
        public void HandleCloseRequest(object sender, CloseRequestEventArgs args)
        {
            // Setting DialogResult passes the value back to the caller of ShowDialog, and it
            // throws if the window was not opened with ShowDialog.
            DialogResult = args.Result;
            Close();
        }
        #endregion
        #region IWaitableModalDialog Members
        public void HandleShowWaitCursor(object sender, EventArgs args)
        {
            this.Cursor = Cursors.Wait;
        }

        public void HandleStopShowingWaitCursor(object sender, EventArgs args)
        {
            this.Cursor = Cursors.Arrow;
        }
        #endregion
    }
}
