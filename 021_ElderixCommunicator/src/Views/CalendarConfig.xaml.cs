using System.Windows.Controls;

namespace Elderix.Communicator.Views
{
    /// <summary>
    /// Interaction logic for CalendarConfig.xaml
    /// </summary>
    public partial class CalendarConfig : UserControl
    {
        public CalendarConfig()
        {
            // Builds the elements declared in the XAML for this settings page.
            InitializeComponent();
        }
    }
}
