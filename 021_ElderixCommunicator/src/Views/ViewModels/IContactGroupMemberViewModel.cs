using Elderix.Communicator.Collections;

namespace Elderix.Communicator.Views.ViewModels
{
    /// <summary>
    /// An item that can hold an object which can be contained within a contact group
    /// </summary>
    public interface IContactGroupMemberViewModel : ILinkedItem, IExpandableVTreeViewItem
    {
        /// <summary>
        /// Gets the amount the item should be indented.
        /// </summary>
        int IndentAmount { get; }

        /// <summary>
        /// Gets the parent of this item, if any.
        /// </summary>
        IContactGroupMemberViewModel Parent { get; }
    }
}
