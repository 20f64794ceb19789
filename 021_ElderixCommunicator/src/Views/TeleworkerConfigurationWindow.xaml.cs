/*
 * Code-behind of the teleworker gateway dialog; it builds its XAML and closes through
 * DialogCloser.Close with the result each close request carries.
 */
namespace Elderix.Communicator.Views
{
    using System;
    using System.Windows;
    using System.Windows.Input;
    using Elderix.Communicator.Views.Interfaces;
    using Elderix.Communicator.Views.ViewModels;

    /// <summary>
    /// The teleworker gateway of the softphone.
    /// </summary>
    public partial class TeleworkerConfigurationWindow : Window, IModalDialog
    {
        public TeleworkerConfigurationWindow()
        {
            this.InitializeComponent();
        }

        public void HandleCloseRequest(object sender, CloseRequestEventArgs args)
        {
            DialogCloser.Close(this, args.Result);
        }
    }
}
