/*
 * Bridges a WPF view model to a Windows Forms NotifyIcon. The constructor wires the mouse events
 * and PropertyChanged, then calls Refresh with no name to apply every property. Later changes are
 * marshalled to the menu's dispatcher and refresh only the named property. Releasing the right
 * mouse button opens TrayIconMenu with fresh call items. A left double click runs
 * ShowMainWindowCommand, and Dispose hides and releases the icon.
 */
namespace Elderix.Communicator.Views
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows;
    using System.Windows.Threading;
    using Common.Logging;
    using Elderix.Communicator.Views.ViewModels;
    using Forms = System.Windows.Forms;

    /// <summary>
    /// The program's icon in the notification area, shown by the TrayIconViewModel: its icon,
    /// tooltip and visibility follow the view model; a double click opens the main window and a
    /// right click opens TrayIconMenu.
    /// </summary>
    public sealed class TrayIcon : IDisposable
    {
        // Windows cuts notification area tooltips at 63 characters.
        private const int MaxToolTipLength = 63;

        private readonly ILog logger = LogManager.GetLogger<TrayIcon>();

        private readonly TrayIconViewModel viewModel;

        private readonly Forms.NotifyIcon notifyIcon = new Forms.NotifyIcon();

        /// <summary>
        /// A WPF ContextMenu; besides being the right-click menu it supplies the Dispatcher that
        /// brings view model changes onto the UI thread.
        /// </summary>
        private readonly TrayIconMenu menu = new TrayIconMenu();

        public TrayIcon(TrayIconViewModel viewModel)
        {
            this.viewModel = viewModel;
            this.menu.DataContext = viewModel;
            this.notifyIcon.MouseDoubleClick += this.HandleMouseDoubleClick;
            this.notifyIcon.MouseUp += this.HandleMouseUp;
            this.viewModel.PropertyChanged += this.HandleViewModelPropertyChanged;
            // A null name makes Refresh apply icon, tooltip and visibility together.
            this.Refresh(null);
        }

        public void Dispose()
        {
            this.viewModel.PropertyChanged -= this.HandleViewModelPropertyChanged;
            // Hidden before disposal so the icon leaves the notification area at once.
            this.notifyIcon.Visible = false;
            this.notifyIcon.Dispose();
        }

        private void HandleViewModelPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // The view model may change off the UI thread.
            this.menu.Dispatcher.BeginInvoke(new Action(() => this.Refresh(e.PropertyName)), DispatcherPriority.Normal);
        }

        private void Refresh(string propertyName)
        {
            if (string.IsNullOrEmpty(propertyName) || propertyName == "TrayIconSource")
            {
                // If the new source is empty or fails to load, the previous icon stays.
                this.notifyIcon.Icon = this.LoadIcon(this.viewModel.TrayIconSource) ?? this.notifyIcon.Icon;
            }

            if (string.IsNullOrEmpty(propertyName) || propertyName == "TrayIconToolTipText")
            {
                var text = this.viewModel.TrayIconToolTipText ?? string.Empty;
                // Example: an 80-character text keeps its first 63 characters; a null text becomes
                // an empty tooltip.
                this.notifyIcon.Text = text.Length > MaxToolTipLength ? text.Substring(0, MaxToolTipLength) : text;
            }

            if (string.IsNullOrEmpty(propertyName) || propertyName == "ShowTraybarIcon")
            {
                // Any Visibility other than Visible, Hidden as well as Collapsed, hides the icon.
                this.notifyIcon.Visible = this.viewModel.ShowTraybarIcon == Visibility.Visible;
            }
        }

        private Icon LoadIcon(string source)
        {
            if (string.IsNullOrEmpty(source))
            {
                return null;
            }

            try
            {
                // The source is looked up as an application resource; a null result falls through
                // to return null.
                var resource = Application.GetResourceStream(new Uri(source, UriKind.RelativeOrAbsolute));
                if (resource != null)
                {
                    using (var stream = resource.Stream)
                    {
                        return new Icon(stream);
                    }
                }
            }
            catch (Exception ex)
            {
                // Load errors are only logged; Refresh then keeps the old icon.
                this.logger.Warn(string.Format("The tray icon {0} could not be loaded.", source), ex);
            }

            return null;
        }

        private void HandleMouseDoubleClick(object sender, Forms.MouseEventArgs e)
        {
            // The command runs only when CanExecute allows it; otherwise a double click does
            // nothing.
            if (e.Button == Forms.MouseButtons.Left && this.viewModel.ShowMainWindowCommand.CanExecute(null))
            {
                this.viewModel.ShowMainWindowCommand.Execute(null);
            }
        }

        private void HandleMouseUp(object sender, Forms.MouseEventArgs e)
        {
            // Only the right button opens the menu; left clicks are left to the double click
            // handler.
            if (e.Button == Forms.MouseButtons.Right)
            {
                // Rebuilds the active call items, which the view model makes anew on every read.
                this.menu.CallsMenu.ItemsSource = this.viewModel.ActiveCallMenuItems;
                this.menu.IsOpen = true;
            }
        }
    }
}
