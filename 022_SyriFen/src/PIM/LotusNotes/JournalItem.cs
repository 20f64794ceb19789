/*
 * Wraps a Domino journal document as a journal item. Its body, subject, diary date and an ID under
 * the JournalEntry/ path are copied at construction, so later changes to the document are not
 * reflected. Display opens the document's Notes URL through the shell's URL handler.
 */
using Domino;
using SyriFen.PIM.BaseClasses;
using System;
using System.Diagnostics;

namespace SyriFen.PIM.LotusNotes
{
    internal class JournalItem : BaseJournalItem
    {
        private readonly IFolder parent;
        private readonly string notesUrl;
        private readonly bool deleted;

        public JournalItem(NotesDocument doc, IFolder parent, bool deleted)
        {
            this.deleted = deleted;
            this.parent = parent;
            this.notesUrl = Tools.GetNotesUrl(doc);
            this.Content = Tools.GetItemValue<string>(doc, "Body");
            this.Subject = Tools.GetItemValue<string>(doc, "Subject");
            this.Date = Tools.GetItemValue<DateTime>(doc, "DiaryDate");
            this.ID = PIMID.BuildID("lotusnotes", "JournalEntry/" + Tools.GetID(doc));
        }

        #region Base overrides

        /// <summary>
        /// Always reports not deleted, regardless of the deleted flag, which only affects Exists.
        /// </summary>
        public override Boolean Deleted
        {
            get { return false; }
        }

        public override IFolder Folder
        {
            get
            {
                return parent;
            }
        }

        public override bool Exists
        {
            get
            {
                return !this.deleted;
            }
        }

        public override bool CanDisplay
        {
            get { return true; }
        }

        public override bool Display()
        {
            // An item whose document yielded no URL cannot be shown, and Display returns false.
            if (this.notesUrl != null && this.notesUrl.Length > 0)
            {
                Process.Start("rundll32.exe", "url.dll,FileProtocolHandler " + this.notesUrl);
                return true;
            }

            return false;
        }

        public override string Name
        {
            get { return this.Subject; }
        }

        #endregion
    }
}
