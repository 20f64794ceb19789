using System;

namespace Elderix.Communicator.Views.Interfaces
{
    /// <summary>
    /// A modal window that has alerting capability.
    /// </summary>
    public interface IFlashableModalDialog : IModalDialog
    {
        /// <summary>
        /// Notifies of the flash window request from the view model.
        /// </summary>
        void HandleFlashWindowRequest(object sender, EventArgs args);
    }
}
