using Elderix.Communicator.Views.ViewModels;

namespace Elderix.Communicator.Views.Interfaces
{
    /// <summary>
    /// A modal window that has consistent closing.
    /// </summary>
    public interface IModalDialog : IModalWindow
    {
        /// <summary>
        /// Notifies of the close request from the view model.
        /// </summary>
        void HandleCloseRequest(object sender, CloseRequestEventArgs args);
    }
}
