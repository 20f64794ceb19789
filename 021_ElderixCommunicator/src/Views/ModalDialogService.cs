using System;
using Elderix.Communicator.Views.Interfaces;

namespace Elderix.Communicator.Views
{
    /// <summary>
    /// Implements the <see cref="IModalDialogService"/> interface. A class providing services to
    /// present modal windows.
    /// </summary>
    public class ModalDialogService : IModalDialogService
    {
        /// <summary>
        /// Shows the specified window as non-modal. The view model is bound to the new window and the window is shown. The
        /// function returns immediately after showing the window.
        /// </summary>
        /// <typeparam name="TViewModel">The type of the view model.</typeparam>
        /// <param name="view">The view.</param>
        /// <param name="viewModel">The view model.</param>
        /// <param name="onDialogClose">The method to invoke when the dialog has closed.</param>
        public void Show<TViewModel>(IModalWindow view, TViewModel viewModel, Action<TViewModel> onDialogClose)
        {
            // The view model is assigned before any subscription and before the window shows, so
            // handlers such as the window's DataContextChanged run first.
            view.DataContext = viewModel;

            if (onDialogClose != null)
            {
                // The lambda captures this view model and runs after any close of the view,
                // whatever ended it.
                view.Closed += (sender, e) => onDialogClose(viewModel);           
            }

            // Both types must match, or no close request reaches the window. Modeless windows do
            // not get the wait-cursor wiring that ShowDialog adds.
            if (view is IModalDialog && viewModel is IWindowViewModel)
            {
                ((IWindowViewModel)viewModel).CloseRequest += ((IModalDialog)view).HandleCloseRequest;
            }

            view.Activate();
            view.Show();
        }

        /// <summary>
        /// Shows the specified window as non-modal. The view model is bound to the new window and the window is shown. The
        /// function returns immediately after showing the window.
        /// </summary>
        /// <typeparam name="TDialogViewModel">The type of the view model.</typeparam>
        /// <param name="view">The view.</param>
        /// <param name="viewModel">The view model.</param>
        public void Show<TDialogViewModel>(IModalWindow view, TDialogViewModel viewModel)
        {
            // A null callback skips the Closed subscription entirely.
            this.Show(view, viewModel, null);
        }

        /// <summary>
        /// Shows the specified window as a modal dialog. The view model is bound to the new window and the window is shown. The
        /// function returns when the dialog has closed.
        /// </summary>
        /// <typeparam name="TDialogViewModel">The type of the view model.</typeparam>
        /// <param name="view">The view.</param>
        /// <param name="viewModel">The view model.</param>
        /// <returns>
        /// A <see cref="Nullable{Boolean}"/> indicating whether or not the dialog closed cleanly, and was not cancelled.
        /// </returns>
        public bool? ShowDialog<TDialogViewModel>(IModalWindow view, TDialogViewModel viewModel)
        {
            view.DataContext = viewModel;

            if (view is IModalDialog && viewModel is IWindowViewModel)
            {
                ((IWindowViewModel)viewModel).CloseRequest += ((IModalDialog)view).HandleCloseRequest;
            }

            // This is checked apart from IModalDialog, because a view may take close requests
            // without supporting the wait cursor.
            if ((view is IWaitableModalDialog) && (viewModel is IWindowViewModel))
            {
                ((IWindowViewModel)viewModel).ShowWaitCursorRequest += ((IWaitableModalDialog)view).HandleShowWaitCursor;
                ((IWindowViewModel)viewModel).HideWaitCursorRequest += ((IWaitableModalDialog)view).HandleStopShowingWaitCursor;
            }

            view.Activate();
            // Blocks until the window closes and returns its DialogResult, which
            // HandleCloseRequest sets from the view model's request.
            return view.ShowDialog();
        }
    }
}
