namespace SyriFen.PIM.OutlookEx
{
    using System.Collections.Generic;
    using System.Linq;
    using System.ServiceModel;
    using Elderix.OutlookContracts;

    /// <summary>
    /// A collection class for a folder's items.
    /// </summary>
    public class ItemCollection : ICollection<IItem>
    {
        /// <summary>
        /// Base folder ID for which collection will be enumerated.
        /// </summary>
        private readonly string parentId;

        /// <summary>
        /// Folder for which collection will be enumerated.
        /// </summary>
        private readonly IFolder parent;

        /// <summary>
        /// Count of items in parent folder.
        /// </summary>
        private readonly int itemCount;

        /// <summary>
        /// Initializes a new instance of the <see cref="ItemCollection"/> class.
        /// </summary>
        /// <param name="folderId">
        /// Base folder ID.
        /// </param>
        /// <param name="count">
        /// Number of items in the folder.
        /// </param>
        /// <param name="parentFolder">
        /// The folder object containing the base folder.
        /// </param>
        public ItemCollection(string folderId, int count, IFolder parentFolder)
        {
            this.parentId = folderId;
            this.parent = parentFolder;
            this.itemCount = count;
        }

        /// <summary>
        /// Gets a value indicating whether the collection is a read only version.
        /// </summary>
        public bool IsReadOnly
        {
            get { return true; }
        }

        /// <summary>
        /// Gets the number of items in the collection.
        /// </summary>
        public int Count
        {
            get { return this.itemCount; }
        }

        /// <summary>
        /// Enumerate through the collection.
        /// </summary>
        /// <returns>An enumerator of the collection.</returns>
        public IEnumerator<IItem> GetEnumerator()
        {
            // The cached count gates the proxy call; a zero count yields nothing even if items
            // exist now.
            if (this.Count != 0)
            {
                OutlookItem item;
                try
                {
                    // First and next calls share a cursor keyed by parentId, so concurrent
                    // enumerations of one folder interfere with each other.
                    item = PIMSource.Proxy.GetFirstItem(this.parentId);
                }
                catch (FaultException ex)
                {
                    throw new SpecificFailureException(ex);
                }

                while (item != null)
                {
                    // Items are wrapped with this collection's parent folder, unlike the stream
                    // enumeration, which passes null.
                    yield return ItemFactory.CreateItem(item, this.parent);
                    try
                    {
                        item = PIMSource.Proxy.GetNextItem(this.parentId);
                    }
                    catch (FaultException ex)
                    {
                        throw new SpecificFailureException(ex);
                    }
                }
            }
        }

        /// <summary>
        /// Enumerate through the collection.
        /// </summary>
        /// <returns>An untyped enumerator of the collection.</returns>
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return this.GetEnumerator();
        }

        /// <summary>
        /// Unsupported operation.
        /// </summary>
        /// <param name="item">not used</param>
        public void Add(IItem item)
        {
        }

        /// <summary>
        /// Unsupported operation.
        /// </summary>
        public void Clear()
        {
        }

        /// <summary>
        /// Determine whether an item with the same ID is in the collection.
        /// </summary>
        /// <param name="item">The item to look for.</param>
        /// <returns>True if the item was found.</returns>
        public bool Contains(IItem item)
        {
            // Matching is by ID only, and each call runs a full proxy enumeration until the first
            // match.
            return this.Any(element => item.ID == element.ID);
        }

        /// <summary>
        /// Items can be copied to an array.
        /// </summary>
        /// <param name="array">Destination array.</param>
        /// <param name="arrayIndex">Start index in destination array.</param>
        public void CopyTo(IItem[] array, int arrayIndex)
        {
            // The check uses the cached count, not the live enumeration length.
            if (this.Count > array.Length - arrayIndex)
            {
                throw new System.ArgumentException("Not enough elements in array.");
            }

            if (arrayIndex < 0)
            {
                throw new System.ArgumentOutOfRangeException("arrayIndex");
            }

            var tIndex = arrayIndex;
            foreach (var s in this)
            {
                array[tIndex++] = s;
            }
        }

        /// <summary>
        /// Unsupported operation.
        /// </summary>
        /// <param name="item">not used</param>
        /// <returns>Not used</returns>
        public bool Remove(IItem item)
        {
            return false;
        }
    }
}
