namespace Elderix.Communicator.Views
{
    using System;
    using System.Windows;
    using System.Windows.Input;
    using Elderix.Communicator.Views.Interfaces;
    using Elderix.Communicator.Views.ViewModels;

    /// <summary>
    /// Changes the voice mail PIN (ChangePinViewModel).
    /// </summary>
    public partial class ChangePinDialog : Window, IModalDialog
    {
        public ChangePinDialog()
        {
            this.InitializeComponent();
        }

        public void HandleCloseRequest(object sender, CloseRequestEventArgs args)
        {
            DialogCloser.Close(this, args.Result);
        }
    }
}
