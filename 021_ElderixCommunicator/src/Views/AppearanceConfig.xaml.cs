using System.Windows.Controls;

namespace Elderix.Communicator.Views
{
    /// <summary>
    /// Interaction logic for AppearanceConfig.xaml
    /// </summary>
    public partial class AppearanceConfig : UserControl
    {
        public AppearanceConfig()
        {
            // Loads the XAML markup; named elements are null before this call.
            InitializeComponent();
        }
    }
}
