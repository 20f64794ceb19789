/*
 * Leaf folder that lists one database's calendar activities. It takes its name and framework from
 * the Database, and its items come from an ActivityItemCollection built with false as its flag.
 * ScheduleItemFolder passes true to the same collection. It has no subfolders and always reports
 * itself as existing and available.
 */
using System.Collections.Generic;
using System.Linq;
using SyriFen.PIM.BaseClasses;

namespace SyriFen.PIM.Act
{
    internal sealed class CalendarItemFolder: BaseFolder
    {
        private readonly string name;
        private readonly IFolder parent;
        private readonly object framework;
        private readonly ActivityItemCollection col;

        public CalendarItemFolder(IFolder parent, Database db, IActServiceProvider svc)
        {
            name = db.Name;
            this.parent = parent;
            ID = PIMID.BuildID(Constants.SourceName, $"{db.Name} {Constants.Calendar}");
            framework = db.Framework;
            col = new ActivityItemCollection(this, framework, false, svc);
        }

        #region IFolder Members

        /// <summary>
        /// Name and ID share the text "&lt;database name&gt; Calendar", so a database named Sales
        /// gives "Sales Calendar". PIMSource.GetObject can find this folder by that name.
        /// </summary>
        public override string Name => $"{name} {Constants.Calendar}";

        public override bool Exists => true;

        public override bool Available => true;

        public override IFolder Parent => this.parent;

        public override FolderType FolderType => FolderType.Calendar;

        public override FolderScope FolderScope => FolderScope.Shared;

        public override IEnumerable<IFolder> Folders => Enumerable.Empty<IFolder>();

        public override IEnumerable<IItem> Items => this.col;

        public override bool Leaf => true;

        #endregion
    }
}//namespace
