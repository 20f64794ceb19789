/*
 * Code-behind for a user control whose constructor only builds the content declared in its markup;
 * it defines no state or handlers of its own.
 */
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Forms;
using Common.Logging;
using Elderix.Communicator.Settings;
using Elderix.Windows.Controls;
using Newtonsoft.Json;
using Application = System.Windows.Application;
using KeyEventArgs = System.Windows.Input.KeyEventArgs;
using MessageBox = System.Windows.MessageBox;
using UserControl = System.Windows.Controls.UserControl;

namespace Elderix.Communicator.Views
{
    /// <summary>
    /// Interaction logic for KMConfig.xaml
    /// </summary>
    public partial class KMConfig : UserControl
    {
        public KMConfig()
        {
            // Named elements from the markup stay null until this call returns.
            this.InitializeComponent();
        }
    }
}
