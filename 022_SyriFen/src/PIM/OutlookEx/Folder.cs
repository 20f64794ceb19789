namespace SyriFen.PIM.OutlookEx
{
    using System.Collections.Generic;
    using BaseClasses;
    using Elderix.OutlookContracts;

    /// <summary>
    /// Concrete Folder Class
    /// </summary>
    public class Folder : BaseFolder
    {
        /// <summary>
        /// Type of folder contents.
        /// </summary>
        private readonly FolderType folderType;

        /// <summary>
        /// Folder name.
        /// </summary>
        private readonly string folderName;

        /// <summary>
        /// This folder's parent folder.
        /// </summary>
        private readonly IFolder folderParent;

        /// <summary>
        /// Collection of sub-folder contained in this folder.
        /// </summary>
        private readonly FolderCollection folderCollection;

        /// <summary>
        /// Collection of items in the folder.
        /// </summary>
        private readonly ItemCollection itemCollection;

        /// <summary>
        /// Number of items in the folder.
        /// </summary>
        private readonly int itemCount;

        /// <summary>
        /// Count of number of sub-folders in this folder.
        /// </summary>
        private readonly int folderCount;

        /// <summary>
        /// Initializes a new instance of the <see cref="Folder"/> class.
        /// </summary>
        /// <param name="folder">
        /// The object detailing the properties of the folder.
        /// </param>
        /// <param name="parent">
        /// The parent IFolder.
        /// </param>
        /// <param name="type">
        /// The folder type.
        /// </param>
        public Folder(OutlookFolder folder, IFolder parent, FolderType type)
        {
            // The ID is read from the contract once into folderId and again for the PIM ID below;
            // both are the same value.
            var name = folder.Name;
            var folderId = folder.ID;
            this.folderType = type;
            this.folderName = name;
            this.folderParent = parent;
            this.itemCount = folder.ItemCount;
            this.folderCount = folder.FolderCount;
            // Both collections are lazy. They only keep the ID and the count, and call the proxy
            // when enumerated.
            this.itemCollection = new ItemCollection(folderId, this.itemCount, this);
            this.folderCollection = new FolderCollection(folderId, this.folderCount, this);
            // The "Folder/" prefix keeps folder IDs in a different namespace from item IDs built
            // from the same proxy ID.
            this.ID = PIMID.BuildID("outlook", "Folder/" + folder.ID);
        }

        /// <summary>
        /// Gets a value indicating whether the folder is available.
        /// </summary>
        public override bool Available
        {
            get { return true; }
        }

        /// <summary>
        /// Gets a value indicating whether the object has sub-folders.
        /// </summary>
        public override bool Leaf
        {
            // Leaf uses the count taken at construction, not a live query.
            get { return this.folderCount == 0; }
        }

        /// <summary>
        /// Gets the parent folder of this object.
        /// </summary>
        public override IFolder Parent
        {
            get { return this.folderParent; }
        }

        /// <summary>
        /// Gets the folder type.
        /// </summary>
        public override FolderType FolderType
        {
            get { return this.folderType; }
        }

        /// <summary>
        /// Gets the enumeration of subfolders for this object.
        /// </summary>
        public override IEnumerable<IFolder> Folders
        {
            get { return this.folderCollection; }
        }

        /// <summary>
        /// Gets the enumeration of items (children) for this object.
        /// </summary>
        public override IEnumerable<IItem> Items
        {
            get { return this.itemCollection; }
        }

        /// <summary>
        /// Gets the folder scope.
        /// </summary>
        public override FolderScope FolderScope
        {
            // everything is currently mapped this way
            get { return FolderScope.Personal; }
        }

        /// <summary>
        /// Gets the name of the object.
        /// </summary>
        public override string Name
        {
            get { return this.folderName; }
        }

        /// <summary>
        /// Gets a value indicating whether the folder exists.
        /// </summary>
        public override bool Exists
        {
            get { return true; }
        }

        /// <summary>
        /// Gets a value indicating whether the folder has items.
        /// </summary>
        public override bool HasItems
        {
            // Always reports true, whatever the item count is.
            get { return true; }
        }

        /// <summary>
        /// Create the folder path of this IFolder.
        /// </summary>
        /// <param name="parent">
        /// The parent folder.
        /// </param>
        /// <param name="name">
        /// The name of the folder.
        /// </param>
        /// <returns>
        /// The generated path.
        /// </returns>
        internal static string GetPath(IFolder parent, string name)
        {
            // Recursion stops at a parent named "Microsoft Outlook". A chain that never reaches
            // that name ends in a NullReferenceException when Parent is null.
            if (parent.Name == "Microsoft Outlook")
            {
                return name;
            }

            // For example, a folder named C under B under A under the root gives "A/B/C".
            return GetPath(parent.Parent, parent.Name) + "/" + name;
        }
    }
}
