namespace Elderix.Communicator.Views
{
    using System;
    using System.Windows;
    using System.Windows.Input;
    using Elderix.Communicator.Views.Interfaces;
    using Elderix.Communicator.Views.ViewModels;

    /// <summary>
    /// Logs in to a hot desk phone with extension and PIN.
    /// </summary>
    public partial class HotDeskInPromptWindow : Window, IVisibilityModalDialog
    {
        public HotDeskInPromptWindow()
        {
            this.InitializeComponent();
            // The dialog service joins close requests only; visibility requests are joined here.
            this.DataContextChanged += (sender, e) =>
            {
                var oldViewModel = e.OldValue as IWindowViewModel;
                if (oldViewModel != null)
                {
                    oldViewModel.VisibilityRequest -= this.HandleVisibilityRequest;
                }

                var newViewModel = e.NewValue as IWindowViewModel;
                if (newViewModel != null)
                {
                    newViewModel.VisibilityRequest += this.HandleVisibilityRequest;
                }
            };
        }

        public void HandleCloseRequest(object sender, CloseRequestEventArgs args)
        {
            DialogCloser.Close(this, args.Result);
        }

        public void HandleVisibilityRequest(object sender, VisibilityRequestEventArgs args)
        {
            // A null Visibility means no change; Hidden and Collapsed both hide.
            if (args.Visibility == Visibility.Visible)
            {
                this.Show();
            }
            else if (args.Visibility.HasValue)
            {
                this.Hide();
            }
        }
    }
}
