using System.Diagnostics.CodeAnalysis;

namespace Elderix.Communicator.Models
{
    using System;
    using System.ComponentModel;

    /// <summary>
    /// Holds the presence information of a contact.
    /// </summary>
    [Serializable]
    [SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling", Justification = "Need to refactor")]
    public class ContactPresence : IContactPresence
    {
        private bool isDefault;

        private PresenceProvider provider;

        private PresenceState status;

        /// <summary>
        /// Subscribers are not carried across binary serialization. A deserialized instance starts
        /// with no handlers, and RaisePropertyChanged does nothing until something subscribes
        /// again.
        /// </summary>
        [NonSerialized]
        private PropertyChangedEventHandler propertyChanged;

        /// <summary>
        /// private storage for the original contact label (phone number).
        /// </summary>
        private string label = string.Empty;

        /// <summary>
        /// private storage for the display name (blank if no moniker available)
        /// </summary>
        private string displayName = string.Empty;

        /// <summary>
        /// the login name of the contact
        /// </summary>
        private string loginName = string.Empty;

        /// <summary>
        /// database id
        /// </summary>
        private int id = -1;

        /// <summary>
        /// Private backing for ContactType
        /// </summary>
        private ContactType contactType;

        /// <summary>
        /// Initializes a new instance of the <see cref="ContactPresence"/> class.
        /// </summary>
        public ContactPresence()
            : this(string.Empty, string.Empty, PresenceProvider.Unknown, PresenceState.NoStatus, string.Empty)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ContactPresence"/> class with the 
        /// specified label, login name and provider.
        /// </summary>
        /// <param name="label">The original contact label (typically a phone number).</param>
        /// <param name="loginName">The login name of the contact.</param>
        /// <param name="provider">The presence provider.</param>
        public ContactPresence(string label, string loginName, PresenceProvider provider)
            : this(label, loginName, provider, PresenceState.NoStatus, string.Empty)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ContactPresence"/> class with the 
        /// label, login name, provider and display name.
        /// </summary>
        /// <param name="label">The original contact label (typically a phone number).</param>
        /// <param name="loginName">The login name of the contact.</param>
        /// <param name="provider">The presence provider.</param>
        /// <param name="displayName">The display name, or moniker, to be used when representing
        /// this contact (e.g. when the label is a phone number).</param>
        public ContactPresence(string label, string loginName, PresenceProvider provider, string displayName)
            : this(label, loginName, provider, PresenceState.NoStatus, displayName)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ContactPresence"/> class with the 
        /// label, login name, provider, status and display name.
        /// </summary>
        /// <param name="label">The original contact label (typically a phone number).</param>
        /// <param name="loginName">The login name of the contact.</param>
        /// <param name="provider">The presence provider.</param>
        /// <param name="status">The presence status, e.g. available</param>
        /// <param name="displayName">The display name, or moniker, to be used when representing
        /// this contact (e.g. when the label is a phone number).</param>
        public ContactPresence(string label, string loginName, PresenceProvider provider, PresenceState status, string displayName)
        {
            // Every value goes through its setter, so null strings become empty and Label and
            // LoginName are cut to their limits. No handler can be attached yet, so the change
            // notices raised here reach no one.
            this.LoginName = loginName;

            this.Label = label;
            this.DisplayName = displayName;
            this.PresenceProvider = provider;
            this.PresenceStatus = status;

            // Don't know the contact type yet
            this.contactType = ContactType.Unspecified;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ContactPresence"/> class as a copy of
        /// another contact presence instance.
        /// </summary>
        /// <param name="source">Source object to be copied.</param>
        public ContactPresence(ContactPresence source)
        {
            // CopyPropertiesFrom leaves ID alone, so the database id is copied here first. A null
            // source throws NullReferenceException.
            this.ID = source.ID;

            this.CopyPropertiesFrom(source);
        }

        /// <summary>
        /// Backing for the PropertyChanged event
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged
        {
            // Lock-free subscribe. Delegates are immutable, so a combined copy is built and
            // swapped in only if the field still holds the list it was built from. Otherwise
            // another thread got in first, and the loop retries with the newer list.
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
            // Same compare-and-swap retry as add, using Delegate.Remove. Removing a handler that
            // was never added leaves the list unchanged.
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
        /// Gets or sets the database id for this instance
        /// </summary>
        public int ID
        {
            get
            {
                return this.id;
            }

            set
            {
                // A notice is raised only on a real change; every setter in this class follows the
                // same rule.
                if (this.id != value)
                {
                    this.id = value;
                    this.RaisePropertyChanged("ID");
                }
            }
        }

        /// <summary>
        /// Gets or sets the login name of the contact.
        /// </summary>
        public string LoginName
        {
            get
            {
                return this.loginName;
            }

            set
            {
                if (this.loginName != value)
                {
                    // Null is stored as an empty string, and longer values are cut to
                    // Limits.LoginName characters. For example, a 200-character login keeps its
                    // first 127.
                    this.loginName = value == null ? string.Empty : value.Substring(0, Math.Min(value.Length, Limits.LoginName));
                    this.RaisePropertyChanged("LoginName");
                }
            }
        }

        /// <summary>
        /// Gets or sets the display name to be used instead of the label in the user 
        /// interface. This may not be available, in which case this should be a blank string.
        /// </summary>
        public string DisplayName
        {
            get
            {
                return this.displayName;
            }

            set
            {
                if (this.displayName != value)
                {
                    // Null becomes an empty string, so readers never see null here.
                    this.displayName = value ?? string.Empty;
                    this.RaisePropertyChanged("DisplayName");
                }
            }
        }

        /// <summary>
        /// gets or sets whether this is the owner's default destination 
        /// </summary>
        public bool IsDefault
        {
            get
            {
                return this.isDefault;
            }

            set
            {
                if (this.isDefault != value)
                {
                    this.isDefault = value;
                    this.RaisePropertyChanged("IsDefault");
                }
            }
        }

        /// <summary>
        /// gets or sets the presence label used to identify this contact  
        /// </summary>
        public string Label
        {
            get
            {
                return this.label;
            }

            set
            {
                if (this.label != value)
                {
                    // Same rule as LoginName: null becomes empty, and the value is cut to
                    // Limits.Label (127) characters.
                    this.label = value == null ? string.Empty : value.Substring(0, Math.Min(value.Length, Limits.Label));
                    this.RaisePropertyChanged("Label");
                }
            }
        }

        /// <summary>
        /// Gets or sets the provider of presence monitoring service.
        /// </summary>
        [DefaultValue(PresenceProvider.Unknown)]
        public PresenceProvider PresenceProvider
        {
            get
            {
                return this.provider;
            }

            set
            {
                if (this.provider != value)
                {
                    this.provider = value;

                    this.RaisePropertyChanged("PresenceProvider");
                }
            }
        }

        /// <summary>
        /// Gets or sets the status of this contact, 
        /// i.e. what they are available for.  E.g. Away, Available, etc.
        /// </summary>
        public virtual PresenceState PresenceStatus
        {
            get
            {
                return this.status;
            }

            set
            {
                // Virtual so a derived presence can raise extra notices for values it computes
                // from the status.
                if (this.status != value)
                {
                    this.status = value;

                    this.RaisePropertyChanged("PresenceStatus");
                }
            }
        }

        /// <summary>
        /// Gets or sets the contact attribute of this presence
        /// </summary>
        public ContactType ContactType
        {
            get
            {
                return this.contactType;
            }

            set
            {
                if (this.contactType != value)
                {
                    this.contactType = value;
                    this.RaisePropertyChanged("ContactType");
                }
            }
        }

        /// <summary>
        /// Create a copy of this instance.
        /// </summary>
        /// <returns>A copy of this instance.</returns>
        public virtual object Clone()
        {
            // Goes through the copy constructor, so the clone keeps this instance's ID. Derived
            // types override this to copy their own fields.
            return new ContactPresence(this);
        }

        /// <summary>
        /// Copies the contents of another 'contact presence' into this object.
        /// </summary>
        /// <param name="source">the source presence object</param>
        public void CopyPropertiesFrom(IContactPresence source)
        {
            // -- set the public properties of this instance
            this.Label = source.Label;
            // ID is not copied here; callers that want it, like the copy constructor, set it
            // separately. Each assignment goes through its setter, so subscribers get one notice
            // per property that actually differs.
            this.LoginName = source.LoginName;
            this.DisplayName = source.DisplayName;
            this.PresenceProvider = source.PresenceProvider;
            // Virtual dispatch: on a derived presence this also runs the derived setter and its
            // extra notices.
            this.PresenceStatus = source.PresenceStatus;
            this.ContactType = source.ContactType;
            this.IsDefault = source.IsDefault;
        }

        /// <summary>
        /// Compares the current instance with another object of the same type and returns an integer that indicates whether 
        /// the current instance precedes, follows, or occurs in the same position in the sort order as the other object.
        /// </summary>
        /// <param name="obj">
        /// <para>An object to compare with this instance.</para>
        /// </param>
        /// <exception cref="ArgumentNullException"><para>obj</para> <para>is null</para> </exception>
        /// <returns>
        /// <para>A value that indicates the relative order of the objects being compared. The return value has the following meanings: Value Meaning Less than zero This instance precedes <paramref name="obj"/> in the sort order. 
        /// Zero This instance occurs in the same position in the sort order as <paramref name="obj"/>. Greater than zero This instance follows <paramref name="obj"/> in the sort order.</para>
        /// </returns>
        public int CompareTo(object obj)
        {
            // Any argument that is not a ContactPresence, whether null or of another type, throws
            // ArgumentNullException.
            var other = obj as ContactPresence;

            if (other == null)
            {
                throw new ArgumentNullException("obj", "obj is not the same type as this instance.");
            }

            // Orders by login name using the culture-sensitive String.CompareTo. Login names are
            // never null, because the setter stores an empty string instead.
            return this.LoginName.CompareTo(other.loginName);
        }

        /// <summary>
        /// Raises the PropertyChanged event
        /// </summary>
        /// <param name="propertyName">The name of the property that has changed</param>
        protected virtual void RaisePropertyChanged(string propertyName)
        {
            if (this.propertyChanged != null)
            {
                this.propertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
