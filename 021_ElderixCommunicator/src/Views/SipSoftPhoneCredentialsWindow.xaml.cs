/*
 * Code-behind of the softphone credentials dialog; besides building its XAML it only forwards
 * close requests, with their result, to DialogCloser.Close.
 */
namespace Elderix.Communicator.Views
{
    using System;
    using System.Windows;
    using System.Windows.Input;
    using Elderix.Communicator.Views.Interfaces;
    using Elderix.Communicator.Views.ViewModels;

    /// <summary>
    /// Asks for the SIP softphone credentials.
    /// </summary>
    public partial class SipSoftPhoneCredentialsWindow : Window, IModalDialog
    {
        public SipSoftPhoneCredentialsWindow()
        {
            this.InitializeComponent();
        }

        public void HandleCloseRequest(object sender, CloseRequestEventArgs args)
        {
            DialogCloser.Close(this, args.Result);
        }
    }
}
