/*
 * Code-behind for a dialog window. The view model's close request goes through DialogCloser, so
 * its result reaches a modal caller, while the close button just closes the window.
 */
namespace Elderix.Communicator.Views
{
    using System;
    using System.Windows;
    using System.Windows.Input;
    using Elderix.Communicator.Views.Interfaces;
    using Elderix.Communicator.Views.ViewModels;

    /// <summary>
    /// Shows the access codes and addresses of a conference.
    /// </summary>
    public partial class ConferenceInformationWindow : Window, IModalDialog
    {
        public ConferenceInformationWindow()
        {
            this.InitializeComponent();
        }

        public void HandleCloseRequest(object sender, CloseRequestEventArgs args)
        {
            DialogCloser.Close(this, args.Result);
        }

        /// <summary>
        /// Closes without setting a dialog result.
        /// </summary>
        private void HandleCloseClick(object sender, RoutedEventArgs e)
        {
            this.Close();
        }
    }
}
