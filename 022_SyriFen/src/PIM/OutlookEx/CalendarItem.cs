namespace SyriFen.PIM.OutlookEx
{
    using System;
    using BaseClasses;
    using Elderix.OutlookContracts;

    /// <summary>
    /// An item container for a calendar appointment/event.
    /// </summary>
    public class CalendarItem : BaseCalendarItem, IUpdatable
    {
        /// <summary>
        /// Folder to which the appoinment belongs.
        /// </summary>
        private readonly IFolder folder;

        /// <summary>
        /// The start of the appointment.
        /// </summary>
        private DateTime start;

        /// <summary>
        /// The end of the appointment.
        /// </summary>
        private DateTime end;

        /// <summary>
        /// Where the appointment is occurring.
        /// </summary>
        private string location;

        /// <summary>
        /// Busy status of the owner of the calendar.
        /// </summary>
        private BusyStatus busyStatus;

        /// <summary>
        /// The appointment's subject.
        /// </summary>
        private string subject;

        /// <summary>
        /// Complete appoinment description/details.
        /// </summary>
        private string content;

        /// <summary>
        /// Initializes a new instance of the <see cref="CalendarItem"/> class.
        /// </summary>
        /// <param name="f">
        /// The folder to which the item belongs.
        /// </param>
        /// <param name="item">
        /// The object detailing the properties of the item.
        /// </param>
        public CalendarItem(IFolder f, OutlookItem item)
        {
            // For items that are not calendar items, only the folder is set, and ID and the other
            // fields stay at their defaults.
            this.folder = f;
            this.ExtractItemProperties(item);
        }

        /// <summary>
        /// Backing event field for the <code>Changed</code> event.
        /// </summary>
        private event ItemChangedEventHandler changedEvent;

        /// <summary>
        /// Add and remove event.  When adding the first, this class is registered in the shared item pool so events can be received.  
        /// When removing the last, it is removed from the item pool.
        /// </summary>
        public override event ItemChangedEventHandler Changed
        {
            add
            {
                this.changedEvent += value;
                // The pool key is ID, which is set during extraction, so a calendar item without
                // extracted data registers under a default ID.
                if (!PIMSource.Instance.ItemPool.ContainsKey(this.ID))
                {
                    PIMSource.Instance.ItemPool[this.ID] = this;
                }
            }

            remove
            {
                // Removing the last handler unregisters the item from the pool; it stays while other
                // handlers remain.
                this.changedEvent -= value;
                if (this.changedEvent == null && PIMSource.Instance.ItemPool.ContainsKey(this.ID))
                {
                    PIMSource.Instance.ItemPool.Remove(this.ID);
                }
            }
        }

        /// <summary>
        /// Gets the subject of the appointment.
        /// </summary>
        /// <remarks>This is fulfilling IItem's Name requirement for backward compatibility</remarks>
        public override string Name
        {
            // Name and Subject both return the same subject field.
            get { return this.subject; }
        }

        /// <summary>
        /// Gets the content of the appointment.
        /// </summary>
        public override string Content
        {
            get { return this.content; }
        }

        /// <summary>
        /// Gets the locationof the appointment.
        /// </summary>
        public override string Location
        {
            get { return this.location; }
        }

        /// <summary>
        /// Gets the ending time of the meeting.
        /// </summary>
        public override DateTime End
        {
            get { return this.end; }
        }

        /// <summary>
        /// Gets the starting time of the meeting.
        /// </summary>
        public override DateTime Start
        {
            get { return this.start; }
        }

        /// <summary>
        /// Gets an indicator of the busy status of the meeting.
        /// </summary>
        public override BusyStatus BusyStatus
        {
            get { return this.busyStatus; }
        }

        /// <summary>
        /// Gets the subject of the appointment.
        /// </summary>
        public override string Subject
        {
            get { return this.subject; }
        }

        /// <summary>
        /// Gets the folder to which this item belongs.
        /// </summary>
        public override IFolder Folder
        {
            get { return this.folder; }
        }

        /// <summary>
        /// Gets a value indicating whether the appointment exists.
        /// </summary>
        public override bool Exists
        {
            get { return true; }
        }

        /// <summary>
        /// Gets a value indicating whether the appointment has been deleted.
        /// </summary>
        public override bool Deleted
        {
            // Calendar items always report not deleted; no deleted state is read from the proxy.
            get { return false; }
        }

        /// <summary>
        /// Display the UI for this item.
        /// </summary>
        /// <returns>True if operation succeeded.</returns>
        public override bool Display()
        {
            return Tools.Display(this.ID);
        }

        /// <summary>
        /// Cause the <code>Changed</code> event to occur.
        /// </summary>
        public void FireChanged()
        {
            var e = new ItemChangedEventArgs(this);
            // The handler field is checked and then invoked without taking a local copy first.
            if (this.changedEvent != null)
            {
                this.changedEvent(this, e);
            }
        }

        /// <summary>
        /// Update this container.  Does not update the Outlook data.
        /// </summary>
        /// <param name="item">
        /// The object detailing the properties of the item.
        /// </param>
        public void Update(OutlookItem item)
        {
            // An item of another type leaves this appointment unchanged.
            this.ExtractItemProperties(item);
        }

        /// <summary>
        /// Copy the specified item's properties to this object.
        /// </summary>
        /// <param name="item">
        /// The new item properties.
        /// </param>
        private void ExtractItemProperties(OutlookItem item)
        {
            // The variable name says contact, but it holds the calendar data cast from the item.
            var contactData = item as OutlookCalendarItem;
            if (contactData == null)
            {
                return;
            }

            // String fields are copied as-is, including null; unlike contacts, there is no
            // fallback to an empty string.
            this.subject = contactData.Subject;
            this.start = contactData.Start;
            this.end = contactData.End;
            this.location = contactData.Location;
            this.busyStatus = contactData.BusyStatus.ToBusyStatus();
            this.content = contactData.Content;
            // The ID is assigned last; an exception on an earlier line would leave the old ID in
            // place.
            this.ID = PIMID.BuildID("outlook", contactData.ID);
        }
    }
}
