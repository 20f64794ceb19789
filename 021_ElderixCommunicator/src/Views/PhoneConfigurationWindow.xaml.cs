/*
 * Code-behind for a modal phone configuration window that closes on request at most once and turns
 * clicks on three page elements into page changes on the view model's button pager. OnClosing
 * records a close that was not cancelled, so later close requests are ignored.
 */
namespace Elderix.Communicator.Views
{
    using System.ComponentModel;
    using System.Windows;
    using Elderix.Communicator.Views.Interfaces;
    using Elderix.Communicator.Views.ViewModels;

    /// <summary>
    /// Interaction logic for PhoneConfigurationWindow.xaml
    /// </summary>
    public partial class PhoneConfigurationWindow : IModalDialog
    {
        public PhoneConfigurationWindow()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Becomes true once a close passes every Closing handler without being cancelled, and is
        /// never reset.
        /// </summary>
        private bool IsClosing { get; set; }

        protected override void OnClosing(CancelEventArgs e)
        {
            // The base call runs first, so Cancel already reflects the Closing handlers when it is
            // checked.
            base.OnClosing(e);
            if (!e.Cancel)
            {
                this.IsClosing = true;
            }
        }

        public void HandleCloseRequest(object sender, CloseRequestEventArgs args)
        {
            // Skips requests that arrive after closing has begun, so DialogResult and Close are
            // not applied to a window already shutting down.
            if (!this.IsClosing)
            {
                this.DialogResult = args.Result;
                this.Close();
            }
        }

        private void Page1MouseDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            // The cast throws unless DataContext is this view model. Page indices are zero-based
            // strings, so Page1 passes "0".
            var vm = (ViewModels.PhoneConfigurationWindowViewModel)this.DataContext;
            vm.ButtonsPager.SetPageCommand.Execute("0");
        }

        private void Page2MouseDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            var vm = (ViewModels.PhoneConfigurationWindowViewModel)this.DataContext;
            vm.ButtonsPager.SetPageCommand.Execute("1");
        }

        private void Page3MouseDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            var vm = (ViewModels.PhoneConfigurationWindowViewModel)this.DataContext;
            vm.ButtonsPager.SetPageCommand.Execute("2");
        }

        public string Extension { get; set; }
    }
}
