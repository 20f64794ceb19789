using System;

namespace Elderix.Communicator.Views.Interfaces
{
    /// <summary>
    /// A windor view model that can request to flags its view.
    /// </summary>
    public interface IFlashableWindowViewModel : IWindowViewModel
    {
        /// <summary>
        /// The event that gets fired when the view model requests to flash its window.
        /// </summary>
        event EventHandler<EventArgs> FlashWindowRequest;
    }
}
