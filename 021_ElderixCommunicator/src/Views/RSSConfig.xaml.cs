/*
 * User control with no logic of its own beyond loading the visual tree defined in its XAML.
 */
using System.Windows;
using System.Windows.Controls;

namespace Elderix.Communicator.Views
{
    using Elderix.Communicator.Models;
    using Ninject;
    using Elderix.Communicator.Services;

    /// <summary>
    /// Interaction logic for RSSConfig.xaml
    /// </summary>
    public partial class RSSConfig : UserControl
    {
        public RSSConfig()
        {
            InitializeComponent();
        }
    }
}
