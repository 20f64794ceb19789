/*
 * Wraps one scheduled activity as an Act source item. It copies subject, content, date and
 * recipients into the base properties and builds its ID from the source name and the given id.
 * Unlike CalendarItem it stores no organizer. Display passes the ID, with its prefix removed, to
 * Tools.ShowItem.
 */
using System;
using Elderix.Communicator.Models;
using SyriFen.PIM.BaseClasses;

namespace SyriFen.PIM.Act
{
    internal sealed class ScheduleItem : BaseScheduleItem
    {
        private readonly IFolder parent;
        private readonly string name;
        private readonly bool deleted;

        public ScheduleItem(IFolder parent, string subject, string content,
                    DateTime date, bool exists, string id, IEmail[] recipients)
        {
            this.parent = parent;
            this.name = subject;
            this.deleted = !exists;
            this.Subject = subject;
            this.Content = content;
            Date = date;
            Recipients = recipients;
            ID = PIMID.BuildID(Constants.SourceName, id);
        }

        #region IScheduleItem Members

        public override bool CanDisplay
        {
            get { return true; }
        }

        public override bool Deleted => this.deleted;

        public override bool Display()
        {
            //call back into the act code to display the activity window
            var id = this.ID.Substring(Tools.IDPrefixLength);
            Tools.ShowItem(1, id);
            return true;
        }

        /// <summary>
        /// Exists and Deleted both follow the exists argument: passing false gives Exists false and
        /// Deleted true.
        /// </summary>
        public override bool Exists => !this.deleted;

        public override IFolder Folder => parent;

        public override string Name => name;
        #endregion

    }
}
