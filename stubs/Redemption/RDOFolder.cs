// Stands in for Redemption's RDOFolder, RDOFolder2 and RDOFolders: a folder of a store, its subfolders and its MAPI
// properties (Fields), held in memory.
using System;
using System.Collections.Generic;
using System.Linq;

namespace Redemption
{
    public class RDOFolder
    {
        internal const int PR_ENTRYID = 0x0FFF0102;
        internal const int PR_DISPLAY_NAME = 0x3001001F;
        internal const int PR_CONTAINER_CLASS = 0x3613001F;
        private readonly Dictionary<int, object> properties = new Dictionary<int, object>();

        internal RDOFolder(RDOStore store, RDOFolder parent, string name, rdoItemType itemType)
        {
            Store = store;
            Parent = parent;
            Name = name;
            DefaultItemType = (int)itemType;
            EntryID = MapiProfile.NewEntryId(store.ProviderUid);
            Folders = new RDOFolders(this);
            Items = new RDOItems(this, new List<RDOMail>());
        }

        public string EntryID { get; }

        public string Name { get; set; }

        public RDOFolder Parent { get; }

        public RDOStore Store { get; }

        public int DefaultItemType { get; }

        public RDOFolders Folders { get; }

        public RDOItems Items { get; }

        /// <summary>The folder's MAPI properties by tag; an unset property reads as null.</summary>
        public dynamic this[int PropTag]
        {
            get
            {
                switch (PropTag)
                {
                    case PR_ENTRYID: return MAPIUtils.FromHex(EntryID);
                    case PR_DISPLAY_NAME: return Name;
                    case PR_CONTAINER_CLASS: return ContainerClass((rdoItemType)DefaultItemType);
                }

                object value;
                return properties.TryGetValue(PropTag, out value) ? value : null;
            }
            // A value set for the entry ID, display name or container class tag is stored but
            // never read back, because the getter answers these three tags from the folder itself;
            // in MAPI, saving a new PR_DISPLAY_NAME renames the folder.
            set { properties[PropTag] = value; }
        }

        private static string ContainerClass(rdoItemType type)
        {
            switch (type)
            {
                case rdoItemType.olAppointmentItem: return "IPF.Appointment";
                case rdoItemType.olContactItem: return "IPF.Contact";
                case rdoItemType.olTaskItem: return "IPF.Task";
                case rdoItemType.olJournalItem: return "IPF.Journal";
                case rdoItemType.olNoteItem: return "IPF.StickyNote";
                default: return "IPF.Note";
            }
        }
    }

    public class RDOFolder2 : RDOFolder
    {
        internal RDOFolder2(RDOStore store, RDOFolder parent, string name, rdoItemType itemType)
            : base(store, parent, name, itemType)
        {
        }

        /// <summary>The folder's appointments that overlap the range, by start time.</summary>
        public RDOItems GetActivitiesForTimeRange(DateTime StartTime, DateTime EndTime, bool RetrieveRecurring)
        {
            var found = Items.List.OfType<RDOAppointmentItem>()
                .Where(a => a.Start < EndTime && a.End > StartTime)
                .OrderBy(a => a.Start)
                .Cast<RDOMail>()
                .ToList();
            return new RDOItems(this, found);
        }
    }

    public class RDOFolders
    {
        private readonly RDOFolder owner;
        internal readonly List<RDOFolder> List = new List<RDOFolder>();
        private int position;

        internal RDOFolders(RDOFolder owner)
        {
            this.owner = owner;
        }

        public int Count
        {
            get { return List.Count; }
        }

        /// <summary>1-based.</summary>
        public RDOFolder this[int Index]
        {
            get { return List[Index - 1]; }
        }

        /// <summary>The hierarchy table of these folders.</summary>
        public MAPITable MAPITable
        {
            get { return new MAPITable { Item = this }; }
        }

        public RDOFolder GetFirst()
        {
            position = 0;
            return GetNext();
        }

        public RDOFolder GetNext()
        {
            return position < List.Count ? List[position++] : null;
        }

        /// <summary>Type is the rdoDefaultFolders kind whose items the new folder holds; mail if not given.</summary>
        public RDOFolder Add(string Name, object Type = null)
        {
            var folder = new RDOFolder2(owner.Store, owner, Name, ItemTypeOf(Type as rdoDefaultFolders?));
            List.Add(folder);
            return folder;
        }

        private static rdoItemType ItemTypeOf(rdoDefaultFolders? kind)
        {
            switch (kind)
            {
                case rdoDefaultFolders.olFolderCalendar: return rdoItemType.olAppointmentItem;
                case rdoDefaultFolders.olFolderContacts:
                case rdoDefaultFolders.olFolderSuggestedContacts: return rdoItemType.olContactItem;
                case rdoDefaultFolders.olFolderTasks: return rdoItemType.olTaskItem;
                default: return rdoItemType.olMailItem;
            }
        }
    }
}
