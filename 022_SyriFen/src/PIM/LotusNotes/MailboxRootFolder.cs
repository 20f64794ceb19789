/*
 * A global, item-less container folder named Mailboxes, under which mailbox database folders are
 * placed with AddFolder.
 */
using SyriFen.PIM.BaseClasses;
using System;
using System.Collections.Generic;

namespace SyriFen.PIM.LotusNotes
{
    class MailboxRootFolder : BaseFolder
    {
        private readonly IFolder parent;
        private readonly IList<IFolder> folders;
        private readonly string name;

        public MailboxRootFolder(IFolder parent)
        {
            this.ID = PIMID.BuildID("lotusnotes", "Mailboxes");
            this.name = "Mailboxes";
            this.parent = parent;
            this.folders = new List<IFolder>();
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
            // Returns a new empty array on each call; mailbox items live in the child folders.
            get { return new IItem[] { }; }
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
            get { return FolderScope.Global; }
        }

        public override IFolder Parent
        {
            get { return this.parent; }
        }

        #endregion

        /// <summary>
        /// Adds the child without setting its Parent, which the child took from its own
        /// constructor, and without checking for duplicates.
        /// </summary>
        internal void AddFolder(IFolder folder)
        {
            this.folders.Add(folder);
        }
    }
}
