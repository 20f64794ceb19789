using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Runtime.InteropServices;
using Domino;
using SyriFen.PIM.BaseClasses;
using Common.Logging;
using SyriFen.PIM.Framework;


namespace SyriFen.PIM.LotusNotes
{
    /// <summary>
    /// AddressBookItemFolder folder subclasses BaseFolder
    /// </summary>
    internal class AddressBookItemFolder : BaseFolder
    {
        #region Fields

        /// <summary>
        /// A folder for one Notes address book database. A private book uses the contacts view and
        /// Personal scope, a public one uses "$People" and Global scope.
        /// </summary>
        private readonly string name;
        private readonly IFolder parent;
        private readonly FolderScope scope;
        private readonly ItemCollection col;
     
        private readonly ILog logger = LogManager.GetLogger<AddressBookItemFolder>();

        #endregion

        #region Constructors and Destructor

        /// <summary>
        /// Constructor used for the selection of available addressBooks.
        /// </summary>
        /// <param name="name"></param>
        /// <param name="parent"></param>
        /// <param name="db"></param>
        public AddressBookItemFolder(string name, IFolder parent, IDatabase db)
        {
            this.name       = name;
            this.parent     = parent;

            NotesView view  = null;

            try
            {
                if (!db.IsOpen)
                {
                    db.Open();
                }

                if (db.IsPrivateAddressBook)
                {
                    view        = db.GetView(Constants.ContactViewType);
                    if (view == null)
                    {
                        // Fallback view name tried when the contact view is missing.
                        view    = db.GetView("Mes contacts");
                    }
                    scope       = FolderScope.Personal;
                    if (this.name == null || this.name == string.Empty)
                    {
                        this.name = "Personal Directory";
                    }
                }
                else
                {
                    if (db.IsPublicAddressBook)
                    {
                        view    = db.GetView("$People");
                        scope   = FolderScope.Global;
                        if (this.name == null || this.name == string.Empty)
                        {
                            this.name = "Domino Directory";
                        }
                    }
                }

                // If the database is neither private nor public, view stays null and scope keeps
                // its default value.
                col = new ItemCollection(view, this, typeof(AddressBookItem), false);

                // Keyed by replica ID, so the same book keeps the same folder ID across sessions.
                ID = PIMID.BuildID("lotusnotes", "AddressBooks/" + db.ReplicaID);
            }
            catch (COMException cex)
            {
                logger.Error(cex);
                throw;
            }
            catch (Exception ex)
            {
                logger.Error(ex);
                throw;
            }
        }
        #endregion

        #region Properties

        /// <summary>
        /// This folder is always available
        /// </summary>
        public override bool Available
        {
            get { return true; }
        }

        /// <summary>
        /// FolderScope is 'Personal' for a private address book and 'Global' for a public one
        /// </summary>
        public override FolderScope FolderScope
        {
            get { return scope; }
        }

        /// <summary>
        /// Parent will always be the rootFolder for this folder
        /// </summary>
        public override IFolder Parent
        {
            get { return parent; }
        }

        /// <summary>
        /// FolderType is always 'AddressBook' for this folder
        /// </summary>
        public override FolderType FolderType
        {
            get { return FolderType.AddressBook; }
        }

        /// <summary>
        /// Items enumerator for this folder
        /// </summary>
        public override IEnumerable<IItem> Items
        {
            get { return col; }
        }

        public override bool Exists
        {
            get { return true; }
        }
        /// <summary>
        /// Folders enumerator for this folder, does not contain any folders for this folder type.
        /// </summary>
        public override IEnumerable<IFolder> Folders
        {
            get { return Enumerable.Empty<IFolder>(); }
        }

        /// <summary>
        /// Name of the addressbook as seen in Domino, or whatever they put in at the client-side
        /// </summary>
        public override string Name
        {
            get { return name; }
        }

        /// <summary>
        /// Leaf folder?        
        /// </summary>
        public override bool Leaf
        {
            get { return true; }
        }

        #endregion

        /// <summary>
        /// This folder always has items.
        /// </summary>
        public override bool HasItems
        {
            get
            {
                return true;
            }
        }
    }
}
