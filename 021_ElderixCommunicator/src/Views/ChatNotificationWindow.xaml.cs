namespace Elderix.Communicator.Views
{
    using System;
    using System.Windows;
    using System.Windows.Input;
    using Elderix.Communicator.Views.Interfaces;
    using Elderix.Communicator.Views.ViewModels;

    /// <summary>
    /// The popup for a new chat message; a click on the sender opens the chat window.
    /// </summary>
    public partial class ChatNotificationWindow : NotificationWindow, IModalDialog
    {
        public ChatNotificationWindow()
        {
            this.InitializeComponent();
        }

        public void HandleCloseRequest(object sender, CloseRequestEventArgs args)
        {
            this.Close();
        }
    }
}
