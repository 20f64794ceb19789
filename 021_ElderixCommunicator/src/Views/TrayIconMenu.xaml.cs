namespace Elderix.Communicator.Views
{
    using System.Windows.Controls;

    /// <summary>
    /// The menu of the notification area icon; its data context is the TrayIconViewModel.
    /// </summary>
    public partial class TrayIconMenu : ContextMenu
    {
        public TrayIconMenu()
        {
            this.InitializeComponent();
        }
    }
}
