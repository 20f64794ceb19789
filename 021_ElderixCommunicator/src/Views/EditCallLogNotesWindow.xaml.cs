/*
 * The code-behind of the dialog that edits call log notes. InitializeComponent builds the XAML
 * window, and close requests hand their result, with this window, to DialogCloser.
 */
namespace Elderix.Communicator.Views
{
    using System;
    using System.Windows;
    using System.Windows.Input;
    using Elderix.Communicator.Views.Interfaces;
    using Elderix.Communicator.Views.ViewModels;

    /// <summary>
    /// Edits the notes of a call history entry.
    /// </summary>
    public partial class EditCallLogNotesWindow : Window, IModalDialog
    {
        public EditCallLogNotesWindow()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// The sender is ignored. Only the Result carried in the close request reaches
        /// DialogCloser.
        /// </summary>
        public void HandleCloseRequest(object sender, CloseRequestEventArgs args)
        {
            DialogCloser.Close(this, args.Result);
        }
    }
}
