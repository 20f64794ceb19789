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
    }
}
