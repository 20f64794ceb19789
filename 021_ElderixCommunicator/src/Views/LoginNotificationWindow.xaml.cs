namespace Elderix.Communicator.Views
{
    using System;
    using System.Windows;
    using System.Windows.Input;
    using Elderix.Communicator.Views.Interfaces;
    using Elderix.Communicator.Views.ViewModels;

    /// <summary>
    /// The popup that tells that a contact logged in or out.
    /// </summary>
    public partial class LoginNotificationWindow : NotificationWindow, IModalDialog
    {
        public LoginNotificationWindow()
        {
            this.InitializeComponent();
        }

        public void HandleCloseRequest(object sender, CloseRequestEventArgs args)
        {
            this.Close();
        }
    }
}
