/*
 * Modal dialog that copies the close request's result into DialogResult and then closes.
 */
using Elderix.Communicator.Views.Interfaces;
using Elderix.Communicator.Views.ViewModels;
using System.Windows;

namespace Elderix.Communicator.Views
{
    /// <summary>
    /// Interaction logic for CallWithInfoWindow.xaml
    /// </summary>
    public partial class CallWithInfoWindow : Window, IModalDialog
    {
        public CallWithInfoWindow()
        {
            InitializeComponent();
        }

        #region IModalDialog Members
        public void HandleCloseRequest(object sender, CloseRequestEventArgs args)
        {
            // This lets the code that opened the window with ShowDialog read the outcome as its
            // return value.
            DialogResult = args.Result;
            Close();
        }
        #endregion
    }
}
