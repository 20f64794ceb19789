using System;
using System.Collections;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using Common.Logging;
using Microsoft.Win32;
using Elderix.Communicator.Collections;
using Elderix.Communicator.Models;
using Elderix.Communicator.Settings;
using SyriFen.Utilities;

namespace SyriFen.PIM.BaseClasses
{
    /// <summary>
    /// Item identity is the ID string: Equals accepts any IItem, not only BaseItem, and two items
    /// are equal when their IDs match under string ==, so two items whose IDs are both null also
    /// count as equal.
    /// </summary>
    public abstract class BaseItem : IItem
    {
        protected string ID;

        /// <summary>
        /// Starts at DateTime.MinValue and is exposed only through the explicit IItem.Date
        /// implementation below.
        /// </summary>
        protected DateTime Date = DateTime.MinValue;

        protected BaseItem()
        {
        }

        public abstract override string ToString();

        public abstract IFolder Folder { get; }

        public abstract bool Exists { get; }

        public abstract bool Deleted { get; }

        /// <summary>
        /// ID has no initializer here, so a subclass must assign it before the item is hashed or
        /// put in a hash-based collection; with a null ID this call throws.
        /// </summary>
        public sealed override int GetHashCode()
        {
            return ID.GetHashCode();
        }

        public sealed override bool Equals(object obj)
        {
            IItem other = obj as IItem;
            return other != null && ID == other.ID;
        }

        /// <summary>
        /// Implemented explicitly because the protected field already uses the name ID.
        /// </summary>
        string IItem.ID
        {
            get { return ID; }
        }

        /// <summary>
        /// The default setter discards the value and the getter always returns MinValue, so writes
        /// have no effect unless a subclass overrides both accessors.
        /// </summary>
        public virtual DateTime LastModificationTime
        {
            get { return DateTime.MinValue; }
            set { }
        }

        public virtual bool Permanent
        {
            get { return true; }
        }

        public virtual string Name
        {
            get { return string.Empty; }
            set { }
        }

        public virtual ItemType ItemType
        {
            get { return SyriFen.PIM.ItemType.Unknown; }
        }

        DateTime IItem.Date
        {
            get { return Date; }
        }

        public virtual bool CanDisplay
        {
            get { return false; }
        }

        public virtual bool Display()
        {
            return false;
        }

        /// <summary>
        /// Handlers passed to add are dropped and nothing here raises the event, so subscribers are
        /// never called unless a subclass overrides it.
        /// </summary>
        public virtual event ItemChangedEventHandler Changed
        {
            add { }
            remove { }
        }

        public virtual event ItemChangedEventHandler Removed
        {
            add { }
            remove { }
        }
    }

    /// <summary>
    /// Address book entry that keeps its phones, e-mails and messenger presences in thread-safe
    /// observable collections. The constructor sets every name and address field to an empty
    /// string, so LogName and ToString start out with empty text instead of nulls.
    /// </summary>
    internal abstract class BaseAddressBookItem : BaseItem, IAddressBookItem, IItem, IContactInfo
    {
        /// <summary>
        /// Each list is created once and is readonly, and the Messengers setter ignores its value,
        /// so callers always see the same collection instances and change them in place.
        /// </summary>
        private readonly ThreadSafeObservableCollection<IPhone> phones = new ThreadSafeObservableCollection<IPhone>();
        private readonly ThreadSafeObservableCollection<IEmail> emails = new ThreadSafeObservableCollection<IEmail>();
        private readonly ThreadSafeObservableCollection<IContactPresence> messengers = new ThreadSafeObservableCollection<IContactPresence>();
        private string name = string.Empty;

        protected BaseAddressBookItem()
        {
            PIMType = default(PIMType);
            FirstName = string.Empty;
            LastName = string.Empty;
            MiddleName = string.Empty;
            CompanyName = string.Empty;
            Address = string.Empty;
        }

        public sealed override string Name
        {
            get
            {
                return name;
            }
            set
            {
                name = value;
            }
        }

        public sealed override ItemType ItemType
        {
            get { return SyriFen.PIM.ItemType.AddressBookItem; }
        }

        public PIMType PIMType { get; set; }

        public ContactType ContactType
        {
            get { return ContactType.Contact; }
            set { }
        }

        public string FirstName { get; set; }

        public string LastName { get; set; }

        public string MiddleName { get; set; }

        /// <summary>
        /// The three parts are always joined with single spaces, so an empty middle name gives a
        /// double space: First "Ann", Middle "", Last "Lee" yields "Ann  Lee".
        /// </summary>
        public string LogName
        {
            get { return string.Format("{0} {1} {2}", FirstName, MiddleName, LastName); }
        }

        public string Address { get; set; }

        /// <summary>
        /// Mirrors the item's ID; the setter discards the value, so the foreign key cannot be set
        /// apart from the ID.
        /// </summary>
        public string ForeignKey
        {
            get { return ID; }
            set { }
        }

        public string CompanyName { get; set; }

        public ThreadSafeObservableCollection<IPhone> Phones
        {
            get { return phones; }
        }

        public ThreadSafeObservableCollection<IEmail> Emails
        {
            get { return emails; }
        }

        public ThreadSafeObservableCollection<IContactPresence> Messengers
        {
            get { return messengers; }
            set { }
        }

        /// <summary>
        /// The default entry is simply the first in the list, and null when the list is empty. The
        /// setter is a no-op, so to change the default the collection itself has to be reordered.
        /// </summary>
        public IPhone DefaultPhone
        {
            get { return phones.Count > 0 ? phones[0] : null; }
            set { }
        }

        public IEmail DefaultEmail
        {
            get { return emails.Count > 0 ? emails[0] : null; }
            set { }
        }

        public string GroupId { get; set; }

        /// <summary>
        /// Always null here, so callers must check for null before enumerating.
        /// </summary>
        public ThreadSafeObservableCollection<ISearchableAttributes> SearchableAttributes
        {
            get { return null; }
        }

        /// <summary>
        /// Builds searchable text in a fixed order: label and number for each phone, label and
        /// address for each e-mail, label and login for each messenger, then Name, first, middle
        /// and last names and company. Empty values still take a slot, which gives runs of spaces.
        /// The 32 is only the list's starting capacity, not a limit.
        /// </summary>
        public sealed override string ToString()
        {
            ArrayList arrayList = new ArrayList(32);
            foreach (IPhone item in phones)
            {
                arrayList.Add(item.Label);
                arrayList.Add(item.Number);
            }
            foreach (IEmail item_1 in emails)
            {
                arrayList.Add(item_1.Label);
                arrayList.Add(item_1.EmailAddress);
            }
            foreach (IContactPresence item_2 in messengers)
            {
                arrayList.Add(item_2.Label);
                arrayList.Add(item_2.LoginName);
            }
            arrayList.Add(Name);
            arrayList.Add(FirstName);
            arrayList.Add(MiddleName);
            arrayList.Add(LastName);
            arrayList.Add(CompanyName);
            return string.Join(" ", (string[])arrayList.ToArray(typeof(string)));
        }
    }

    /// <summary>
    /// Calendar data lives in protected fields that subclasses fill in, while the virtual
    /// properties expose it read-only. The defaults are an empty subject, content and location, a
    /// Start of MinValue, an End of MaxValue, an organizer with empty label and address, no
    /// recipients and a 15-minute reminder.
    /// </summary>
    public abstract class BaseCalendarItem : BaseItem, ICalendarItem, IItem
    {
        protected BusyStatus _BusyStatus;
        protected string _Subject = string.Empty;
        protected DateTime _End = DateTime.MaxValue;
        protected DateTime _Start = DateTime.MinValue;
        protected string _Content = string.Empty;
        protected string _Location = string.Empty;
        protected IEmail _Organizer = new Email("", "");
        protected IEmail[] _Recipients = new IEmail[0];
        protected int _ReminderMinutes = 15;

        protected BaseCalendarItem()
        {
        }

        /// <summary>
        /// Reads through the virtual properties rather than the fields, so subclass overrides
        /// appear in the text. Subject, location and content become empty when null, and the
        /// organizer's label and address are added only when an organizer is present.
        /// </summary>
        public sealed override string ToString()
        {
            List<string> list = new List<string>
            {
                this.Subject ?? string.Empty,
                this.Location ?? string.Empty,
                this.Content ?? string.Empty
            };
            if (this.Organizer != null)
            {
                list.Add(this.Organizer.Label);
                list.Add(this.Organizer.EmailAddress);
            }
            foreach (IEmail current in this.Recipients)
            {
                list.Add(current.Label);
                list.Add(current.EmailAddress);
            }
            return string.Join(" ", list.ToArray());
        }

        public virtual string Subject
        {
            get { return _Subject; }
        }

        /// <summary>
        /// Nothing in this class assigns these private setters, so the four recurrence and
        /// time-zone properties return their type defaults unless a subclass overrides the getters.
        /// </summary>
        public virtual bool IsRecurring { get; private set; }

        public virtual string RecurrencePattern { get; private set; }

        public virtual DateTime RecurrenceEnd { get; private set; }

        public virtual string TimeZone { get; private set; }

        public virtual DateTime End
        {
            get { return _End; }
        }

        public virtual bool IsRecurringOnDate(DateTime date)
        {
            return false;
        }

        public virtual DateTime Start
        {
            get { return _Start; }
        }

        public virtual string Content
        {
            get { return _Content; }
        }

        public virtual string Location
        {
            get { return _Location; }
        }

        public virtual IEmail Organizer
        {
            get { return _Organizer; }
        }

        /// <summary>
        /// Wraps the recipient array in a new EmailCollection on every read.
        /// </summary>
        public virtual EmailCollection Recipients
        {
            get { return new EmailCollection(_Recipients); }
        }

        public virtual BusyStatus BusyStatus
        {
            get { return _BusyStatus; }
        }

        public virtual int ReminderMinutes
        {
            get { return _ReminderMinutes; }
        }

        /// <summary>
        /// Only the getter is overridden, so it reports the subject and assignments still go to the
        /// base setter, which discards them.
        /// </summary>
        public override string Name
        {
            get { return _Subject; }
        }

        public sealed override ItemType ItemType
        {
            get { return SyriFen.PIM.ItemType.CalendarItem; }
        }

        public virtual void Dump()
        {
        }
    }

    /// <summary>
    /// Folder identity is the ID string, which starts as empty rather than null so hashing works
    /// before a subclass sets it. ToString and the explicit IFolder.Name both return the abstract
    /// Name.
    /// </summary>
    public abstract class BaseFolder : IFolder
    {
        protected string ID = string.Empty;

        protected BaseFolder()
        {
        }

        public abstract string Name { get; }

        public abstract bool Exists { get; }

        public abstract bool Available { get; }

        public abstract IFolder Parent { get; }

        public abstract FolderType FolderType { get; }

        public abstract FolderScope FolderScope { get; }

        public abstract IEnumerable<IFolder> Folders { get; }

        public abstract IEnumerable<IItem> Items { get; }

        public sealed override int GetHashCode()
        {
            return ID.GetHashCode();
        }

        /// <summary>
        /// Like BaseItem, any IFolder with the same ID counts as equal, whatever its concrete
        /// class.
        /// </summary>
        public sealed override bool Equals(object obj)
        {
            IFolder other = obj as IFolder;
            return obj != null && other != null && ID == other.ID;
        }

        public sealed override string ToString()
        {
            return Name;
        }

        string IFolder.ID
        {
            get { return ID; }
        }

        string IFolder.Name
        {
            get { return Name; }
        }

        /// <summary>
        /// Returns a lazy enumeration: no folder is read until it is enumerated, and each
        /// GetEnumerator call starts a new walk from this folder.
        /// </summary>
        public IEnumerable FindItems(ItemFilter filter)
        {
            return CommonTools.GetEnumeration(this, filter);
        }

        /// <summary>
        /// Defaults report a folder that can have subfolders and items; subclasses override these
        /// to narrow that.
        /// </summary>
        public virtual bool Leaf
        {
            get { return false; }
        }

        public virtual bool HasItems
        {
            get { return true; }
        }
    }

    /// <summary>
    /// Journal entry whose display name is its subject.
    /// </summary>
    internal abstract class BaseJournalItem : BaseItem, IJournalItem, IItem
    {
        protected string Content = string.Empty;
        protected string Subject = string.Empty;
        protected IEmail[] Recipients = new IEmail[0];

        protected BaseJournalItem()
        {
        }

        /// <summary>
        /// Text order is Name, Subject, Content, then each recipient's label and address. Because
        /// Name returns Subject unless overridden, the subject normally appears twice.
        /// </summary>
        public sealed override string ToString()
        {
            ArrayList arrayList = new ArrayList(32);
            arrayList.Add(Name);
            arrayList.Add(Subject);
            arrayList.Add(Content);
            foreach (IEmail item in Recipients)
            {
                arrayList.Add(item.Label);
                arrayList.Add(item.EmailAddress);
            }
            return string.Join(" ", (string[])arrayList.ToArray(typeof(string)));
        }

        string IJournalItem.Content
        {
            get { return Content; }
        }

        string IJournalItem.Subject
        {
            get { return Subject; }
        }

        EmailCollection IJournalItem.Recipients
        {
            get { return new EmailCollection(Recipients); }
        }

        public override string Name
        {
            get { return Subject; }
        }

        public sealed override ItemType ItemType
        {
            get { return SyriFen.PIM.ItemType.JournalItem; }
        }
    }

    /// <summary>
    /// Mail message state is kept in protected fields and exposed through explicit IMailboxItem
    /// members, so it can only be read through the interface.
    /// </summary>
    internal abstract class BaseMailboxItem : BaseItem, IMailboxItem, IItem
    {
        protected IEmail Originator;
        protected string Content = string.Empty;
        protected string Subject = string.Empty;
        protected IAttachment[] Attachments = new IAttachment[0];
        protected IEmail[] Recipients = new IEmail[0];

        protected BaseMailboxItem()
        {
        }

        /// <summary>
        /// Text order is each recipient's label and address, each attachment name, the originator's
        /// label and address when an originator is set, then subject and content.
        /// </summary>
        public sealed override string ToString()
        {
            ArrayList arrayList = new ArrayList(32);
            foreach (IEmail item in Recipients)
            {
                arrayList.Add(item.Label);
                arrayList.Add(item.EmailAddress);
            }
            foreach (IAttachment item_1 in Attachments)
            {
                arrayList.Add(item_1.Name);
            }
            IEmail originator = Originator;
            if (originator != null)
            {
                arrayList.Add(originator.Label);
                arrayList.Add(originator.EmailAddress);
            }
            arrayList.Add(Subject);
            arrayList.Add(Content);
            return string.Join(" ", (string[])arrayList.ToArray(typeof(string)));
        }

        string IMailboxItem.Content
        {
            get { return Content; }
        }

        string IMailboxItem.Subject
        {
            get { return Subject; }
        }

        /// <summary>
        /// The array is passed as IList, which every array implements, and a new collection is made
        /// on each read.
        /// </summary>
        AttachmentCollection IMailboxItem.Attachments
        {
            get { return new AttachmentCollection((IList)Attachments); }
        }

        EmailCollection IMailboxItem.Recipients
        {
            get { return new EmailCollection(Recipients); }
        }

        IEmail IMailboxItem.Originator
        {
            get { return Originator; }
        }

        public override string Name
        {
            get { return Subject; }
        }

        public sealed override ItemType ItemType
        {
            get { return SyriFen.PIM.ItemType.MailboxItem; }
        }
    }

    /// <summary>
    /// Note whose display name comes from DisplayName and whose searchable text is that name
    /// followed by the content.
    /// </summary>
    internal abstract class BaseNotepadItem : BaseItem, INotepadItem, IItem
    {
        protected string Content = string.Empty;
        protected string DisplayName = string.Empty;

        protected BaseNotepadItem()
        {
        }

        /// <summary>
        /// Joins exactly two parts, so the result is "Name Content", or a lone leading space when
        /// the name is empty.
        /// </summary>
        public sealed override string ToString()
        {
            return string.Join(" ", new string[]
            {
                this.Name,
                this.Content
            });
        }

        string INotepadItem.Content
        {
            get { return Content; }
        }

        public override string Name
        {
            get { return DisplayName; }
        }

        public sealed override ItemType ItemType
        {
            get { return SyriFen.PIM.ItemType.NotepadItem; }
        }
    }

    /// <summary>
    /// Base for a PIM data source, which also serves as its own IPIMApplication. Sources compare,
    /// hash and print by Name. The expensive install check is done at most once and then cached
    /// under the sync lock.
    /// </summary>
    public abstract class BasePIMSource : IPIMSource, IPIMApplication
    {
        private BasePIMSource.InstallState installState;

        /// <summary>
        /// Guards installState; TimedLock is taken on it for every read or write of that field.
        /// </summary>
        protected readonly LockHelper sync = new LockHelper(LockHelper.ID.BasePIMSource_sync);

        protected BasePIMSource()
        {
        }

        protected abstract bool CheckIfInstalled();

        public abstract string Name { get; }

        public abstract string DisplayName { get; }

        public abstract object GetObject(string id);

        public abstract void Open();

        public abstract void Open(AsyncCallback callback);

        public abstract void Close();

        public abstract bool IsOpen { get; }

        /// <summary>
        /// Two sources are equal when their names match, so a source name must be unique among the
        /// registered sources.
        /// </summary>
        public sealed override bool Equals(object obj)
        {
            IPIMSource other = obj as IPIMSource;
            return other != null && Name == other.Name;
        }

        public sealed override int GetHashCode()
        {
            return Name.GetHashCode();
        }

        public sealed override string ToString()
        {
            return Name;
        }

        public virtual object GetObject(WellKnownObject obj)
        {
            return null;
        }

        public virtual object GetObject(System.Windows.IDataObject data)
        {
            return null;
        }

        public bool HasObject(string id)
        {
            string source, key;
            PIMID.ParseID(id, out source, out key);
            return source == Name;
        }

        public virtual bool HasObject(WellKnownObject obj)
        {
            return false;
        }

        public virtual bool HasObject(System.Windows.IDataObject obj)
        {
            return false;
        }

        public virtual bool IsConfigured
        {
            get { return true; }
        }

        /// <summary>
        /// By default there is no configuration: setting null is accepted silently, while any
        /// non-null value throws NotSupportedException.
        /// </summary>
        public virtual PIMConfig Configuration
        {
            get
            {
                return null;
            }
            set
            {
                if (value != null)
                {
                    throw new NotSupportedException();
                }
            }
        }

        /// <summary>
        /// The source is its own application object, so this returns the same instance.
        /// </summary>
        public IPIMApplication Application
        {
            get { return this; }
        }

        public virtual IFolder TodaysEvents
        {
            get { return null; }
        }

        public virtual PIMType PIMType
        {
            get { return default(PIMType); }
        }

        public virtual ApplicationCategory Category
        {
            get { return ApplicationCategory.Unknown; }
        }

        /// <summary>
        /// Reads the cached state under the lock and runs CheckIfInstalled only while the state is
        /// still Unknown.
        /// </summary>
        public bool IsInstalled
        {
            get
            {
                using (TimedLock.Lock(this.sync, "IsInstalled.get.1"))
                {
                    if (this.installState != BasePIMSource.InstallState.Unknown)
                    {
                        return this.installState == BasePIMSource.InstallState.Installed;
                    }
                }
                // The check runs outside the lock so a slow probe does not block other callers.
                // Two threads may both run it, and whichever stores its result last wins.
                bool installed = this.CheckIfInstalled();
                using (TimedLock.Lock(this.sync, "IsInstalled.get.2"))
                {
                    this.installState = (installed ? BasePIMSource.InstallState.Installed : BasePIMSource.InstallState.NotInstalled);
                    return this.installState == BasePIMSource.InstallState.Installed;
                }
            }
            // Assigning true or false replaces the cached state, after which later reads return it
            // without calling CheckIfInstalled.
            set
            {
                using (TimedLock timedLock = TimedLock.Lock(this.sync, "IsInstalled.set"))
                {
                    this.installState = (value ? BasePIMSource.InstallState.Installed : BasePIMSource.InstallState.NotInstalled);
                }
            }
        }

        public virtual bool IsDefaultMailer
        {
            get { return false; }
        }

        public virtual bool IsDefaultContactList
        {
            get { return false; }
        }

        public virtual bool HasFolders
        {
            get { return true; }
        }

        /// <summary>
        /// Unknown is the zero value, so a newly created source has not been checked yet and probes
        /// on the first read of IsInstalled.
        /// </summary>
        private enum InstallState
        {
            Unknown,

            NotInstalled,

            Installed,
        }
    }

    /// <summary>
    /// Schedule entry whose display name is its subject.
    /// </summary>
    internal abstract class BaseScheduleItem : BaseItem, IScheduleItem, IItem
    {
        protected string Content = string.Empty;
        protected string Subject = string.Empty;
        protected IEmail[] Recipients = new IEmail[0];

        protected BaseScheduleItem()
        {
        }

        /// <summary>
        /// Text order is Subject, Content, then each recipient's label and address.
        /// </summary>
        public sealed override string ToString()
        {
            ArrayList arrayList = new ArrayList(32);
            arrayList.Add(Subject);
            arrayList.Add(Content);
            foreach (IEmail item in Recipients)
            {
                arrayList.Add(item.Label);
                arrayList.Add(item.EmailAddress);
            }
            return string.Join(" ", (string[])arrayList.ToArray(typeof(string)));
        }

        string IScheduleItem.Content
        {
            get { return Content; }
        }

        string IScheduleItem.Subject
        {
            get { return Subject; }
        }

        EmailCollection IScheduleItem.Recipients
        {
            get { return new EmailCollection(Recipients); }
        }

        public override string Name
        {
            get { return Subject; }
        }

        public sealed override ItemType ItemType
        {
            get { return SyriFen.PIM.ItemType.ScheduleItem; }
        }
    }

    /// <summary>
    /// Static helpers only; the private constructor prevents instances.
    /// </summary>
    internal class CommonTools
    {
        private CommonTools()
        {
        }

        public static IEnumerable GetEnumeration(IFolder folder, ItemFilter filter)
        {
            return new CommonTools.ItemEnumeration(folder, filter);
        }

        /// <summary>
        /// Reads the default (unnamed) value of HKLM\SOFTWARE\Clients\&lt;category&gt; and compares
        /// it with name using exact, case-sensitive string equality. A missing key gives false, and
        /// the key is closed in the finally block on every path.
        /// </summary>
        public static bool IsDefaultApp(string category, string name)
        {
            string keyPath = "SOFTWARE\\Clients\\" + category;
            RegistryKey key = Registry.LocalMachine.OpenSubKey(keyPath, false);
            if (key == null)
            {
                return false;
            }
            try
            {
                // A missing default value gives null, which never equals a non-null name. A value
                // that is not a string makes this cast throw.
                return (string)key.GetValue(null) == name;
            }
            finally
            {
                key.Close();
            }
        }

        /// <summary>
        /// Enumerator that never yields anything. It stands in for "no subfolders" or "no items" so
        /// the walk below never has to check for null.
        /// </summary>
        private class EmptyEnumerator : IEnumerator
        {
            public void Reset()
            {
            }

            public object Current
            {
                get { return null; }
            }

            public bool MoveNext()
            {
                return false;
            }
        }

        /// <summary>
        /// Depth-first walker over a folder tree. Items holds the current folder's items, Folders
        /// holds its subfolders, and Stack holds the paused subfolder enumerators of every
        /// ancestor.
        /// </summary>
        private class ItemEnumerator : IEnumerator
        {
            private readonly IFolder BaseFolder;
            private readonly ItemFilter Filter;
            private IEnumerator Folders;
            private IEnumerator Items;
            private object Item;
            private readonly ILog logger = LogManager.GetLogger<CommonTools.ItemEnumerator>();
            /// <summary>
            /// Each entry is a parent's Folders enumerator, pushed before descending so the walk
            /// can go back to that parent's next sibling.
            /// </summary>
            private readonly Stack Stack = new Stack();

            public ItemEnumerator(IFolder folder, ItemFilter filter)
            {
                this.BaseFolder = folder;
                // A null filter is replaced by a default ItemFilter, so the walk never checks
                // Filter for null.
                this.Filter = (filter ?? new ItemFilter());
                this.Reset();
            }

            /// <summary>
            /// Prepares one folder for the walk. Both enumerators are first reset to empty so that
            /// a PIMException below leaves that part empty and the folder is skipped rather than
            /// ending the walk.
            /// </summary>
            private void Setup(IFolder folder)
            {
                this.Folders = new CommonTools.EmptyEnumerator();
                this.Items = new CommonTools.EmptyEnumerator();
                try
                {
                    // Subfolders are entered only for recursive filters; otherwise Folders stays
                    // empty and the walk covers just the starting folder.
                    if (this.Filter.IsRecursive)
                    {
                        this.Folders = folder.Folders.GetEnumerator();
                    }
                }
                catch (PIMException error)
                {
                    this.logger.Error(error);
                }
                try
                {
                    // An excluded folder contributes no items, but in a recursive walk its
                    // subfolders are still visited.
                    if (this.Filter.IncludeFolder(folder))
                    {
                        this.Items = folder.Items.GetEnumerator();
                    }
                }
                catch (PIMException error)
                {
                    this.logger.Error(error);
                }
            }

            /// <summary>
            /// Clears the ancestor stack and Current and starts again at the base folder, which the
            /// constructor also relies on.
            /// </summary>
            public void Reset()
            {
                this.Stack.Clear();
                this.Item = null;
                this.Setup(this.BaseFolder);
            }

            public object Current
            {
                get { return Item; }
            }

            /// <summary>
            /// Order of results: the base folder's items first, then for each subfolder its items,
            /// then its own subfolders, before moving to the next sibling. For example, a base
            /// folder with item a and subfolders F1 (item b) and F2 (item c) yields a, b, c. The
            /// loop checks IsCanceled on each pass, and a cancelled walk returns false while
            /// leaving Current at the last item returned.
            /// </summary>
            public bool MoveNext()
            {
                while (!this.Filter.IsCanceled)
                {
                    try
                    {
                        // An item that the filter rejects, or whose read throws PIMException, is
                        // skipped and the loop moves on to the next item.
                        if (this.Items.MoveNext())
                        {
                            try
                            {
                                object current = this.Items.Current;
                                if (this.Filter.IncludeItem((IItem)current))
                                {
                                    this.Item = current;
                                    return true;
                                }
                            }
                            catch (PIMException error)
                            {
                                this.logger.Error(error);
                            }
                            // Goes back to the same Items enumerator rather than on to subfolders.
                            continue;
                        }
                    }
                    catch (PIMException error)
                    {
                        this.logger.Error(error);
                    }
                    // Items is replaced once it is exhausted or has thrown, so later passes never
                    // call MoveNext on it again.
                    this.Items = new CommonTools.EmptyEnumerator();
                    try
                    {
                        // Moves down: the current Folders enumerator is pushed before Setup
                        // replaces it with the child's subfolders.
                        if (this.Folders.MoveNext())
                        {
                            try
                            {
                                IFolder folder = (IFolder)this.Folders.Current;
                                this.Stack.Push(this.Folders);
                                this.Setup(folder);
                            }
                            catch (PIMException error)
                            {
                                this.logger.Error(error);
                            }
                            continue;
                        }
                    }
                    catch (PIMException error)
                    {
                        this.logger.Error(error);
                    }
                    // The current level is finished. Folders is cleared before the stack check so
                    // that a finished walk keeps returning false if MoveNext is called again.
                    this.Folders = new CommonTools.EmptyEnumerator();
                    if (this.Stack.Count <= 0)
                    {
                        break;
                    }
                    // Goes back up to the parent's enumerator, which continues with the next
                    // sibling folder.
                    this.Folders = (IEnumerator)this.Stack.Pop();
                }
                return false;
            }
        }

        /// <summary>
        /// Holds the folder and filter passed in, and each GetEnumerator returns a new, independent
        /// ItemEnumerator over them.
        /// </summary>
        private class ItemEnumeration : IEnumerable
        {
            private readonly IFolder Folder;
            private readonly ItemFilter Filter;

            public ItemEnumeration(IFolder folder, ItemFilter filter)
            {
                Folder = folder;
                Filter = filter;
            }

            public IEnumerator GetEnumerator()
            {
                return new CommonTools.ItemEnumerator(this.Folder, this.Filter);
            }
        }
    }

    /// <summary>
    /// Exception message texts looked up from resources by key.
    /// </summary>
    internal sealed class ExceptionStrings
    {
        public static string BadID;
        public static string BadSourceName;
        public static string BadScheme;
        public static string SourceNotAvailable;
        public static string SourceNotAvailableInURL;
        public static string SourceNotKnown;
        public static string SourceNotKnownInURL;
        public static string ObjectNotFound;
        public static string ObjectNotFoundInURL;
        public static string SourceBusy;
        public static string GeneralFailure;
        public static string SpecificFailure;

        private ExceptionStrings()
        {
        }

        /// <summary>
        /// The static constructor fills every field before its first use.
        /// </summary>
        static ExceptionStrings()
        {
            ExceptionStrings.Load();
        }

        /// <summary>
        /// Public so the messages can be looked up again, which overwrites every field.
        /// </summary>
        public static void Load()
        {
            ExceptionStrings.BadID = PimResources.FindString("ArgumentException_BadID");
            ExceptionStrings.BadSourceName = PimResources.FindString("ArgumentException_BadSourceName");
            ExceptionStrings.BadScheme = PimResources.FindString("ArgumentException_BadScheme");
            ExceptionStrings.SourceNotAvailable = PimResources.FindString("SourceNotAvailableException_General");
            ExceptionStrings.SourceNotAvailableInURL = PimResources.FindString("SourceNotAvailableException_Specific");
            ExceptionStrings.SourceNotKnown = PimResources.FindString("SourceNotKnownException_General");
            ExceptionStrings.SourceNotKnownInURL = PimResources.FindString("SourceNotKnownException_Specific");
            ExceptionStrings.ObjectNotFound = PimResources.FindString("ObjectNotFoundException_General");
            ExceptionStrings.ObjectNotFoundInURL = PimResources.FindString("ObjectNotFoundException_Specific");
            ExceptionStrings.SourceBusy = PimResources.FindString("SourceBusyException_General");
            ExceptionStrings.GeneralFailure = PimResources.FindString("PIMException_General");
            ExceptionStrings.SpecificFailure = PimResources.FindString("PIMException_Specific");
        }
    }

    /// <summary>
    /// Labels used for imported phone, fax, e-mail and IM entries, filled from resources by the
    /// static constructor and refillable through Load.
    /// </summary>
    internal sealed class LabelStrings
    {
        public static string BusinessPhone;
        public static string AltBusinessPhone;
        public static string HomePhone;
        public static string AltHomePhone;
        public static string AssistantPhone;
        public static string CallbackPhone;
        public static string CarPhone;
        public static string CompanyPhone;
        public static string MobilePhone;
        public static string PrimaryPhone;
        public static string RadioPhone;
        public static string OtherPhone;
        public static string TollFreePhone;
        public static string BusinessFax;
        public static string HomeFax;
        public static string OtherFax;
        public static string ISDN;
        public static string Pager;
        public static string Telex;
        public static string TTY;
        public static string IPPhone;
        public static string EMail;
        public static string AltEMail;
        public static string IMAddress;
        public static string AddressBooks;

        private LabelStrings()
        {
        }

        static LabelStrings()
        {
            Load();
        }

        public static void Load()
        {
            LabelStrings.BusinessPhone = PimResources.FindString("ImportLabelBusinessPhone");
            LabelStrings.AltBusinessPhone = PimResources.FindString("ImportLabelAltBusinessPhone");
            LabelStrings.HomePhone = PimResources.FindString("ImportLabelHomePhone");
            LabelStrings.AltHomePhone = PimResources.FindString("ImportLabelAltHomePhone");
            LabelStrings.AssistantPhone = PimResources.FindString("ImportLabelAssistant");
            LabelStrings.CallbackPhone = PimResources.FindString("ImportLabelCallbackPhone");
            LabelStrings.CarPhone = PimResources.FindString("ImportLabelCarPhone");
            LabelStrings.CompanyPhone = PimResources.FindString("ImportLabelCompanyPhone");
            LabelStrings.MobilePhone = PimResources.FindString("ImportLabelMobilePhone");
            LabelStrings.PrimaryPhone = PimResources.FindString("ImportLabelPrimaryPhone");
            LabelStrings.RadioPhone = PimResources.FindString("ImportLabelRadioPhone");
            LabelStrings.OtherPhone = PimResources.FindString("ImportLabelOtherPhone");
            LabelStrings.TollFreePhone = PimResources.FindString("ImportLabelTollFreePhone");
            LabelStrings.BusinessFax = PimResources.FindString("ImportLabelBusinessFax");
            LabelStrings.HomeFax = PimResources.FindString("ImportLabelHomeFax");
            LabelStrings.OtherFax = PimResources.FindString("ImportLabelOtherFax");
            LabelStrings.ISDN = PimResources.FindString("ImportLabelIsdn");
            LabelStrings.Pager = PimResources.FindString("ImportLabelPager");
            LabelStrings.Telex = PimResources.FindString("ImportLabelTelex");
            LabelStrings.TTY = PimResources.FindString("ImportLabelTTY");
            LabelStrings.IPPhone = PimResources.FindString("ImportLabelIPPhone");
            LabelStrings.EMail = PimResources.FindString("ImportLabelEmail");
            LabelStrings.AltEMail = PimResources.FindString("ImportLabelAltEmail");
            LabelStrings.IMAddress = PimResources.FindString("ImportLabelIMAddress");
            LabelStrings.AddressBooks = PimResources.FindString("ImportLabelAddressBooks");
        }
    }

    public sealed class PIMID
    {
        private PIMID()
        {
        }

        public static string BuildID(string source, string key)
        {
            // The source may contain only lowercase ASCII letters, and because of * an empty
            // source also passes. Anything else throws ArgumentException.
            if (!Regex.IsMatch(source, "^[a-z]*$"))
            {
                throw new ArgumentException(ExceptionStrings.BadSourceName, "source");
            }
            return "pim://" + source + "/" + key;
        }

        /// <summary>
        /// Both outputs are null when the method throws. A null id gives ArgumentNullException, and
        /// an id that is not a valid absolute URI or whose scheme is not "pim" gives
        /// ArgumentException with the matching message.
        /// </summary>
        public static void ParseID(string id, out string source, out string key)
        {
            source = null;
            key = null;
            if (id == null)
            {
                throw new ArgumentNullException();
            }
            // An id made only of pairs of hex digits, such as "0A1B", is taken as a bare key for a
            // fixed source: source becomes "outlook" and key becomes "Item/0A1B". An empty id does
            // not match, because at least one pair is required.
            if (Regex.Match(id, "^([a-fA-F0-9]{2,2})+$").Success)
            {
                source = "outlook";
                key = "Item/" + id;
                return;
            }
            Uri uri;
            try
            {
                // Only absolute URIs are accepted here, so an empty or relative id fails and is
                // reported as BadID.
                uri = new Uri(id);
            }
            catch (UriFormatException)
            {
                throw new ArgumentException(ExceptionStrings.BadID);
            }
            if (uri.Scheme != "pim")
            {
                throw new ArgumentException(ExceptionStrings.BadScheme);
            }
            source = uri.Host;
            key = uri.AbsolutePath.Substring(1);
        }
    }
}

namespace SyriFen.PIM.DragAndDrop
{
    /// <summary>
    /// Payload of one drag operation: the name of the source it came from, an optional Key (empty
    /// by default) and a list of typed DragDataItem entries.
    /// </summary>
    public class DragData
    {
        private string source;
        private System.Collections.ArrayList items;
        /// <summary>
        /// Starts true and becomes false on the first Add; nothing here sets it back.
        /// </summary>
        private bool empty;
        private string key;

        public DragData(string source)
        {
            this.source = source;
            this.empty = true;
            this.items = new System.Collections.ArrayList();
            this.key = string.Empty;
        }

        public void Add(DragDataItem item)
        {
            this.items.Add(item);
            this.empty = false;
        }

        public string Source
        {
            get { return source; }
        }

        public string Key
        {
            get
            {
                return key;
            }
            set
            {
                key = value;
            }
        }

        public bool IsEmpty()
        {
            return empty;
        }

        /// <summary>
        /// Matches on the exact runtime type, so items of a class derived from dataItemType are not
        /// included. The result is a new list, empty when nothing matches.
        /// </summary>
        protected System.Collections.ArrayList GetItemsOfType(System.Type dataItemType)
        {
            System.Collections.ArrayList arrayList = new System.Collections.ArrayList();
            foreach (DragDataItem current in this.items)
            {
                if (current.GetType().Equals(dataItemType))
                {
                    arrayList.Add(current);
                }
            }
            return arrayList;
        }

        /// <summary>
        /// Returns the first item added with exactly this type, or null if there is none.
        /// </summary>
        protected DragDataItem GetFirstItemOfType(System.Type dataItemType)
        {
            foreach (DragDataItem current in this.items)
            {
                if (current.GetType().Equals(dataItemType))
                {
                    return current;
                }
            }
            return null;
        }
    }

    /// <summary>
    /// A label and value pair. The label is required and is cut to at most Limits.Label characters,
    /// while the value is stored as given and may be null.
    /// </summary>
    public class DragDataItem
    {
        private string itemLabel;
        private string itemValue;

        public DragDataItem(string itemLabel, string itemValue)
        {
            if (itemLabel == null)
            {
                throw new System.ArgumentNullException("itemLabel");
            }
            // A label within the limit is kept whole; a longer one keeps only its first
            // Limits.Label characters.
            this.itemLabel = itemLabel.Substring(0, System.Math.Min(itemLabel.Length, Limits.Label));
            this.itemValue = itemValue;
        }

        public string ItemLabel
        {
            get { return itemLabel; }
        }

        public string ItemValue
        {
            get { return itemValue; }
        }

        /// <summary>
        /// Lets subclasses replace the value after the base constructor has stored it, which they
        /// use to apply their own length caps.
        /// </summary>
        protected void SetItemValue(string itemValue)
        {
            this.itemValue = itemValue;
        }
    }

    /// <summary>
    /// Contact-specific view over DragData with typed accessors for names, numbers, e-mails and
    /// IDs.
    /// </summary>
    public class ContactDragData : DragData
    {
        public ContactDragData(string source) : base(source)
        {
        }

        /// <summary>
        /// ToArray with the element type gives a typed array, empty when there are no items of that
        /// type.
        /// </summary>
        internal NameDragDataItem[] GetNames()
        {
            return (NameDragDataItem[])this.GetItemsOfType(typeof(NameDragDataItem)).ToArray(typeof(NameDragDataItem));
        }

        public PhoneNumberDragDataItem[] GetNumbers()
        {
            return (PhoneNumberDragDataItem[])this.GetItemsOfType(typeof(PhoneNumberDragDataItem)).ToArray(typeof(PhoneNumberDragDataItem));
        }

        internal EmailDragDataItem[] GetEmails()
        {
            return (EmailDragDataItem[])this.GetItemsOfType(typeof(EmailDragDataItem)).ToArray(typeof(EmailDragDataItem));
        }

        /// <summary>
        /// Returns the first group ID item, or null if there is none; the same holds for ContactId
        /// below.
        /// </summary>
        internal GroupIdDragDataItem GroupId
        {
            get { return (GroupIdDragDataItem)this.GetFirstItemOfType(typeof(GroupIdDragDataItem)); }
        }

        internal ContactIdDragDataItem ContactId
        {
            get { return (ContactIdDragDataItem)this.GetFirstItemOfType(typeof(ContactIdDragDataItem)); }
        }
    }

    internal class ContactIdDragDataItem : DragDataItem
    {
        public ContactIdDragDataItem(string label, string itemValue) : base(label, itemValue)
        {
        }
    }

    internal class EmailDragDataItem : DragDataItem
    {
        public EmailDragDataItem(string label, string itemValue) : base(label, itemValue)
        {
        }
    }

    internal class GroupIdDragDataItem : DragDataItem
    {
        public GroupIdDragDataItem(string label, string itemValue) : base(label, itemValue)
        {
        }
    }

    /// <summary>
    /// The name value is capped at Limits.ContactName characters, and a null value stays null.
    /// </summary>
    internal class NameDragDataItem : DragDataItem
    {
        public NameDragDataItem(string label, string itemValue) : base(label, itemValue)
        {
            if (itemValue != null)
            {
                base.SetItemValue(itemValue.Substring(0, System.Math.Min(itemValue.Length, Limits.ContactName)));
            }
        }
    }

    /// <summary>
    /// The number is capped at Limits.PhoneNumber characters, and a null value stays null.
    /// </summary>
    public class PhoneNumberDragDataItem : DragDataItem
    {
        public PhoneNumberDragDataItem(string label, string itemValue) : base(label, itemValue)
        {
            if (itemValue != null)
            {
                base.SetItemValue(itemValue.Substring(0, System.Math.Min(itemValue.Length, Limits.PhoneNumber)));
            }
        }
    }
}
