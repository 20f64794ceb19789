using Elderix.Communicator.Collections;
using Elderix.Communicator.Models;

namespace Elderix.Communicator.Views.ViewModels
{
    /// <summary>
    /// Represents a quick transfer item in linked lists.
    /// </summary>
    public interface ILaunchPadItemViewModel : ILaunchPadMemberViewModel, ILinkedItem
    {
        /// <summary>
        /// Gets the launch pad item this view model represents.
        /// </summary>
        LaunchPadItem Item { get; }
    }
}
