using System;

namespace Elderix.Communicator.Views.Interfaces
{
    /// <summary>
    /// A service for showing a modal window.
    /// </summary>
    public interface IModalDialogService
    {
        /// <summary>
        /// Shows a modal dialog.
        /// </summary>
        void Show<TViewModel>(IModalWindow view, TViewModel viewModel, Action<TViewModel> onDialogClose);

        /// <summary>
        /// Shows a modal dialog.
        /// </summary>
        void Show<TDialogViewModel>(IModalWindow view, TDialogViewModel viewModel);

        /// <summary>
        /// Shows a modal dialog.
        /// </summary>
        bool? ShowDialog<TDialogViewModel>(IModalWindow view, TDialogViewModel viewModel);
    }
}
