/*
 * Code-behind for the contact details dialog, which closes when its view model asks.
 */
namespace Elderix.Communicator.Views
{
    using System;
    using System.Windows;
    using System.Windows.Input;
    using Elderix.Communicator.Views.Interfaces;
    using Elderix.Communicator.Views.ViewModels;

    /// <summary>
    /// Shows and edits a contact's details.
    /// </summary>
    public partial class ContactInformation : Window, IModalDialog
    {
        public ContactInformation()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// The request's result becomes the dialog result when the window was opened modally.
        /// </summary>
        public void HandleCloseRequest(object sender, CloseRequestEventArgs args)
        {
            DialogCloser.Close(this, args.Result);
        }
    }
}
