namespace Elderix.Communicator.Views
{
    using System.Windows.Controls;

    /// <summary>
    /// The account's picture, name and status at the top of the main window; it shows the main
    /// window's view model.
    /// </summary>
    public partial class StatusPanel : UserControl
    {
        public StatusPanel()
        {
            this.InitializeComponent();
        }
    }
}
