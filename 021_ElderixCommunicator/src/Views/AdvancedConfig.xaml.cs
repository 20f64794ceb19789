using System.Windows.Controls;

namespace Elderix.Communicator.Views
{
    /// <summary>
    /// Interaction logic for AdvancedConfig.xaml
    /// </summary>
    public partial class AdvancedConfig : UserControl
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="AdvancedConfig" /> class.
        /// </summary>
        public AdvancedConfig()
        {
            // InitializeComponent loads the XAML and must run before any named element is used.
            this.InitializeComponent();
        }
    }
}
