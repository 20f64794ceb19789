// Stand-in for the Act! SDK (Act.Framework.Activities, Act.Framework.CalendarDelegates):
// activities with their contacts and organizer, and the activity manager, over the in-memory
// database of Framework.cs.
using System;
using System.Collections.Generic;
using System.Linq;
using Act.Framework.CalendarDelegates;
using Act.Framework.Contacts;
using Act.Framework.Entities;

namespace Act.Framework.CalendarDelegates
{
    /// <summary>The user who scheduled an activity; Key is that user's contact ID.</summary>
    public class CalendarDelegateGrantor
    {
        public CalendarDelegateGrantor(Guid key)
        {
            Key = key;
        }

        public Guid Key { get; }
    }
}

namespace Act.Framework.Activities
{
    [Flags]
    public enum FirstInstanceRestriction
    {
        None = 0,
        // The stand-in keeps no private activities, so this flag leaves the result as it is.
        IncludePersonalActivities = 1,
        IncludeOpenOnly = 2
    }

    public class ActivityContact
    {
        internal ActivityContact(Contact contact)
        {
            ContactID = contact.ID;
            DisplayName = contact.FullName;
            EmailAddress = contact.Fields["TBL_CONTACT.BUSINESS_EMAIL"] as string ?? string.Empty;
        }

        public Guid ContactID { get; }

        public string DisplayName { get; }

        public string EmailAddress { get; }
    }

    public class ActivityContactCollection
    {
        private readonly List<ActivityContact> items = new List<ActivityContact>();

        public int Count => items.Count;

        public ActivityContact this[int index] => items[index];

        public void Add(Contact contact)
        {
            items.Add(new ActivityContact(contact));
        }

        internal bool Contains(Guid contactId)
        {
            return items.Any(c => c.ContactID == contactId);
        }
    }

    public abstract class ActivityBase
    {
        public ActivityContactCollection ActivityContacts { get; } = new ActivityContactCollection();
    }

    public class Activity : ActivityBase
    {
        private readonly ActDatabase database;

        internal Activity(ActDatabase database, CalendarDelegateGrantor organizer)
        {
            this.database = database;
            Organizer = organizer;
        }

        public Guid ActivityId { get; } = Guid.NewGuid();

        public int TypeId { get; set; }

        public string EventName { get; set; }

        /// <summary>The details as rich text.</summary>
        public string Details { get; set; }

        public DateTime StartTime { get; set; }

        public DateTime EndTime { get; set; }

        public bool IsCleared { get; set; }

        public CalendarDelegateGrantor Organizer { get; }

        public bool ExistsInDB { get; private set; }

        /// <summary>Saves the activity; a new one is added to the database.</summary>
        public void Update()
        {
            database.Save(this);
            ExistsInDB = true;
        }
    }

    public class ActivityList : EntityList<Activity>
    {
        internal ActivityList(IEnumerable<Activity> activities) : base(activities)
        {
        }
    }

    public class ActivityManager
    {
        private readonly ActFramework framework;

        internal ActivityManager(ActFramework framework)
        {
            this.framework = framework;
        }

        /// <summary>A new activity scheduled by the logged-on user; it joins the database when its Update is called.</summary>
        public Activity CreateActivity()
        {
            return new Activity(framework.Database, new CalendarDelegateGrantor(framework.Contacts.GetMyRecord().ID));
        }

        /// <summary>The activities the contact scheduled or takes part in.</summary>
        public ActivityList GetActivitiesForContact(Contact contact, FirstInstanceRestriction restriction)
        {
            ActDatabase db = framework.Database;
            bool openOnly = (restriction & FirstInstanceRestriction.IncludeOpenOnly) != 0;
            return new ActivityList(db.Select(db.Activities, a =>
                (a.Organizer.Key == contact.ID || a.ActivityContacts.Contains(contact.ID)) && !(openOnly && a.IsCleared)));
        }
    }
}
