/*
 * The code-behind of a modal dialog window. The constructor builds the window from its XAML, and a
 * close request that carries a result is handed on, with this window, to DialogCloser.
 */
namespace Elderix.Communicator.Views
{
    using System;
    using System.Windows;
    using System.Windows.Input;
    using Elderix.Communicator.Views.Interfaces;
    using Elderix.Communicator.Views.ViewModels;

    /// <summary>
    /// Downloads and installs the video conferencing client.
    /// </summary>
    public partial class DownloadVidyoWindow : Window, IModalDialog
    {
        public DownloadVidyoWindow()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// This is public so that it can be attached as the close request handler. The args.Result
        /// value is what DialogCloser receives.
        /// </summary>
        public void HandleCloseRequest(object sender, CloseRequestEventArgs args)
        {
            DialogCloser.Close(this, args.Result);
        }
    }
}
