using System.Windows.Controls;

namespace Elderix.Communicator.Views
{
    /// <summary>
    /// Interaction logic for ChatSettingsConfig.xaml
    /// </summary>
    public partial class ChatSettingsConfig : UserControl
    {
        public ChatSettingsConfig()
        {
            // Loads the XAML markup; named elements are null until it runs.
            InitializeComponent();
        }
    }
}
