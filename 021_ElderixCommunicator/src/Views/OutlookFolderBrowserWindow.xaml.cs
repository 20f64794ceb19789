/*
 * Modal folder picker that closes itself through HandleCloseRequest, passing the request's result
 * on as DialogResult, and enables OK only while a tree item is selected.
 */
using System.Windows;
using Elderix.Communicator.Views.Interfaces;
using Elderix.Communicator.Views.ViewModels;

namespace Elderix.Communicator.Views
{
    /// <summary>
    /// Interaction logic for OutlookFolderBrowserWindow.xaml
    /// </summary>
    public partial class OutlookFolderBrowserWindow : Window, IModalDialog, IModalWindow
    {
        public OutlookFolderBrowserWindow()
        {
            InitializeComponent();
        }

        public void HandleCloseRequest(object sender, CloseRequestEventArgs args)
        {
            // WPF lets DialogResult be set only on a window opened with ShowDialog, and throws
            // otherwise.
            DialogResult = args.Result;
            Close();
        }

        private void tree_SelectedItemChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            // Clearing the selection makes NewValue null, which disables OK again.
            OkCmd.IsEnabled = e.NewValue != null;
        }
    }
}
