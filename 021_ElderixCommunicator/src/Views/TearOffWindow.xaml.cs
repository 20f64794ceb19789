namespace Elderix.Communicator.Views
{
    using System;
    using System.Windows;
    using GalaSoft.MvvmLight.Messaging;
    using Elderix.Communicator.DataProviders;
    using Elderix.Communicator.ExtensionContracts;
    using Elderix.Communicator.ExtensionMethods;
    using Elderix.Communicator.Messaging;
    using Elderix.Communicator.Services;
    using Elderix.Communicator.Settings;

    /// <summary>
    /// A panel of the main window shown in its own window. Its place and size are kept in the
    /// settings under the panel's ID while it is open, so it comes back at the next start; closing
    /// it by hand forgets it (the main window handles TearOffWindowClosedMessage).
    /// </summary>
    public partial class TearOffWindow : Window
    {
        public TearOffWindow(IMainContentProvider contentProvider)
        {
            this.InitializeComponent();
            this.ContentProvider = contentProvider;
            if (contentProvider != null)
            {
                // The panel's view is its View (MainContentProvider); the window shows it.
                this.Title = contentProvider.ID;
                this.DataContext = contentProvider;
            }

            this.LocationChanged += this.HandleGeometryChanged;
            this.SizeChanged += this.HandleGeometryChanged;
            this.StateChanged += this.HandleGeometryChanged;
        }

        public IMainContentProvider ContentProvider { get; private set; }

        protected override void OnClosed(EventArgs e)
        {
            base.OnClosed(e);
            // When the whole application ends, its tear-off windows close too; they stay in the
            // settings then, to be restored at the next start.
            var stateProvider = ServiceLocator.Get<IStateProvider>();
            if (this.ContentProvider != null && (stateProvider == null || !stateProvider.IsApplicationTerminating))
            {
                Messenger.Default.ThreadSafeSend(new TearOffWindowClosedMessage(this.ContentProvider.ID));
            }
        }

        private void HandleGeometryChanged(object sender, EventArgs e)
        {
            TearOffData tearOff;
            if (this.ContentProvider == null || !this.IsLoaded
                || !ApplicationSettings.Default.TearOffWindows.TryGetValue(this.ContentProvider.ID, out tearOff) || tearOff == null)
            {
                return;
            }

            // A minimized or maximized window keeps its normal bounds for the restore.
            var bounds = this.WindowState == WindowState.Normal ? new Rect(this.Left, this.Top, this.ActualWidth, this.ActualHeight) : this.RestoreBounds;
            tearOff.Left = bounds.Left;
            tearOff.Top = bounds.Top;
            tearOff.Width = bounds.Width;
            tearOff.Height = bounds.Height;
            tearOff.WindowState = this.WindowState == WindowState.Minimized ? WindowState.Normal : this.WindowState;
        }
    }
}
