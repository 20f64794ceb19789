/*
 * The code-behind of the agent list editing dialog. After the XAML is built, a close request's
 * result is passed, with this window, to DialogCloser.
 */
namespace Elderix.Communicator.Views
{
    using System;
    using System.Windows;
    using System.Windows.Input;
    using Elderix.Communicator.Views.Interfaces;
    using Elderix.Communicator.Views.ViewModels;

    /// <summary>
    /// Edits the list of ACD agents.
    /// </summary>
    public partial class EditAgentsWindow : Window, IModalDialog
    {
        public EditAgentsWindow()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// This is attached as the close request handler. The event's Result value is forwarded
        /// unchanged as this window's outcome.
        /// </summary>
        public void HandleCloseRequest(object sender, CloseRequestEventArgs args)
        {
            DialogCloser.Close(this, args.Result);
        }
    }
}
