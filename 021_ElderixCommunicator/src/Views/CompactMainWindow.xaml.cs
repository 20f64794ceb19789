namespace Elderix.Communicator.Views
{
    using System.ComponentModel;
    using System.Windows;
    using Elderix.Communicator.Services;
    using Elderix.Communicator.Views.Interfaces;
    using Elderix.Communicator.Views.ViewModels;

    /// <summary>
    /// The small main window of compact mode: status, search and call. Like the main window it
    /// takes its view model from the container, only hides on close, and shows or hides itself on
    /// the view model's visibility requests.
    /// </summary>
    public partial class CompactMainWindow : Window, IVisibilityModalDialog
    {
        public CompactMainWindow()
        {
            this.DataContext = ServiceLocator.Get<CompactMainWindowViewModel>();
            var viewModel = this.DataContext as IWindowViewModel;
            if (viewModel != null)
            {
                viewModel.VisibilityRequest += this.HandleVisibilityRequest;
                viewModel.CloseRequest += this.HandleCloseRequest;
            }

            this.InitializeComponent();
        }

        public void HandleCloseRequest(object sender, CloseRequestEventArgs args)
        {
            this.Hide();
        }

        public void HandleVisibilityRequest(object sender, VisibilityRequestEventArgs args)
        {
            // A null Visibility means no change; Hidden and Collapsed both hide.
            if (args.Visibility == Visibility.Visible)
            {
                this.Show();
                this.Activate();
            }
            else if (args.Visibility.HasValue)
            {
                this.Hide();
            }
        }

        /// <summary>
        /// Closing the compact window goes back to the normal main window instead of ending the
        /// program.
        /// </summary>
        protected override void OnClosing(CancelEventArgs e)
        {
            e.Cancel = true;
            var viewModel = this.DataContext as CompactMainWindowViewModel;
            if (viewModel != null && viewModel.NormalModeCommand.CanExecute(null))
            {
                viewModel.NormalModeCommand.Execute(null);
            }
            else
            {
                this.Hide();
            }
        }
    }
}
