/*
 * Top-level "Schedules" folder that builds one ScheduleItemFolder per database when constructed
 * and holds no items itself. Its ID is set before its folder list exists. It adds itself to the
 * parent's folder list before the child folders are created.
 */
using System.Collections.Generic;
using System.Linq;
using SyriFen.PIM.BaseClasses;

namespace SyriFen.PIM.Act
{
    internal sealed class ScheduleRootFolder : BaseFolder
    {
        private readonly IFolder parent;
        private readonly IList<IFolder> folders;

        public ScheduleRootFolder(DatabaseCollection databases, IFolder parent, IActServiceProvider svc)
        {
            this.parent = parent;
            ID = PIMID.BuildID(Constants.SourceName, $"{Constants.Schedule}s");
            // The parent must be a SimpleFolder, since the next line casts it to register this
            // folder; any other type throws InvalidCastException.
            this.folders = new List<IFolder>();
            ((SimpleFolder)this.parent).Folders.Add(this);
            // Each element is cast to Database, so an entry of another IDatabase type would throw
            // here.
            foreach (Database db in databases)
                this.folders.Add(new ScheduleItemFolder(this, db, svc));
        }

        #region IFolder Members

        public override string Name => $"{Constants.Schedule}s";

        public override bool Exists => true;

        public override bool Available => true;

        public override IFolder Parent => this.parent;

        public override FolderType FolderType => FolderType.Schedule;

        public override FolderScope FolderScope => FolderScope.Shared;

        public override IEnumerable<IFolder> Folders => this.folders;

        public override IEnumerable<IItem> Items => Enumerable.Empty<IItem>();

        public override bool Leaf => false;

        #endregion
    }
}//namespace
