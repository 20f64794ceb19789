namespace Elderix.Communicator.Views
{
    using System;
    using System.Windows;
    using System.Windows.Input;
    using Elderix.Communicator.Views.Interfaces;
    using Elderix.Communicator.Views.ViewModels;

    /// <summary>
    /// Programs the buttons of a USB headset or handset: each action is given the button pressed next.
    /// </summary>
    public partial class USBButtonProgrammingWindow : Window, IModalDialog
    {
        public USBButtonProgrammingWindow()
        {
            this.InitializeComponent();
        }

        public void HandleCloseRequest(object sender, CloseRequestEventArgs args)
        {
            DialogCloser.Close(this, args.Result);
        }
    }
}
