using Elderix.Communicator.Collections;
using Elderix.Communicator.Models;

namespace Elderix.Communicator.Views.ViewModels
{
    /// <summary>
    /// Represents a call log entry in linked lists.
    /// </summary>
    public interface ICallLogEntryViewModel : ILinkedItem, IContactViewModelBase
    {
        /// <summary>
        /// Gets the call log entry this view model represents.
        /// </summary>
        ICallLogEntry Entry { get; }
    }
}
