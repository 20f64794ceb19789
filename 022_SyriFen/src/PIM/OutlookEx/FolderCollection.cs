namespace SyriFen.PIM.OutlookEx
{
    using System.Collections.Generic;
    using System.Linq;
    using System.ServiceModel;
    using Elderix.OutlookContracts;

    /// <summary>
    /// A collection class for a folder's sub-folders.
    /// </summary>
    public class FolderCollection : ICollection<IFolder>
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
        /// Count of sub-folders in parent folder.
        /// </summary>
        private readonly int folderCount;

        /// <summary>
        /// Initializes a new instance of the <see cref="FolderCollection"/> class.
        /// </summary>
        /// <param name="folderId">
        /// Base folder ID.
        /// </param>
        /// <param name="count">
        /// Number of sub-folders in the folder.
        /// </param>
        /// <param name="parentFolder">
        /// The folder object containing the base folder.
        /// </param>
        public FolderCollection(string folderId, int count, IFolder parentFolder)
        {
            this.parentId = folderId;
            this.parent = parentFolder;
            this.folderCount = count;
        }

        /// <summary>
        /// Gets the number of items in the collection.
        /// </summary>
        public int Count
        {
            get { return this.folderCount; }
        }

        /// <summary>
        /// Gets a value indicating whether the collection is a read only version.
        /// </summary>
        public bool IsReadOnly
        {
            get { return true; }
        }

        /// <summary>
        /// Enumerate through the collection.
        /// </summary>
        /// <returns>An enumerator of the collection.</returns>
        public IEnumerator<IFolder> GetEnumerator()
        {
            // A zero count at construction skips the proxy entirely, even if folders were added
            // later.
            if (this.Count != 0)
            {
                OutlookFolder folder = null;
                try
                {
                    // The proxy keeps the cursor per parentId, so two enumerations of the same
                    // folder running at once would interleave through GetNextFolder.
                    folder = PIMSource.Proxy.GetFirstFolder(this.parentId);
                }
                catch (FaultException ex)
                {
                    // Proxy faults are wrapped, so callers only see SpecificFailureException.
                    throw new SpecificFailureException(ex);
                }

                while (folder != null)
                {
                    // Each child is built from its own reported FolderType, not from the parent's
                    // type.
                    yield return new Folder(folder, this.parent, folder.FolderType.ToFolderType());
                    try
                    {
                        folder = PIMSource.Proxy.GetNextFolder(this.parentId);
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
        /// <param name="item">Not used.</param>
        public void Add(IFolder item)
        {
        }

        /// <summary>
        /// Unsupported operation.
        /// </summary>
        public void Clear()
        {
        }

        /// <summary>
        /// Determine whether a folder with the same ID is in the collection.
        /// </summary>
        /// <param name="item">The folder to look for.</param>
        /// <returns>True if the folder was found.</returns>
        public bool Contains(IFolder item)
        {
            // This enumerates through the proxy on every call and stops at the first match on ID.
            return this.Any(folder => item.ID == folder.ID);
        }

        /// <summary>
        /// Folders can be copied to an array.
        /// </summary>
        /// <param name="array">Destination array.</param>
        /// <param name="arrayIndex">Start index in destination array.</param>
        public void CopyTo(IFolder[] array, int arrayIndex)
        {
            // The size check uses the cached count, while the copy loop enumerates live; if there
            // are more live folders than counted, writing past the array end throws.
            if (this.Count > array.Length - arrayIndex)
            {
                throw new System.ArgumentException("Not enough elements in array.");
            }

            // The index is checked after the length check, so a negative index with a small array
            // can produce ArgumentException instead.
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
        /// <param name="item">Not used.</param>
        /// <returns>Not used.</returns>
        public bool Remove(IFolder item)
        {
            return false;
        }
    }
}
