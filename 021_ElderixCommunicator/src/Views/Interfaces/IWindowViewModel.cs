using System;
using System.ComponentModel;
using System.Windows.Input;
using Elderix.Communicator.Views.ViewModels;

namespace Elderix.Communicator.Views.Interfaces
{
    /// <summary>
    /// A view model that functions as a modal dialog.
    /// </summary>
    public interface IWindowViewModel : INotifyPropertyChanged
    {
        /// <summary>
        /// The event that gets fired when the view should be closed.
        /// </summary>
        event EventHandler<CloseRequestEventArgs> CloseRequest;

        /// <summary>
        /// The event that gets fired when the view should stop showing the busy cursor.
        /// </summary>
        event EventHandler HideWaitCursorRequest;

        /// <summary>
        /// A command that can be exposed that closes the dialog.
        /// </summary>
        ICommand CloseCommand { get; }

        /// <summary>
        /// A command that can be exposed that is invoked after the window has been loaded.
        /// </summary>
        ICommand LoadedCommand { get; }

        /// <summary>
        /// The event that gets fired when the view should show the busy cursor.
        /// </summary>
        event EventHandler ShowWaitCursorRequest;

        /// <summary>
        /// The event that gets raised when the view model would like to change the visibility of the view itself.
        /// </summary>
        event EventHandler<VisibilityRequestEventArgs> VisibilityRequest;
    }
}
