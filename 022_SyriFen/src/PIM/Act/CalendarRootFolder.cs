/*
 * Top-level "Calendars" folder. The constructor adds it to the parent's folder list and creates
 * one CalendarItemFolder per database. Nothing else fills that list, so databases added later do
 * not appear here. It holds no items of its own.
 */
using System.Collections.Generic;
using System.Linq;
using SyriFen.PIM.BaseClasses;

namespace SyriFen.PIM.Act
{
    internal sealed class CalendarRootFolder : BaseFolder
    {
        private readonly IFolder parent;
        private readonly IList<IFolder> folders;

        public CalendarRootFolder(DatabaseCollection databases, IFolder parent, IActServiceProvider svc)
        {
            this.parent = parent;
            // The parent must be a SimpleFolder, or the cast that registers this folder throws
            // InvalidCastException; that registration happens before the child folders are built.
            folders = new List<IFolder>();
            ((SimpleFolder)this.parent).Folders.Add(this);
            ID = PIMID.BuildID(Constants.SourceName, $"{Constants.Calendar}s");
            // Each element is cast to Database, so the collection must hold only Database
            // instances even though DatabaseCollection.Add accepts any IDatabase.
            foreach (Database db in databases)
                folders.Add(new CalendarItemFolder(this, db, svc));
        }

        #region IFolder Members

        public override string Name => $"{Constants.Calendar}s";

        public override bool Exists => true;

        public override bool Available => true;

        public override IFolder Parent => this.parent;

        public override FolderType FolderType => FolderType.Calendar;

        public override FolderScope FolderScope => FolderScope.Shared;

        public override IEnumerable<IFolder> Folders => this.folders;

        public override IEnumerable<IItem> Items => Enumerable.Empty<IItem>();

        public override bool Leaf => false;

        #endregion
    }
}//namespace
