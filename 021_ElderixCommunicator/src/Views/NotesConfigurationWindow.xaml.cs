/*
 * Modal window whose public handlers close it with the result carried by a close request and
 * switch its cursor between wait and arrow, so that whatever raises those events drives the
 * dialog.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace Elderix.Communicator.Views
{
    using Elderix.Communicator.Views.Interfaces;
    using Elderix.Communicator.Views.ViewModels;

    /// <summary>
    /// Interaction logic for NotesConfigurationWindow.xaml
    /// </summary>
    public partial class NotesConfigurationWindow : Window, IWaitableModalDialog
    {
        public NotesConfigurationWindow()
        {
            this.InitializeComponent();
        }

        public void HandleCloseRequest(object sender, ViewModels.CloseRequestEventArgs args)
        {
            // WPF allows setting DialogResult only on a window opened with ShowDialog; otherwise
            // it throws.
            this.DialogResult = args.Result;
            this.Close();
        }

        public void HandleShowWaitCursor(object sender, EventArgs args)
        {
            this.Cursor = System.Windows.Input.Cursors.Wait;
        }

        public void HandleStopShowingWaitCursor(object sender, EventArgs args)
        {
            this.Cursor = System.Windows.Input.Cursors.Arrow;
        }
    }
}
