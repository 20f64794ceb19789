/*
 * Keeps an embedded WebBrowser in step with RssWindowViewModel. The control moves its
 * PropertyChanged subscription to each new data context. Changes to RssUrl or ShowRssWindow queue
 * Navigate, which loads the address or a blank page. Navigate remembers what it loaded, so the
 * same address is not loaded twice.
 */
namespace Elderix.Communicator.Views
{
    using System;
    using System.ComponentModel;
    using System.Windows;
    using System.Windows.Controls;
    using Common.Logging;
    using Elderix.Communicator.Services;
    using Elderix.Communicator.Views.ViewModels;

    /// <summary>
    /// The web window at the foot of the main window: it shows the page at the RSS view model's
    /// RssUrl while ShowRssWindow is true. WebBrowser.Source cannot be bound, so the page is
    /// navigated here whenever the address changes.
    /// </summary>
    public partial class RssWindow2 : UserControl
    {
        private readonly ILog logger = LogManager.GetLogger<RssWindow2>();

        /// <summary>
        /// The address last sent to the browser, null while the blank page is showing; Navigate
        /// compares against it to skip repeats.
        /// </summary>
        private Uri shownUri;

        public RssWindow2()
        {
            this.InitializeComponent();
            // Subscribed before DataContext is assigned, so the assignment on the next line
            // already runs the handler and the first page loads.
            this.DataContextChanged += this.HandleDataContextChanged;
            this.DataContext = ServiceLocator.Get<RssWindowViewModel>();
        }

        private void HandleDataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            // Unhooking the previous view model stops it from driving this browser after the data
            // context moves on.
            var oldViewModel = e.OldValue as INotifyPropertyChanged;
            if (oldViewModel != null)
            {
                oldViewModel.PropertyChanged -= this.HandleViewModelPropertyChanged;
            }

            var newViewModel = e.NewValue as INotifyPropertyChanged;
            if (newViewModel != null)
            {
                newViewModel.PropertyChanged += this.HandleViewModelPropertyChanged;
            }

            this.Navigate();
        }

        private void HandleViewModelPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // A null or empty property name means any property may have changed, so it triggers a
            // navigation too.
            if (string.IsNullOrEmpty(e.PropertyName) || e.PropertyName == "RssUrl" || e.PropertyName == "ShowRssWindow")
            {
                // Queued on the control's dispatcher, so the browser is touched on the UI thread
                // whichever thread raised the change.
                this.Dispatcher.BeginInvoke(new Action(this.Navigate));
            }
        }

        private void Navigate()
        {
            var viewModel = this.DataContext as RssWindowViewModel;
            var uri = viewModel != null && viewModel.ShowRssWindow ? viewModel.RssUrl : null;
            // Skips when both are null or the addresses are equal, so repeated notifications do
            // not reload the page.
            if (uri == this.shownUri || (uri != null && uri.Equals(this.shownUri)))
            {
                return;
            }

            // Recorded before navigating, so an address that throws is not retried on every later
            // notification until the address changes.
            this.shownUri = uri;
            try
            {
                if (uri != null)
                {
                    this.Browser.Navigate(uri);
                }
                else
                {
                    // Hiding the window or clearing the address replaces the page with an empty
                    // document.
                    this.Browser.NavigateToString("<html></html>");
                }
            }
            catch (Exception ex)
            {
                this.logger.Error(string.Format("Failed to show the web window page {0}.", uri), ex);
            }
        }
    }
}
