// Stand-in for the Act! SDK (Act.Framework, Act.Framework.Entities, Act.Framework.MutableEntities,
// Act.Shared.Collections): the framework session, entities, their fields and sorting. A database
// is kept in memory, one per database file (or server and file) for the life of the process, so
// every framework logged on to the same file sees the same records.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Act.Framework.Activities;
using Act.Framework.Companies;
using Act.Framework.Contacts;
using Act.Framework.MutableEntities;
using Act.Shared.Collections;

namespace Act.Framework
{
    public class InvalidLogonException : Exception
    {
        public InvalidLogonException(string message) : base(message)
        {
        }
    }

    public class ActFramework
    {
        private ActDatabase database;

        public ActFramework()
        {
            Contacts = new ContactManager(this);
            Companies = new CompanyManager(this);
            Activities = new ActivityManager(this);
        }

        public ContactManager Contacts { get; }

        public CompanyManager Companies { get; }

        public ActivityManager Activities { get; }

        public bool IsLoggedOn => database != null;

        public string CurrentUserName { get; private set; }

        internal ActDatabase Database => database ?? throw new InvalidOperationException("Not logged on to an Act! database.");

        public void LogOn(string databaseFile, string userName, string password)
        {
            LogOn(userName, password, databaseFile, null);
        }

        /// <summary>
        /// In this stub, logging on with a user name the database has not seen creates that user
        /// with the given password and a My Record for it. Act! instead rejects a user who is not
        /// in the database. Here the database is an in-memory one that is shared by file name, not
        /// a file that is opened.
        /// </summary>
        public void LogOn(string userName, string password, string databaseFile, string serverName)
        {
            ActDatabase db = ActDatabase.Open(string.IsNullOrEmpty(serverName) ? databaseFile : serverName + "\\" + databaseFile);
            db.LogOn(userName, password);
            database = db;
            CurrentUserName = userName;
        }

        public void LogOff()
        {
            database = null;
            CurrentUserName = null;
        }
    }

    /// <summary>One database: its users with their passwords and My Records, and its records.</summary>
    internal class ActDatabase
    {
        private static readonly Dictionary<string, ActDatabase> databases = new Dictionary<string, ActDatabase>(StringComparer.OrdinalIgnoreCase);

        private readonly Dictionary<string, string> passwords = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
        internal readonly Dictionary<string, Contact> MyRecords = new Dictionary<string, Contact>(StringComparer.OrdinalIgnoreCase);
        internal readonly List<Contact> Contacts = new List<Contact>();
        internal readonly List<Company> Companies = new List<Company>();
        internal readonly List<Activity> Activities = new List<Activity>();

        internal static ActDatabase Open(string name)
        {
            lock (databases)
            {
                if (!databases.TryGetValue(name, out ActDatabase db))
                {
                    databases[name] = db = new ActDatabase();
                }
                return db;
            }
        }

        /// <summary>
        /// The first log-on of a user name creates that user, with its password and its My Record
        /// (a contact named after the user); later log-ons must give the same password.
        /// </summary>
        internal void LogOn(string userName, string password)
        {
            lock (this)
            {
                if (passwords.TryGetValue(userName, out string known))
                {
                    if (known != (password ?? string.Empty))
                        throw new InvalidLogonException("Invalid password for user " + userName + ".");
                    return;
                }
                passwords[userName] = password ?? string.Empty;
            }
            var me = new Contact(this);
            int space = userName.IndexOf(' ');
            me.Fields["TBL_CONTACT.FIRSTNAME"] = space < 0 ? userName : userName.Substring(0, space);
            me.Fields["TBL_CONTACT.LASTNAME"] = space < 0 ? string.Empty : userName.Substring(space + 1);
            me.Update();
            lock (this)
            {
                MyRecords[userName] = me;
            }
        }

        internal void Save(object entity)
        {
            lock (this)
            {
                if (entity is Contact contact && !Contacts.Contains(contact))
                    Contacts.Add(contact);
                else if (entity is Company company && !Companies.Contains(company))
                    Companies.Add(company);
                else if (entity is Activity activity && !Activities.Contains(activity))
                    Activities.Add(activity);
            }
        }

        internal List<T> Select<T>(IEnumerable<T> records, Func<T, bool> filter)
        {
            lock (this)
            {
                return records.Where(filter).ToList();
            }
        }
    }
}

namespace Act.Framework.Entities
{
    public abstract class Entity
    {
        /// <summary>
        /// Each object gets a fresh Guid when it is constructed, so IDs last only as long as the
        /// process. In Act!, record IDs are stored with the database and stay the same from one
        /// session to the next.
        /// </summary>
        public Guid ID { get; } = Guid.NewGuid();

        public DateTime LastModified { get; protected set; }
    }

    /// <summary>Names a field by its real (table-qualified) name, e.g. TBL_CONTACT.LASTNAME.</summary>
    public abstract class EntityFieldDescriptor
    {
        protected EntityFieldDescriptor(string realName)
        {
            RealName = realName;
        }

        public string RealName { get; }

        internal object Read(MutableEntity entity)
        {
            return entity.Fields[RealName];
        }
    }

    public abstract class EntityList<T> : IEnumerable
    {
        private readonly List<T> items;

        internal EntityList(IEnumerable<T> items)
        {
            this.items = new List<T>(items);
        }

        public int Count => items.Count;

        public T this[int index] => items[index];

        /// <summary>Sorts by the first criterion, then the next for equal values, and so on.</summary>
        public void Sort(SortCriteria[] criteria)
        {
            if (criteria == null || criteria.Length == 0)
                return;
            items.Sort((a, b) =>
            {
                foreach (SortCriteria criterion in criteria)
                {
                    int result = Comparer.Default.Compare(criterion.Descriptor.Read((MutableEntity)(object)a), criterion.Descriptor.Read((MutableEntity)(object)b));
                    if (result != 0)
                        return criterion.Direction == ListSortDirection.Ascending ? result : -result;
                }
                return 0;
            });
        }

        public IEnumerator GetEnumerator()
        {
            return items.GetEnumerator();
        }
    }
}

namespace Act.Framework.MutableEntities
{
    /// <summary>A record whose fields can be read and written by real name.</summary>
    public abstract class MutableEntity : Entities.Entity
    {
        internal readonly ActDatabase Database;

        internal MutableEntity(ActDatabase database)
        {
            Database = database;
            Fields = new FieldCollection();
        }

        public FieldCollection Fields { get; }

        /// <summary>Saves the record to its database; a new record is added to it.</summary>
        public void Update()
        {
            LastModified = DateTime.Now;
            Database.Save(this);
        }

        public class FieldCollection
        {
            public delegate void FieldChangedHandler(string fieldName);

            private readonly Dictionary<string, object> values = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);

            public event FieldChangedHandler FieldChanged;

            public object this[string realName]
            {
                get
                {
                    lock (values)
                    {
                        return values.TryGetValue(realName, out object value) ? value : null;
                    }
                }
                set
                {
                    lock (values)
                    {
                        values[realName] = value;
                    }
                    FieldChanged?.Invoke(realName);
                }
            }
        }
    }
}

namespace Act.Shared.Collections
{
    public class SortCriteria
    {
        public SortCriteria(Act.Framework.Entities.EntityFieldDescriptor descriptor, ListSortDirection direction)
        {
            Descriptor = descriptor;
            Direction = direction;
        }

        public Act.Framework.Entities.EntityFieldDescriptor Descriptor { get; }

        public ListSortDirection Direction { get; }
    }
}
