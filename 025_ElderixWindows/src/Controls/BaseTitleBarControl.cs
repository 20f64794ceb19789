using System.Windows;
using System.Windows.Controls;
using Elderix.Windows.Common;

namespace Elderix.Windows.Controls
{
    /// <summary>
    /// Base of the title bars: the window commands of the window that holds the bar.
    /// </summary>
    public class BaseTitleBarControl : UserControl
    {
        /// <summary>
        /// Raised (bubbling) when the close button was pressed but the window did not close.
        /// </summary>
        public static readonly RoutedEvent WindowCanceledEvent = EventManager.RegisterRoutedEvent(
            "WindowCanceled",
            RoutingStrategy.Bubble,
            typeof(RoutedEventHandler),
            typeof(BaseTitleBarControl));

        public event RoutedEventHandler WindowCanceled
        {
            add { this.AddHandler(WindowCanceledEvent, value); }
            remove { this.RemoveHandler(WindowCanceledEvent, value); }
        }

        public static void AddWindowCanceledHandler(DependencyObject element, RoutedEventHandler handler)
        {
            (element as UIElement)?.AddHandler(WindowCanceledEvent, handler);
        }

        public static void RemoveWindowCanceledHandler(DependencyObject element, RoutedEventHandler handler)
        {
            (element as UIElement)?.RemoveHandler(WindowCanceledEvent, handler);
        }

        /// <summary>
        /// Closes the window; when the window cancels its closing, WindowCanceled is raised.
        /// </summary>
        protected void ManageClose()
        {
            var window = Window.GetWindow(this);
            if (window != null && !window.TryClose())
            {
                this.RaiseEvent(new RoutedEventArgs(WindowCanceledEvent, this));
            }
        }

        protected void ManageMinimize()
        {
            this.SetWindowState(WindowState.Minimized);
        }

        protected void ManageMaximize()
        {
            this.SetWindowState(WindowState.Maximized);
        }

        protected void ManageRestore()
        {
            this.SetWindowState(WindowState.Normal);
        }

        /// <summary>
        /// Click handlers that the title bar XAML names on its PART_ buttons.
        /// </summary>
        protected void PART_MinimizeButton_Click(object sender, RoutedEventArgs e)
        {
            this.ManageMinimize();
        }

        protected void PART_RestoreButton_Click(object sender, RoutedEventArgs e)
        {
            this.ManageRestore();
        }

        protected void PART_MaximizeButton_Click(object sender, RoutedEventArgs e)
        {
            this.ManageMaximize();
        }

        protected void PART_CloseButton_Click(object sender, RoutedEventArgs e)
        {
            this.ManageClose();
        }

        private void SetWindowState(WindowState state)
        {
            var window = Window.GetWindow(this);
            if (window != null)
            {
                window.WindowState = state;
            }
        }
    }
}
