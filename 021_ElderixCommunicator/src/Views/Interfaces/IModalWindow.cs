using System;
using System.Windows;

namespace Elderix.Communicator.Views.Interfaces
{
    /// <summary>
    /// A modal window can be shown as a modal dialog.
    /// </summary>
    public interface IModalWindow
    {
        /// <summary>
        /// Gets or sets the result of showing this window as a modal dialog.
        /// </summary>
        bool? DialogResult { get; set; }

        /// <summary>
        /// Gets or sets the data context for this window.
        /// </summary>
        object DataContext { get; set; }

        /// <summary>
        /// Gets or sets the owner of this window.
        /// </summary>
        Window Owner { get; set; }

        /// <summary>
        /// Gets or sets whether this window should be shown activated.
        /// </summary>
        bool ShowActivated { get; set; }

        /// <summary>
        /// Gets or sets the state of the window's visibility.
        /// </summary>
        WindowState WindowState { get; set; }

        /// <summary>
        /// Notifties that this window has closed.
        /// </summary>
        event EventHandler Closed;

        /// <summary>
        /// Attempts to activate the window.
        /// </summary>
        bool Activate();

        /// <summary>
        /// Gets whether this window is currently visible.
        /// </summary>
        bool IsVisible { get; }

        /// <summary>
        /// Shows this window.
        /// </summary>
        void Show();

        /// <summary>
        /// Shows this window modally and returns the dialog result. 
        /// </summary>
        bool? ShowDialog();

        /// <summary>
        /// Causes this window to close.
        /// </summary>
        void Close();
    }
}
