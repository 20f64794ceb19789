/*
 * Hosts the wizard's window and closes it when a close request arrives, handing the request's
 * result to DialogCloser.
 */
namespace Elderix.Communicator.Views
{
    using System;
    using System.Windows;
    using System.Windows.Input;
    using Elderix.Communicator.Views.Interfaces;
    using Elderix.Communicator.Views.ViewModels;

    /// <summary>
    /// The first-run setup wizard: one page at a time.
    /// </summary>
    public partial class WizardWindow : Window, IModalDialog
    {
        public WizardWindow()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Matches the CloseRequest handler signature; args.Result is null when the view model
        /// calls RaiseCloseRequest() without a result.
        /// </summary>
        public void HandleCloseRequest(object sender, CloseRequestEventArgs args)
        {
            DialogCloser.Close(this, args.Result);
        }
    }
}
