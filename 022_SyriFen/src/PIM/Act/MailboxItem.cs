/*
 * Placeholder mailbox item that reports itself as existing, not deleted and displayable. Its
 * Display does nothing and returns true.
 */
using System;
using SyriFen.PIM.BaseClasses;

namespace SyriFen.PIM.Act
{
    internal sealed class MailboxItem : BaseMailboxItem
    {
        private readonly IFolder parent;
        private readonly string name;

        public MailboxItem(IFolder parent)
        {
            this.parent = parent;
            // Nothing assigns this field after construction, so Name stays empty.
            this.name = String.Empty;
        }

        #region IMailboxItem Members

        public override bool CanDisplay
        {
            get { return true; }
        }

        public override bool Deleted => false;

        public override bool Display()
        {
            return true;
        }

        public override bool Exists => true;

        public override IFolder Folder => this.parent;

        public override string Name => this.name;
        #endregion

    }
}
