using Elderix.Communicator.Views.ViewModels;

namespace Elderix.Communicator.Views.Interfaces
{
    /// <summary>
    /// A modal window that can be asked to visibily adjust itself.
    /// </summary>
    public interface IVisibilityModalDialog : IModalDialog
    {
        /// <summary>
        /// Notifies of the visiblity request from the view model.
        /// </summary>
        void HandleVisibilityRequest(object sender, VisibilityRequestEventArgs args);
    }
}
