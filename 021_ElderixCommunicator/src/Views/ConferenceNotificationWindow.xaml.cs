/*
 * Code-behind for a notification popup that closes itself when its view model asks.
 */
namespace Elderix.Communicator.Views
{
    using System;
    using System.Windows;
    using System.Windows.Input;
    using Elderix.Communicator.Views.Interfaces;
    using Elderix.Communicator.Views.ViewModels;

    /// <summary>
    /// The popup for a conference invitation.
    /// </summary>
    public partial class ConferenceNotificationWindow : NotificationWindow, IModalDialog
    {
        public ConferenceNotificationWindow()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// The request's result is ignored: the popup closes with no dialog result set, unlike the
        /// windows that go through DialogCloser.
        /// </summary>
        public void HandleCloseRequest(object sender, CloseRequestEventArgs args)
        {
            this.Close();
        }
    }
}
