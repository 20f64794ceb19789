/*
 * Hosts the USB call-handling configuration view defined in its XAML.
 */
using System.Windows;
using System.Windows.Controls;
using Elderix.Communicator.Views;
using SyriFen.Library;

namespace Elderix.Communicator.Views
{
    /// <summary>
    /// HANDLE CALLS -> USB configuration
    /// </summary>
    public partial class HandleCallsConfig : UserControl
    {
        /// <summary>
        /// Loads the XAML-defined layout and named controls.
        /// </summary>
        public HandleCallsConfig()
        {
            InitializeComponent();                      
        }

        private void usbCombo_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {          
        }
    }
}
