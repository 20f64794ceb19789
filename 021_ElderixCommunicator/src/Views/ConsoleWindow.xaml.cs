namespace Elderix.Communicator.Views
{
    using System;
    using System.Windows;
    using System.Windows.Input;
    using Elderix.Communicator.Views.Interfaces;
    using Elderix.Communicator.Views.ViewModels;

    /// <summary>
    /// The attendant console: soft buttons, the calls, the dial string and pad, and the contacts of one group to transfer to.
    /// </summary>
    public partial class ConsoleWindow : SingleInstanceWindow, IModalDialog
    {
        public ConsoleWindow()
        {
            this.InitializeComponent();
        }

        public void HandleCloseRequest(object sender, CloseRequestEventArgs args)
        {
            DialogCloser.Close(this, args.Result);
        }
    }
}
