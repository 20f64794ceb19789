/*
 * Leaf folder that lists one database's scheduled activities. It takes its name and ID from the
 * database name plus "Schedule". Its items come from an ActivityItemCollection over the database
 * framework with true as its flag, where the calendar folder passes false. It has no subfolders
 * and always reports itself as existing and available.
 */
using System.Collections.Generic;
using System.Linq;
using SyriFen.PIM.BaseClasses;

namespace SyriFen.PIM.Act
{
    internal sealed class ScheduleItemFolder: BaseFolder
    {
        private readonly string name;
        private readonly IFolder parent;
        private readonly ActivityItemCollection col;

        public ScheduleItemFolder(IFolder parent, Database db, IActServiceProvider svc)
        {
            name = db.Name;
            this.parent = parent;
            ID = PIMID.BuildID(Constants.SourceName, $"{db.Name} {Constants.Schedule}");
            this.col = new ActivityItemCollection(this, db.Framework, true, svc);
        }

        #region IFolder Members

        /// <summary>
        /// A database named Sales gives "Sales Schedule", the same text used to build the ID.
        /// </summary>
        public override string Name => $"{name} {Constants.Schedule}";

        public override bool Exists => true;

        public override bool Available => true;

        public override IFolder Parent => this.parent;

        public override FolderType FolderType => FolderType.Schedule;

        public override FolderScope FolderScope => FolderScope.Shared;

        public override IEnumerable<IFolder> Folders => Enumerable.Empty<IFolder>();

        public override IEnumerable<IItem> Items => this.col;

        public override bool Leaf => true;

        #endregion
    }
}//namespace
