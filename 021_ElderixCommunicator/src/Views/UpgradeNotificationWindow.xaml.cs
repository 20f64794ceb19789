namespace Elderix.Communicator.Views
{
    using System;
    using System.Windows;
    using System.Windows.Input;
    using Elderix.Communicator.Views.Interfaces;
    using Elderix.Communicator.Views.ViewModels;

    /// <summary>
    /// The popup near the notification area that offers a new version (view name UpgradeNotificationWindow, DialogWindows.UpgradePopup).
    /// </summary>
    public partial class UpgradeNotificationWindow : NotificationWindow, IModalDialog
    {
        public UpgradeNotificationWindow()
        {
            this.InitializeComponent();
        }

        public void HandleCloseRequest(object sender, CloseRequestEventArgs args)
        {
            this.Close();
        }
    }
}
