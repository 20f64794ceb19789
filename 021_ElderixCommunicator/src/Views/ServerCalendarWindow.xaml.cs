/*
 * Code-behind of the calendar credentials dialog; it only builds its XAML and, when a close
 * request arrives, hands itself and the request's result to DialogCloser.Close.
 */
namespace Elderix.Communicator.Views
{
    using System;
    using System.Windows;
    using System.Windows.Input;
    using Elderix.Communicator.Views.Interfaces;
    using Elderix.Communicator.Views.ViewModels;

    /// <summary>
    /// Asks for the credentials of the server calendar.
    /// </summary>
    public partial class ServerCalendarWindow : Window, IModalDialog
    {
        public ServerCalendarWindow()
        {
            this.InitializeComponent();
        }

        public void HandleCloseRequest(object sender, CloseRequestEventArgs args)
        {
            DialogCloser.Close(this, args.Result);
        }
    }
}
