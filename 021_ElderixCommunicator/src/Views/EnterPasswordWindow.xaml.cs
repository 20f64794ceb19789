/*
 * The code-behind of the password re-entry dialog. The constructor loads the XAML, and a close
 * request hands its Result, with this window, to DialogCloser.
 */
namespace Elderix.Communicator.Views
{
    using System;
    using System.Windows;
    using System.Windows.Input;
    using Elderix.Communicator.Views.Interfaces;
    using Elderix.Communicator.Views.ViewModels;

    /// <summary>
    /// Asks for the password again.
    /// </summary>
    public partial class EnterPasswordWindow : Window, IModalDialog
    {
        public EnterPasswordWindow()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// This forwards args.Result, so the caller gets whatever result the close request
        /// supplied.
        /// </summary>
        public void HandleCloseRequest(object sender, CloseRequestEventArgs args)
        {
            DialogCloser.Close(this, args.Result);
        }
    }
}
