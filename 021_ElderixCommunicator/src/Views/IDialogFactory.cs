using Elderix.Communicator.Views.ViewModels;
using Elderix.Communicator.Views.Interfaces;
using Ninject.Parameters;
using System.Windows;

namespace Elderix.Communicator.Views
{
    /// <summary>
    /// Creates and shows windows by view name; view names are the keys that bind each window to its
    /// view.
    /// </summary>
    public interface IDialogFactory
    {
        /// <summary>
        /// Determines if the given view name has an open dialog window from the ViewModel
        /// </summary>
        bool DialogWindowExist(string viewName);
        IModalWindow CreateView(string viewName);
        /// <summary>
        /// When singleInstance is true, an open window for the same view is reused instead of
        /// creating another.
        /// </summary>
        void Show(string viewName, bool singleInstance);
        void Show<TDialogViewModel>(string viewName, TDialogViewModel viewModel, bool singleInstance);
        void Show<TDialogViewModel>(string viewName, TDialogViewModel viewModel, bool singleInstance, bool forceShow);
        /// <summary>
        /// Show a window from its viewName and view model parameters, that are to be injected or bound to the view control
        /// </summary>
        /// <param name="viewName">View name as key for binding of window to view</param>
        /// <param name="viewInstanceID">_viewInstanceID of the view that displays the window. To check if we should show a new window or activate existing one</param>
        /// <param name="singleInstance">Only one instance of this window allowed</param>
        /// <param name="forceShow">Set to true if window reactivation should be only once(no looping) after the second call</param>
        /// <param name="viewModelParameters">list of parameters to be injected on construction into the view model</param>
        void Show<TDialogViewModel>(string viewName, string viewInstanceID, bool singleInstance, bool forceShow, params IParameter[] viewModelParameters);

        /// <summary>
        /// Blocks until the window closes; the result is the window's DialogResult, which may be
        /// null.
        /// </summary>
        bool? ShowDialog<TDialogViewModel>(string viewName, TDialogViewModel viewModel);
        bool? ShowDialog<TDialogViewModel>(string viewName, TDialogViewModel viewModel, WindowState windowState);
        /// <summary>
        /// Returns the created window so the caller can bring it forward later.
        /// </summary>
        Window ShowNoActivateMinimized<TDialogViewModel>(string viewName, TDialogViewModel viewModel, bool singleInstance);
        /// <summary>
        /// Same parameters as Show, but the window opens without taking focus from the current
        /// window.
        /// </summary>
        void ShowNoActivate<TDialogViewModel>(string viewName, string viewInstanceID, bool singleInstance, bool forceShow, params IParameter[] viewModelParameters);
    }
}
