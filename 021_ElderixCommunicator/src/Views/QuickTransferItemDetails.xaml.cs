/*
 * Code-behind for the quick transfer item dialog; beyond building its XAML it only answers close
 * requests by passing itself and the request's result to DialogCloser.Close.
 */
namespace Elderix.Communicator.Views
{
    using System;
    using System.Windows;
    using System.Windows.Input;
    using Elderix.Communicator.Views.Interfaces;
    using Elderix.Communicator.Views.ViewModels;

    /// <summary>
    /// Adds or edits a quick transfer item.
    /// </summary>
    public partial class QuickTransferItemDetails : Window, IModalDialog
    {
        public QuickTransferItemDetails()
        {
            this.InitializeComponent();
        }

        public void HandleCloseRequest(object sender, CloseRequestEventArgs args)
        {
            DialogCloser.Close(this, args.Result);
        }
    }
}
