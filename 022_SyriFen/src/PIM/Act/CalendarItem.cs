/*
 * Wraps one calendar activity as an Act source item. The constructor copies subject, content,
 * date, recipients and organizer into the base fields, and builds the ID from the source name and
 * the given id. Display removes the ID prefix and passes the rest to Tools.ShowItem.
 */
using System;
using Elderix.Communicator.Models;
using SyriFen.PIM.BaseClasses;

namespace SyriFen.PIM.Act
{
    internal sealed class CalendarItem : BaseCalendarItem
    {
        private readonly IFolder parent;
        private readonly string name;
        private readonly bool deleted;

        public CalendarItem(IFolder parent, string subject, string content, 
                    DateTime date, bool exists, string id, IEmail[] recipients,
                    IEmail organizer)
        {
            this.parent = parent;
            this.name = subject;
            // Deleted is stored as the inverse of the exists argument, while the Exists property
            // below returns true whatever was passed.
            this.deleted = !exists;
            this._Subject = subject;
            this._Content = content;
            Date = date;
            _Recipients = recipients;
            _Organizer = organizer;
            ID = PIMID.BuildID(Constants.SourceName, id);
        }

        #region ICalendarItem Members

        public override bool CanDisplay
        {
            get { return true; }
        }

        public override bool Deleted
        {
            get { return this.deleted; }
        }

        public override bool Display()
        {
            // Drops the first Tools.IDPrefixLength characters of ID, leaving the local id that
            // ShowItem receives.
            string id = ID.Substring(Tools.IDPrefixLength);
            Tools.ShowItem(1, id);

            return true;
        }

        public override bool Exists
        {
            get { return true; }
        }

        public override IFolder Folder
        {
            get { return this.parent; }
        }

        public override string Name
        {
            get { return this.name; }
        }

        #endregion
    }
}
