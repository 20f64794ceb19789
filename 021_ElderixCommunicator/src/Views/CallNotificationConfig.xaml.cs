/*
 * User control whose code-behind only loads its XAML layout and holds no logic of its own.
 */
using Elderix.Communicator.Views.Interfaces;
using System.Windows.Controls;

namespace Elderix.Communicator.Views
{
    public partial class CallNotificationConfig : UserControl
    {
        public CallNotificationConfig()
        {
            InitializeComponent();
        }
    }
}
