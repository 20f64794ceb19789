/*
 * The code-behind of the message box window. It builds the XAML content and, when a close is
 * requested, passes this window and the requested result to DialogCloser.
 */
namespace Elderix.Communicator.Views
{
    using System;
    using System.Windows;
    using System.Windows.Input;
    using Elderix.Communicator.Views.Interfaces;
    using Elderix.Communicator.Views.ViewModels;

    /// <summary>
    /// The program's message box (view name MessageBox, ElderixMessageBoxViewModel).
    /// </summary>
    public partial class ElderixMessageBox : Window, IModalDialog
    {
        public ElderixMessageBox()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// The Result of the close request becomes the value passed on for this message box. No
        /// other event data is used.
        /// </summary>
        public void HandleCloseRequest(object sender, CloseRequestEventArgs args)
        {
            DialogCloser.Close(this, args.Result);
        }
    }
}
