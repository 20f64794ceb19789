using System.ComponentModel;

namespace Elderix.Communicator.Views
{
    /// <summary>
    /// Represents an item that can expand or contract objects of a certain depth.
    /// The underlying type should implement ITreeViewItem.
    /// </summary>
    public interface IExpandableVTreeViewItem : INotifyPropertyChanged
    {
        /// <summary>
        /// Level holds the item's depth in the tree; Parent is null at the root.
        /// </summary>
        bool HasChildren { get; }
        bool IsExpanded { get; set; }
        /// <summary>
        /// Children is a filtered view, so it may show fewer items than the underlying collection
        /// holds.
        /// </summary>
        bool IsFilteringChildren { get; }
        bool IsMultiSelected { get; set; }
        int Level { get; set; }
        ICollectionView Children { get; }
        IExpandableVTreeViewItem Parent { get; }
    }
}
