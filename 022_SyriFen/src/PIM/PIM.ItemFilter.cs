using System;

namespace SyriFen.PIM
{
    /// <summary>
    /// Specifies a filter in <see cref="ItemIterator" />.
    /// </summary>
    public class ItemFilter
    {
        /// <summary>
        /// This method allows you to specify the types of items
        /// you're intersted in.  The <see cref="ItemIterator" />
        /// will return only items that match the given types.
        /// </summary>
        /// <param name="types">An array of Type objects, one or
        /// more of which will be assignable from the type of objects
        /// you want.</param>
        public void FilterItemTypes(System.Type[] types)
        {
            // A null array (the default) passes every item, and an empty array passes none. The
            // array is kept by reference, so changing it later changes the filter.
            ItemTypes = types;
        }

        /// <summary>
        /// This method allows you to specify the types of containers
        /// you're intersted in.  The <see cref="ItemIterator" />
        /// will return only containers that match the given types.
        /// </summary>
        /// <param name="types">An array of <see cref="FolderType" />
        /// values, one or more of which will be assignable from the
        /// type of objects you want.</param>
        public void FilterFolderTypes(FolderType[] types)
        {
            // Same rule: null accepts every folder, and an empty array accepts none. The array is
            // kept by reference.
            FolderTypes = types;
        }

        /// <summary>
        /// This method allows you to specify the scope of folders
        /// you're intersted in.  The <see cref="ItemIterator" />
        /// will return only folders that match the scoping requirements.
        /// This is not currently supported for enumerations.
        /// </summary>
        /// <param name="scope">
        /// An array of <see cref="FolderScope" />
        /// values, one or more of which will be assignable from the
        /// type of objects you want.</param>
        public void FilterFolderScope(FolderScope[] scope)
        {
            // Same rule, matched against folder.FolderScope.
            FolderScope = scope;
        }

        /// <summary>
        /// Terminates the enumeration process.
        /// </summary>
        /// <remarks><para>Note: This cannot be cleared to uncancel -
        /// create a new filter instead.</para></remarks>
        public bool Cancel
        {
            get
            {
                return _Cancel;
            }
            set
            {
                // This class only stores the flag. Stopping depends on code that reads IsCanceled.
                _Cancel = value;
            }
        }

        /// <summary>
        /// Specifies whether or not to do a shallow or deep scan.
        /// </summary>
        public bool Recursive
        {
            get
            {
                return _Recursive;
            }
            set
            {
                _Recursive = value;
            }
        }

        /// <summary>
        /// Specifies whether or not to do a shallow or deep scan.
        /// </summary>
        public bool IsRecursive
        {
            // Always the same value as Recursive.
            get
            {
                return Recursive;
            }
        }

        /// <summary>
        /// Specifies whether or not the enumeration has been canceled.
        /// </summary>
        public bool IsCanceled
        {
            get
            {
                return Cancel;
            }
        }

        /// <summary>
        /// Needs an exact match with folder.FolderType when a list is set.
        /// </summary>
        private bool TestFolderType(IFolder folder)
        {
            if (FolderTypes != null)
            {
                foreach (FolderType type in FolderTypes)
                    if (type == folder.FolderType)
                        return true;
                return false;
            }
            return true;
        }

        private bool TestFolderScope(IFolder folder)
        {
            if (FolderScope != null)
            {
                foreach (FolderScope scope in FolderScope)
                    if (scope == folder.FolderScope)
                        return true;
                return false;
            }
            return true;
        }

        /// <summary>
        /// Checks to see if a folder should be returned
        /// by the enumerator.  This method may be overloaded in
        /// derived classes to add additional filter features.
        /// </summary>
        public virtual bool IncludeFolder(IFolder folder)
        {
            // A null folder is always excluded. Otherwise both the type test and the scope test
            // must pass.
            if (folder == null)
                return false;
            return TestFolderType(folder) && TestFolderScope(folder);
        }

        /// <summary>
        /// Checks to see if an item should be returned
        /// by the enumerator.  This method may be overloaded in
        /// derived classes to add additional filter features.
        /// </summary>
        public virtual bool IncludeItem(IItem item)
        {
            if (item == null)
                return false;
            // IsInstanceOfType also matches derived types and interfaces, so typeof(IItem) accepts
            // every non-null item.
            if (ItemTypes != null)
            {
                foreach (Type type in ItemTypes)
                    if (type.IsInstanceOfType(item))
                        return true;
                return false;
            }
            return true;
        }

        /// <summary>
        /// All three arrays start null, which means no restriction.
        /// </summary>
        private Type[] ItemTypes;
        private FolderType[] FolderTypes;
        private FolderScope[] FolderScope;
        private bool _Recursive;
        private bool _Cancel;
    }
}
