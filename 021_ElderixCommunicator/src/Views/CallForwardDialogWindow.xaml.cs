using System.Windows;
using Common.Logging;
using Elderix.Communicator.Views.Interfaces;

namespace Elderix.Communicator.Views
{
    /// <summary>
    /// Interaction logic for CallForwardDialogWindow.xaml
    /// </summary>
    public partial class CallForwardDialogWindow : Window, IModalDialog
    {

        /// <summary>
        /// Initializes a new instance of the <see cref="CallForwardDialogWindow"/> class.
        /// </summary>
        public CallForwardDialogWindow()
        {
            this.InitializeComponent();
            // This is set after InitializeComponent, so it overrides any SizeToContent given in
            // the XAML and the window fits its content.
            SizeToContent = SizeToContent.WidthAndHeight;
        }

        /// <summary>
        /// Handles the close request.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="args">The instance containing the event data.</param>
        public void HandleCloseRequest(object sender, Elderix.Communicator.Views.ViewModels.CloseRequestEventArgs args)
        {
            // The window closes whatever the request arguments contain.
            this.Close();
        }
    }
}
