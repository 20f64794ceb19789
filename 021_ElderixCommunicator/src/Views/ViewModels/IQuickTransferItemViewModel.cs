using Elderix.Communicator.Collections;
using Elderix.Communicator.Models;

namespace Elderix.Communicator.Views.ViewModels
{
    /// <summary>
    /// Represents a quick transfer item in linked lists.
    /// </summary>
    public interface IQuickTransferItemViewModel : IQuickTransferMemberViewModel, ILinkedItem
    {
        /// <summary>
        /// Gets the quick transfer item this view model represents.
        /// </summary>
        QuickTransferItem Item { get; }
    }
}
