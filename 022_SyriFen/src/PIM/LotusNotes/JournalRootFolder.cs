/*
 * Presents the local journal.nsf database as a single personal leaf folder named Journal. Its
 * items are read from the database's All Documents view as JournalItem objects. The opened
 * database is added to the caller's list so it can be kept or released there.
 */
using Domino;
using SyriFen.PIM.BaseClasses;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace SyriFen.PIM.LotusNotes
{
    internal class JournalRootFolder : BaseFolder
    {
        private readonly ItemCollection items;
        private readonly IFolder parent;

        public JournalRootFolder(ISession session, IFolder parent, IList databases)
        {
            this.parent = parent;

            // An empty server name means the local machine; the false argument asks Domino not to
            // create the database when it is missing.
            NotesDatabase db = session.GetDatabase(string.Empty, "journal.nsf", false);

            // When the database is absent, ID is left unset and items stays null, so Items returns
            // null.
            if (db != null)
            {
                if (!db.IsOpen)
                    db.Open();

                this.ID = PIMID.BuildID("lotusnotes", Tools.GetDbTitle(db));

                NotesView view = db.GetView("All Documents");

                // Items receive this folder's parent, not this folder, as their Folder.
                this.items = new ItemCollection(view, this.parent, typeof(JournalItem));
                databases.Add(db);
            }
        }

        public override bool Available
        {
            get { return true; }
        }

        public override FolderScope FolderScope
        {
            get { return FolderScope.Personal; }
        }

        #region IFolder Members

        public override IEnumerable<IFolder> Folders
        {
            get { return Enumerable.Empty<IFolder>(); }
        }

        public override IEnumerable<IItem> Items
        {
            get { return this.items; }
        }

        public override bool Exists
        {
            get { return true; }
        }

        public override IFolder Parent
        {
            get { return this.parent; }
        }

        #endregion

        #region BaseFolder Overrides

        public override FolderType FolderType
        {
            get { return FolderType.Journal; }
        }

        public override string Name
        {
            get { return "Journal"; }
        }

        public override bool Leaf
        {
            get { return true; }
        }

        #endregion
    }
}
