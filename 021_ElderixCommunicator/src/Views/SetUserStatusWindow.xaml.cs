/*
 * Code-behind of the user status dialog, which builds its XAML and closes by passing itself and
 * the close request's result to DialogCloser.Close.
 */
namespace Elderix.Communicator.Views
{
    using System;
    using System.Windows;
    using System.Windows.Input;
    using Elderix.Communicator.Views.Interfaces;
    using Elderix.Communicator.Views.ViewModels;

    /// <summary>
    /// Sets another user's status.
    /// </summary>
    public partial class SetUserStatusWindow : Window, IModalDialog
    {
        public SetUserStatusWindow()
        {
            this.InitializeComponent();
        }

        public void HandleCloseRequest(object sender, CloseRequestEventArgs args)
        {
            DialogCloser.Close(this, args.Result);
        }
    }
}
