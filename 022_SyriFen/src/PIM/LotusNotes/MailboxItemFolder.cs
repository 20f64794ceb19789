/*
 * Models one Domino mail database as a folder tree. The public constructor first creates a folder
 * for each built-in view listed in Constants.BuiltinMailboxViewNames, then one for each
 * user-defined view, splitting backslash-separated view names into nested folders. Folders are
 * looked up in folderTable by short name only, and only the database-level folder has that table.
 * The private constructor makes the child folders, each backed by an ItemCollection over its view.
 * Because built-ins are created first, a user view segment with the same short name as a built-in
 * attaches to that existing folder.
 */
using Common.Logging;
using Domino;
using SyriFen.PIM.BaseClasses;
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace SyriFen.PIM.LotusNotes
{
    internal class MailboxItemFolder : BaseFolder
    {
        private readonly IFolder parent;
        private readonly IList<IFolder> folders;
        private readonly string name;
        private readonly ItemCollection col;
        private readonly Dictionary<string, IFolder> folderTable;
        private readonly FolderScope scope;

        readonly ILog logger = LogManager.GetLogger<MailboxItemFolder>();

        public MailboxItemFolder(IDatabase db, IFolder parent)
        {
            this.name = "Mailbox-" + db.Title;
            // The database's private address book flag chooses Personal or Global scope; child
            // folders do not set scope and keep the enum's default value.
            this.scope = db.IsPrivateAddressBook ? FolderScope.Personal : FolderScope.Global;
            this.parent = parent;
            this.folders = new List<IFolder>();
            this.folderTable = new Dictionary<string, IFolder>();
            this.ID = PIMID.BuildID("lotusnotes", db.FileName);

            this.BuildBuiltinFolders(db);
            this.BuildUserDefinedFolders(db);
        }

        private void BuildUserDefinedFolders(IDatabase db)
        {
            Array views = db.Views as Array;

            int nameErrors = 0;

            if (views != null)
            {
                foreach (NotesView view in views)
                {
                    // nameErrors is shared across the loop, so each view whose name cannot be read
                    // gets a distinct fallback name.
                    string viewName = this.GetViewName(view, ref nameErrors);

                    // Views whose names start with _ or ( are skipped.
                    if (IsUserDefinedMailFolder(viewName))
                    {
                        // Get the parent and start traversing to create the folder
                        IFolder tempParent = this;

                        // For example, "Projects\Clients" creates Projects under this folder and
                        // Clients under Projects. A segment whose short name already exists
                        // anywhere in the tree reuses that existing folder instead.
                        string[] shortNames = viewName.Split('\\');

                        foreach (string shortName in shortNames)
                        {
                            if (FolderExists(shortName))
                            {
                                tempParent = GetFolder(shortName);
                            }
                            else
                            {
                                // CreateFolder registers the new folder in folderTable, so the
                                // lookup that follows finds it.
                                CreateFolder(view, shortName, viewName, tempParent);
                                tempParent = GetFolder(shortName);
                            }
                        }
                    }
                }
            }
        }

        private void CreateFolder(NotesView view, string shortName, string viewName, IFolder theParent)
        {
            // Every new segment of a nested path gets the full view name as its ID and that view
            // as its items, so an intermediate folder such as Projects shows the items of the
            // Projects\Clients view.
            MailboxItemFolder folder = new MailboxItemFolder(viewName, shortName, theParent, view);

            if (theParent != null)
            {
                MailboxItemFolder parentAsMailFolder = theParent as MailboxItemFolder;

                if (parentAsMailFolder != null)
                    parentAsMailFolder.folders.Add(folder);

                this.folderTable[shortName] = folder;
            }
        }

        private IFolder GetFolder(string p)
        {
            // Throws KeyNotFoundException for an unknown name; callers check FolderExists first.
            return this.folderTable[p];
        }

        private bool FolderExists(string p)
        {
            return this.folderTable.ContainsKey(p);
        }

        private static bool IsUserDefinedMailFolder(string viewName)
        {
            return !viewName.StartsWith(@"_") && !viewName.StartsWith(@"(");
        }

        private string GetViewName(IView view, ref int nameErrors)
        {
            string viewName;

            try
            {
                viewName = view.Name.Trim('@');
            }
            catch (COMException comEx)
            {
                // The fallback is this folder's name plus a running count, e.g. Mailbox-Sales1 and
                // then Mailbox-Sales2 for the first two unreadable view names.
                viewName = this.name + (++nameErrors);
                string errMsg = "There was a problem getting a folder name from mailbox " + this.name +
                                ".  Name " + viewName + " used instead.";
                this.logger.Error(errMsg, comEx);
            }
            catch (Exception ex)
            {
                viewName = this.name + (++nameErrors);

                this.logger.Error(ex);
            }

            return viewName;
        }
        
        private void BuildBuiltinFolders(IDatabase db)
        {
            foreach (string viewName in Constants.BuiltinMailboxViewNames)
            {
                // Trims parentheses, dollar signs and spaces from both ends, so a name like
                // ($Inbox) becomes Inbox.
                string shortName = viewName.Trim(new char[] { '(', ')', '$', ' ' });

                // A view that fails to load is logged and skipped so the remaining built-ins still
                // load.
                try
                {
                    NotesView view = db.GetView(viewName);

                    if (view != null)
                    {
                        CreateFolder(view, shortName, viewName, this);
                    }
                }
                catch (COMException cMex)
                {
                    string errMsg = "There was a problem loading the items from mailbox " + this.name +
                                    " from folder " + shortName + ".";
                    this.logger.Error(errMsg, cMex);
                }
                catch (Exception ex)
                {
                    this.logger.Error(ex);
                }
            }
        }

        /// <summary>
        /// Builds a child folder for one view. It has no folder table, so it never creates folders
        /// itself.
        /// </summary>
        private MailboxItemFolder(string id, String name, IFolder parent, NotesView view)
        {
            this.ID = id;
            this.name = name;
            this.parent = parent;
            this.folders = new List<IFolder>();

            // Only the folder whose short name equals the first built-in view name passes
            // deleted=false to its items; items of every other folder are created with
            // deleted=true.
            Boolean inbox = name == Constants.BuiltinMailboxViewNames[0];
            this.col = new ItemCollection(view, this, typeof(MailboxItem), !inbox);
        }

        #region BaseFolder Overrides

        public override string Name
        {
            get { return this.name; }
        }

        public override FolderType FolderType
        {
            get { return FolderType.Mailbox; }
        }

        public override IEnumerable<IFolder> Folders
        {
            get { return this.folders; }
        }

        public override IEnumerable<IItem> Items
        {
            get
            {
                // Null for the database-level folder, which has no view of its own; only child
                // folders have items.
                return this.col;
            }
        }

        public override Boolean Available
        {
            get { return true; }
        }

        public override bool Exists
        {
            get { return true; }
        }

        public override FolderScope FolderScope
        {
            get { return this.scope; }
        }

        public override IFolder Parent
        {
            get { return this.parent; }
        }

        public override bool Leaf
        {
            get { return this.folders.Count == 0; }
        }

        #endregion
    }
}
