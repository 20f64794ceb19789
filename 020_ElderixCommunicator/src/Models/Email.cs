namespace Elderix.Communicator.Models
{
    using System;
    using System.ComponentModel;
    using Elderix.Communicator.Collections;

    /// <summary>
    /// Holds the email properties of a contact
    /// </summary>
    [Serializable]
    public class Email : IEmail
    {
        /// <summary>
        /// The id.
        /// </summary>
        private int id;

        /// <summary>
        /// The label.
        /// </summary>
        private string label;

        /// <summary>
        /// The email address.
        /// </summary>
        private string email;

        /// <summary>
        /// The contact type.
        /// </summary>
        private ContactType contactType;

        /// <summary>
        /// Specifies if this is the default email destination
        /// </summary>
        private bool isDefault;

        /// <summary>
        /// Backing property for properties changed event
        /// </summary>
        private PropertyChangedEventHandler propertyChanged;

        /// <summary>
        /// Initializes a new instance of the <see cref="Email"/> class.
        /// </summary>
        public Email()
        {
            // -1 marks an email not yet stored in the database.
            this.id = -1;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="Email"/> class.
        /// </summary>
        /// <param name="label">
        /// The label.
        /// Should be the application level security user id.
        /// </param>
        /// <param name="email">
        /// The email.
        /// </param>
        public Email(string label, string email)
        {
            this.id = -1;

            // Values are stored as given; unlike ContactPresence, this class applies no null
            // coercion and no length limit. No handler is attached yet, so the setters' notices
            // reach no one.
            IEmail item = this;
            item.EmailAddress = email;
            item.Label = label;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="Email"/> class.
        /// </summary>
        /// <param name="source">
        /// The source object to be copied.
        /// </param>
        public Email(IEmail source)
        {
            // CopyPropertiesFrom does not touch ID, so it is copied first. A null source throws
            // NullReferenceException.
            this.ID = source.ID;

            this.CopyPropertiesFrom(source);
        }

        /// <summary>
        /// Backing for the PropertyChanged event
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged
        {
            // Lock-free subscribe: a new combined delegate is swapped in only if the field still
            // holds the list it was built from; otherwise the loop retries with the newer list.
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
            // Same retry loop as add, using Delegate.Remove. Removing a handler that was never
            // added leaves the list unchanged.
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
                // A notice is raised only on a real change, as in every setter here.
                if (this.id != value)
                {
                    this.id = value;
                    this.RaisePropertyChanged("ID");
                }
            }
        }

        /// <summary>
        /// Gets or sets the contact attribute of this email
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
        /// Gets or sets the email destination
        /// </summary>
        public string EmailAddress
        {
            get
            {
                return this.email;
            }

            set
            {
                if (this.email != value)
                {
                    this.email = value;

                    this.RaisePropertyChanged("EmailAddress");
                }
            }
        }

        /// <summary>
        /// Gets or sets whether this is the default email destination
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
        /// Gets or sets the label which identifies this
        /// Contact Destination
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
                    this.label = value;

                    this.RaisePropertyChanged("Label");
                }
            }
        }

        /// <summary>
        /// Create a copy of this instance.
        /// </summary>
        /// <returns>A copy of this instance.</returns>
        public object Clone()
        {
            // The clone keeps this instance's ID, because it goes through the copy constructor.
            return new Email(this);
        }

        /// <summary>
        /// Copy the properties of another Email instance to this instance.
        /// </summary>
        /// <param name="source">source object to copy</param>
        public void CopyPropertiesFrom(IEmail source)
        {
            // ID is left unchanged; only the four data properties are copied, each raising its own
            // notice if it differs.
            this.Label = source.Label;
            this.EmailAddress = source.EmailAddress;
            this.ContactType = source.ContactType;
            this.IsDefault = source.IsDefault;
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
