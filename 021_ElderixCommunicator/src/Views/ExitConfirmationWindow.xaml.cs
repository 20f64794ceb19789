namespace Elderix.Communicator.Views
{
    using System.Security.Permissions;
    using System.Windows;

    using Elderix.Communicator.Views.Interfaces;

    /// <summary>
    /// Interaction logic for ExitConfirmationWindow.xaml
    /// </summary>
    public partial class ExitConfirmationWindow : Window, IModalWindow
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ExitConfirmationWindow"/> class.
        /// </summary>
        public ExitConfirmationWindow()
        {
            // AcceptCmd and CancelCmd exist only after InitializeComponent loads the XAML, so it
            // must run first.
            InitializeComponent();
        }

        /// <summary>
        /// Confirms the exit: ShowDialog returns true. Cancel (IsCancel) returns false.
        /// </summary>
        private void HandleAcceptClick(object sender, RoutedEventArgs e)
        {
            this.DialogResult = true;
        }
    }
}
