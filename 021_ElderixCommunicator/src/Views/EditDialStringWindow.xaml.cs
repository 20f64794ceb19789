/*
 * Code-behind for a modal dial-string editing dialog that closes on request and hands back the
 * request's result.
 */
namespace Elderix.Communicator.Views
{
    using System.Windows;

    using Elderix.Communicator.Views.ViewModels;

    /// <summary>
    /// Interaction logic for EditDialStringWindow.xaml
    /// </summary>
    public partial class EditDialStringWindow : Interfaces.IModalDialog
    {
        public EditDialStringWindow()
        {
            this.InitializeComponent();
        }

        public void HandleCloseRequest(object sender, CloseRequestEventArgs args)
        {
            // Assigned first so that ShowDialog returns this value once Close runs.
            this.DialogResult = args.Result;
            this.Close();
        }
    }
}
