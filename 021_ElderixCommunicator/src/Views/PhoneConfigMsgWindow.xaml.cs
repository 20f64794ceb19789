/*
 * Code-behind for a modal message window: it builds its XAML and closes through DialogCloser,
 * either with the result a close request carries or with true when OK is clicked.
 */
namespace Elderix.Communicator.Views
{
    using System;
    using System.Windows;
    using System.Windows.Input;
    using Elderix.Communicator.Views.Interfaces;
    using Elderix.Communicator.Views.ViewModels;

    /// <summary>
    /// Tells the outcome of programming the desk phone.
    /// </summary>
    public partial class PhoneConfigMsgWindow : Window, IModalDialog
    {
        public PhoneConfigMsgWindow()
        {
            this.InitializeComponent();
        }

        public void HandleCloseRequest(object sender, CloseRequestEventArgs args)
        {
            DialogCloser.Close(this, args.Result);
        }

        private void HandleOkClick(object sender, RoutedEventArgs e)
        {
            // OK always closes with a true result, whatever the view model holds.
            DialogCloser.Close(this, true);
        }
    }
}
