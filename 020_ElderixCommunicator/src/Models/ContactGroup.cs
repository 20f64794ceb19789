using System.Diagnostics.CodeAnalysis;
using System.Windows;
using Common.Logging;
using Elderix.Communicator.Collections;
using Newtonsoft.Json;

namespace Elderix.Communicator.Models
{
    using System;
    using System.Collections.Generic;
    using System.Collections.Specialized;
    using System.ComponentModel;
    using System.Linq;

    /// <summary>
    /// A group of contacts
    /// </summary>
    [Serializable]
    [JsonObject(IsReference=true)]    
    public class ContactGroup : IContactGroup, IWeakEventListener
    {
        /// <summary>
        /// The logger.
        /// </summary>
        private readonly ILog logger = LogManager.GetLogger<ContactGroup>();

        private GroupType groupType;

        /// <summary>
        /// A group starts with ID "-1", which marks a group not yet stored.
        /// </summary>
        private string id = (-1).ToString();

        private bool isExpanded;

        private bool isExpandedTearOffWindow;

        private PropertyChangedEventHandler propertyChanged;

        private string name;

        /// <summary>
        /// Members are not written to JSON because the property is JsonIgnore, so a deserialized
        /// group starts with this empty collection.
        /// </summary>
        private ThreadSafeObservableCollection<IContactGroupMember> members = new ThreadSafeObservableCollection<IContactGroupMember>();

        private int order = -1;

        /// <summary>
        /// ParentGroup can point back up the tree. The type is serialized with JSON object
        /// references (IsReference), so a group met twice is written once and referenced afterwards
        /// instead of recursing.
        /// </summary>
        private IContactGroup parentGroup;

        /// <summary>
        /// Initializes a new instance of the <see cref="ContactGroup"/> class.
        /// </summary>
        public ContactGroup() : this((-1).ToString(), string.Empty, GroupType.Unspecified)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ContactGroup"/> class.
        /// </summary>
        /// <param name="id">
        /// Specify -1 if this is a new contact group.
        /// </param>
        /// <param name="name">
        /// The name.
        /// </param>
        /// <param name="groupType">
        /// The group type.
        /// </param>
        public ContactGroup(string id, string name, GroupType groupType)
        {
            this.ID = id;
            // Null names are stored as empty here. The setter itself keeps null, and the getter
            // maps it to empty.
            this.Name = name ?? string.Empty;
            this.GroupType = groupType;

            // Listening through CollectionChangedEventManager holds this group only weakly, so the
            // members collection does not keep it alive. The collection must already exist here,
            // which the field initializer ensures.
            CollectionChangedEventManager.AddListener(this.Members, this);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ContactGroup"/> class.
        /// </summary>
        /// <param name="source">
        /// The source object to be copied.
        /// </param>
        public ContactGroup(IContactGroup source) : this(source.ID, source.Name, source.GroupType)
        {
            // Parent and members are shared, not cloned: the copy holds the same member objects as
            // the source.
            this.ParentGroup = source.ParentGroup;
            this.Order = source.Order;
            this.IsExpanded = source.IsExpanded;
            this.members.AddRange(source.Members);
        }

        /// <summary>
        /// Finalizes an instance of the <see cref="ContactGroup"/> class.
        /// </summary>
        ~ContactGroup()
        {
        }

        /// <summary>
        /// Backing for the PropertyChanged event
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged
        {
            add
            {
                PropertyChangedEventHandler original, current;
                var comparand = this.propertyChanged;
                do
                {
                    original = comparand;
                    current = (PropertyChangedEventHandler)Delegate.Combine(original, value);
                    comparand = System.Threading.Interlocked.CompareExchange(ref this.propertyChanged, current, original);
                }
                while (comparand != original);
            }

            remove
            {
                PropertyChangedEventHandler original, current;
                var comparand = this.propertyChanged;
                do
                {
                    original = comparand;
                    current = (PropertyChangedEventHandler)Delegate.Remove(original, value);
                    comparand = System.Threading.Interlocked.CompareExchange(ref this.propertyChanged, current, original);
                }
                while (comparand != original);
            }
        }

        /// <summary>
        /// Gets or sets a value which indicates the general type of this contact group,
        /// such as user created groups or directory based groups.
        /// </summary>
        [DefaultValue(GroupType.Unspecified)]
        public GroupType GroupType
        {
            get
            {
                return this.groupType;
            }

            set
            {
                if (this.groupType != value)
                {
                    this.groupType = value;

                    this.RaisePropertyChanged("GroupType");
                    // IsRecyclingGroup is computed from the group type, so it is announced
                    // together with it.
                    this.RaisePropertyChanged("IsRecyclingGroup");
                }
            }
        }

        /// <summary>
        /// Gets a boolean value indicating if the <see cref="Members"/> collection has items in it.
        /// This is expected to only have values in runtime.
        /// Intended to be used to check if group has members.
        /// </summary>
        [JsonIgnore]
        public bool HasMembers
        {
            get
            {
                // Its change notice comes from HandleMembersCollectionChanged whenever the members
                // collection changes.
                return this.members.Count > 0;
            }
        }

        /// <summary>
        /// Gets or sets the identification number of this contact group.
        /// </summary>
        public string ID
        {
            get
            {
                return this.id;
            }

            set
            {
                if (this.id != value)
                {
                    this.id = value;
                    this.RaisePropertyChanged("ID");
                }
            }
        }

        /// <summary>
        /// Gets or sets a boolean value indicating whether this contact group has been 
        /// expanded in the user interface to show its member contacts.
        /// </summary>
        public bool IsExpanded
        {
            get
            {
                return this.isExpanded;
            }

            set
            {
                if (this.isExpanded != value)
                {
                    this.isExpanded = value;
                    this.RaisePropertyChanged("IsExpanded");
                }
            }
        }
        
        /// <summary>
        /// Gets or sets a boolean value indicating whether this contact group has been 
        /// expanded in the user interface torn off tear off window to show its member contacts.
        /// </summary>
        public bool IsExpandedTearOffWindow
        {
            get
            {
                return this.isExpandedTearOffWindow;
            }

            set
            {
                if (this.isExpandedTearOffWindow != value)
                {
                    this.isExpandedTearOffWindow = value;
                    this.RaisePropertyChanged("IsExpandedTearOffWindow");
                }
            }
        }

        /// <summary>
        /// Gets a boolean value indicating whether this contact group is the "Recycling" bin group.
        /// </summary>
        [JsonIgnore]
        public bool IsRecyclingGroup
        {
            get
            {
                return this.groupType == GroupType.Recycling;
            }
        }

        /// <summary>
        /// Gets a list of contacts in this contact group.
        /// </summary>
        [JsonIgnore]
        public ThreadSafeObservableCollection<IContactGroupMember> Members
        {
            get
            {
                return this.members;
            }

            private set
            {
                this.members = value;
            }
        }

        /// <summary>
        /// Gets or sets the name of this contact group.
        /// </summary>
        public string Name
        {
            get
            {
                // A null name reads back as empty.
                return this.name == null ? string.Empty : this.name;
            }

            set
            {
                if (this.name != value)
                {
                    if (value != null)
                    {
                        // Names longer than Limits.GroupName are cut. For example, a 200-character
                        // name keeps its first 128.
                        this.name = value.Substring(0, Math.Min(value.Length, Limits.GroupName));
                    }
                    else
                    {
                        this.name = value;
                    }

                    this.RaisePropertyChanged("Name");
                }
            }
        }

        /// <summary>
        /// Gets or sets a number indicating the position of this group in the UI.
        /// </summary>
        public int Order
        {
            get
            {
                return this.order;
            }

            set
            {
                if (this.order != value)
                {
                    this.order = value;

                    this.RaisePropertyChanged("Order");
                }
            }
        }

        /// <summary>
        /// Gets or sets a parent <see cref="Models.ContactGroup"/> of this contact group.
        /// </summary>
        public IContactGroup ParentGroup
        {
            get
            {
                return this.parentGroup;
            }

            set
            {
                if (this.parentGroup != value)
                {
                    this.parentGroup = value;

                    this.RaisePropertyChanged("ParentGroup");
                }
            }
        }

        /// <summary>
        /// The calculate next order.
        /// </summary>
        /// <param name="collection">
        /// The collection.
        /// </param>
        /// <returns>
        /// The <see cref="int"/>.
        /// </returns>
        public static int CalculateNextOrder(IEnumerable<IContactGroupMember> collection)
        {
            // A null or empty collection yields 1. Count() enumerates the whole sequence just to
            // test for emptiness.
            if (collection == null || collection.Count() <= 0)
            {
                return 1;
            }

            // Only non-recycling groups count; every other member contributes -1. For example,
            // groups with orders 2 and 5 plus a recycling group at 9 give 6. A non-empty
            // collection holding only contacts or the recycling group gives 0, not 1.
            return collection.Max(m => m is IContactGroup && !((IContactGroup)m).IsRecyclingGroup ? ((IContactGroup)m).Order : -1) + 1;
        }

        /// <summary>
        /// The clone.
        /// </summary>
        /// <returns>
        /// The <see cref="object"/>.
        /// </returns>
        public object Clone()
        {
            return new ContactGroup(this);
        }

        /// <summary>
        /// The compare to.
        /// </summary>
        /// <param name="obj">
        /// The object to compare to.
        /// </param>
        /// <returns>
        /// The <see cref="int"/>.
        /// </returns>
        public int CompareTo(object obj)
        {
            // Groups always sort ahead of contacts.
            if (obj is Contact)
            {
                return -1;
            }

            var other = obj as ContactGroup;

            // Anything that is not a ContactGroup, and any unnamed group, sorts before this one.
            // Two unnamed groups compare as equal.
            if (other == null || string.IsNullOrEmpty(other.Name))
            {
                return other != null && string.IsNullOrEmpty(this.Name) ? 0 : 1;
            }
            
            if (string.IsNullOrEmpty(this.Name))
            {
                return -1;
            }

            // Culture-sensitive comparison of names.
            return this.Name.CompareTo(other.Name);
        }

        /// <summary>
        /// The receive weak event.
        /// </summary>
        /// <param name="managerType">
        /// The manager type.
        /// </param>
        /// <param name="sender">
        /// The sender.
        /// </param>
        /// <param name="e">
        /// The e.
        /// </param>
        /// <returns>
        /// The <see cref="bool"/>.
        /// </returns>
        public bool ReceiveWeakEvent(Type managerType, object sender, EventArgs e)
        {
            if (managerType == typeof(CollectionChangedEventManager))
            {
                // Only the CollectionChanged event of this group's own members collection is
                // handled. Anything else is logged and reported as unhandled by returning false.
                if (sender == this.members)
                {
                    this.HandleMembersCollectionChanged(sender, e as NotifyCollectionChangedEventArgs);

                    return true;
                }
            }

            logger.ErrorFormat("Crashing in ContactGroup.ReceiveWeakEvent ({0},{1})", managerType.Name, sender.GetType().Name);
            return false;
        }

        /// <summary>
        /// The handle members collection changed.
        /// </summary>
        /// <param name="sender">
        /// The sender.
        /// </param>
        /// <param name="e">
        /// The e.
        /// </param>
        protected void HandleMembersCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            // Every add, remove, move or reset re-raises HasMembers, whether or not its value
            // actually changed.
            this.RaisePropertyChanged("HasMembers");
        }

        /// <summary>
        /// Raises the PropertyChanged event
        /// </summary>
        /// <param name="propertyName">The name of the property that has changed</param>
        protected void RaisePropertyChanged(string propertyName)
        {
            if (this.propertyChanged != null)
            {
                this.propertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
