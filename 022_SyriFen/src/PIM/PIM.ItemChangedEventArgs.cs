using System;

namespace SyriFen.PIM
{
    /// <summary>
    /// Arguments to <see cref="IItem.Saved" /> and
    /// <see cref="IItem.AfterWrite"/> events.
    /// </summary>
    public class ItemChangedEventArgs : EventArgs
    {
        /// <summary>
        /// Create from an item.
        /// </summary>
        public ItemChangedEventArgs(IItem item)
        {
            // Stored as given; null is not rejected, so handlers can receive a null Item.
            _Item = item;
        }

        /// <summary>
        /// Get details of the item that has changed.
        /// </summary>
        public IItem Item
        {
            get
            {
                return _Item;
            }
        }

        private readonly IItem _Item;
    }
}
