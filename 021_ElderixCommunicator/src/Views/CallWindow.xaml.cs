namespace Elderix.Communicator.Views
{
    using System;
    using System.Windows;
    using System.Windows.Input;
    using Elderix.Communicator.Views.Interfaces;
    using Elderix.Communicator.Views.ViewModels;

    /// <summary>
    /// The window of one call: its parties, state, call controls, dial pad and notes.
    /// </summary>
    public partial class CallWindow : Window, IModalDialog
    {
        public CallWindow()
        {
            this.InitializeComponent();
        }

        public void HandleCloseRequest(object sender, CloseRequestEventArgs args)
        {
            DialogCloser.Close(this, args.Result);
        }
    }
}
