/*
 * Code-behind for a modal change-password dialog whose only logic is closing on request.
 */
namespace Elderix.Communicator.Views
{
    using System.Windows;
    using Elderix.Communicator.Views.ViewModels;


    /// <summary>
    /// Interaction logic for ChangePasswordDialog.xaml
    /// </summary>
    public partial class ChangePasswordDialog : Interfaces.IModalDialog
    {
        public ChangePasswordDialog()
        {
            this.InitializeComponent();
        }

        public void HandleCloseRequest(object sender, CloseRequestEventArgs args)
        {
            // The result is set before Close so that the ShowDialog caller receives it.
            this.DialogResult = args.Result;
            this.Close();
        }
    }
}
