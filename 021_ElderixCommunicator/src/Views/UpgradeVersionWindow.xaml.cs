/*
 * Code-behind of the upgrade dialog: it builds its XAML and, on a close request, passes itself and
 * the request's result to DialogCloser.Close.
 */
namespace Elderix.Communicator.Views
{
    using System;
    using System.Windows;
    using System.Windows.Input;
    using Elderix.Communicator.Views.Interfaces;
    using Elderix.Communicator.Views.ViewModels;

    /// <summary>
    /// Downloads and starts a new version of the program.
    /// </summary>
    public partial class UpgradeVersionWindow : Window, IModalDialog
    {
        public UpgradeVersionWindow()
        {
            this.InitializeComponent();
        }

        public void HandleCloseRequest(object sender, CloseRequestEventArgs args)
        {
            DialogCloser.Close(this, args.Result);
        }
    }
}
