/*
 * Modal window whose only logic is HandleCloseRequest, which copies the request's result to
 * DialogResult and closes, so the caller of ShowDialog receives that result.
 */
using System.Windows;
using Elderix.Communicator.Views.Interfaces;
using Elderix.Communicator.Views.ViewModels;

namespace Elderix.Communicator.Views
{
    /// <summary>
    /// Interaction logic for ResetPasswordWindow.xaml
    /// </summary>
    public partial class ResetPasswordWindow : Window, IModalDialog, IModalWindow
    {
        public ResetPasswordWindow()
        {
            InitializeComponent();
        }

        public void HandleCloseRequest(object sender, CloseRequestEventArgs args)
        {
            DialogResult = args.Result;
            Close();
        }
    }
}
