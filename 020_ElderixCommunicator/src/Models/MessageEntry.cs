/*
 * Models one message with its recording, sender and contact, plus child entries that ToString
 * labels as forwarded, and raises PropertyChanged from each setter whose value actually changes.
 * Confidential and Urgent are inherited: each reads true when either the entry's own flag or its
 * parent's reported flag is set, and assigning a new Parent raises both. Identity is the Id alone,
 * used by both Equals and GetHashCode. CopyPropertiesFrom refreshes an existing entry in place and
 * recurses into its children, while the copy constructor and Clone build a new entry; Parent is
 * always left for callers to assign.
 */
namespace Elderix.Communicator.Models
{
    using System;
    using System.ComponentModel;
    using System.Text;
    using Elderix.Communicator.Collections;
    using Elderix.Communicator.ExtensionMethods;

    public class MessageEntry : IMessageEntry, ICloneable, INotifyPropertyChanged
    {
        /// <summary>
        /// Created in each constructor and exposed only through a getter, so CopyPropertiesFrom
        /// must update this same collection rather than swap it.
        /// </summary>
        private ThreadSafeObservableCollection<IMessageEntry> children;

        private IContact contact;

        /// <summary>
        /// Neither constructor nor CopyPropertiesFrom sets this; only its own setter changes it.
        /// </summary>
        private bool contactNumberIsNotUnique;

        /// <summary>
        /// Own flag only; the Confidential getter combines it with the parent's value.
        /// </summary>
        private bool confidential;

        private DateTime date;

        private int id;

        private string name;

        private string number;

        private IMessageEntry parent;

        private bool read;

        private TimeSpan recordingLength;

        private string recordingURL;

        private string senderMailbox;

        private MessageType type;

        /// <summary>
        /// Own flag only; the Urgent getter also consults the parent, and setting Read to true
        /// clears this flag.
        /// </summary>
        private bool urgent;

        /// <summary>
        /// A new entry is dated with the local current time, has a zero recording length and type
        /// Unspecified; every other field keeps its default.
        /// </summary>
        public MessageEntry()
        {
            this.children = new ThreadSafeObservableCollection<IMessageEntry>();
            this.date = DateTime.Now;
            this.recordingLength = new TimeSpan();
            this.type = MessageType.Unspecified;
        }

        /// <summary>
        /// Stores the values the source's getters report, so inherited flags become the copy's own:
        /// a child whose parent is urgent yields a copy with its urgent field true. Parent and
        /// ContactNumberIsNotUnique stay at their defaults, and read is assigned to the field
        /// directly so it does not clear urgent here.
        /// </summary>
        public MessageEntry(IMessageEntry source)
        {
            this.children = new ThreadSafeObservableCollection<IMessageEntry>(source.Children);
            this.confidential = source.Confidential;
            this.contact = source.Contact;
            this.date = source.Date;
            this.id = source.Id;
            this.name = source.Name;
            this.number = source.Number;
            this.read = source.Read;
            this.recordingLength = source.RecordingLength;
            this.recordingURL = source.RecordingURL;
            this.senderMailbox = source.SenderMailbox;
            this.type = source.Type;
            this.urgent = source.Urgent;
        }

        public event PropertyChangedEventHandler PropertyChanged;

        public ThreadSafeObservableCollection<IMessageEntry> Children
        {
            get { return this.children; }
        }

        public bool Confidential
        {
            get
            {
                if (this.confidential)
                {
                    return true;
                }

                // When the parent is itself a MessageEntry its getter checks its own parent in
                // turn, so the flag reaches down a chain of any depth.
                if (this.Parent != null &&
                    this.Parent.Confidential)
                {
                    return true;
                }

                return false;
            }

            set
            {
                // Compares only the own flag, so assigning false to an entry whose parent is
                // confidential raises nothing and the getter still returns true.
                if (this.confidential != value)
                {
                    this.confidential = value;
                    this.RaisePropertyChanged("Confidential");
                }
            }
        }

        public IContact Contact
        {
            get
            {
                return this.contact;
            }

            set
            {
                if (this.contact != value)
                {
                    this.contact = value;
                    this.RaisePropertyChanged("Contact");
                }
            }
        }

        public bool ContactNumberIsNotUnique
        {
            get { return this.contactNumberIsNotUnique; }

            set
            {
                if (this.contactNumberIsNotUnique != value)
                {
                    this.contactNumberIsNotUnique = value;
                    this.RaisePropertyChanged("ContactNumberIsNotUnique");
                }
            }
        }

        public DateTime Date
        {
            get
            {
                return this.date;
            }

            set
            {
                if (this.date != value)
                {
                    this.date = value;
                    this.RaisePropertyChanged("Date");
                }
            }
        }

        public int Id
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
                    this.RaisePropertyChanged("Id");
                }
            }
        }

        public string Name
        {
            get
            {
                return this.name;
            }

            set
            {
                if (this.name != value)
                {
                    this.name = value;
                    this.RaisePropertyChanged("Name");
                }
            }
        }

        public string Number
        {
            get
            {
                return this.number;
            }

            set
            {
                if (this.number != value)
                {
                    this.number = value;
                    this.RaisePropertyChanged("Number");
                }
            }
        }

        public IMessageEntry Parent
        {
            get
            {
                return this.parent;
            }

            set
            {
                // Confidential and Urgent depend on the parent, so bindings are told to reread
                // them; later changes to the parent's own flags raise nothing here, since this
                // entry does not listen to the parent.
                if (this.parent != value)
                {
                    this.parent = value;
                    this.RaisePropertyChanged("Parent");
                    this.RaisePropertyChanged("Confidential");
                    this.RaisePropertyChanged("Urgent");
                }
            }
        }

        public bool Read
        {
            get
            {
                return this.read;
            }

            set
            {
                if (this.read != value)
                {
                    this.read = value;
                    this.RaisePropertyChanged("Read");

                    // Marking read clears urgency; marking unread leaves Urgent as it was.
                    if (this.read)
                    {
                        this.Urgent = false;
                    }
                }
            }
        }

        public TimeSpan RecordingLength
        {
            get
            {
                return this.recordingLength;
            }

            set
            {
                if (this.recordingLength != value)
                {
                    this.recordingLength = value;
                    this.RaisePropertyChanged("RecordingLength");
                }
            }
        }

        public string RecordingURL
        {
            get
            {
                return this.recordingURL;
            }

            set
            {
                // The comparison runs before the rewrite below, so assigning a .wav URL while its
                // rewritten .mp3 form is stored still counts as a change and raises again.
                if (this.recordingURL != value)
                {
                    // Example: a value ending "message.wav?encoding=adpcm" is stored as
                    // "message.mp3?encoding=mp3"; Replace changes every occurrence, and null
                    // passes through both checks unchanged.
                    if (value != null && value.Contains("encoding=adpcm"))
                    {
                        value = value.Replace("encoding=adpcm", "encoding=mp3");
                    }

                    if (value != null && value.Contains("message.wav"))
                    {
                        value = value.Replace("message.wav", "message.mp3");
                    }

                    this.recordingURL = value;
                    this.RaisePropertyChanged("RecordingURL");
                }
            }
        }

        public string SenderMailbox
        {
            get
            {
                return this.senderMailbox;
            }

            set
            {
                if (this.senderMailbox != value)
                {
                    this.senderMailbox = value;
                    this.RaisePropertyChanged("SenderMailbox");
                }
            }
        }

        public MessageType Type
        {
            get
            {
                return this.type;
            }

            set
            {
                if (this.type != value)
                {
                    this.type = value;
                    this.RaisePropertyChanged("Type");
                }
            }
        }

        public bool Urgent
        {
            get
            {
                if (this.urgent)
                {
                    return true;
                }

                // Same inheritance as Confidential: assigning false to a child of an urgent parent
                // leaves the getter returning true.
                if (this.Parent != null &&
                    this.Parent.Urgent)
                {
                    return true;
                }

                return false;
            }

            set
            {
                if (this.urgent != value)
                {
                    this.urgent = value;
                    this.RaisePropertyChanged("Urgent");
                }
            }
        }

        #region ICloneable methods

        public object Clone()
        {
            // Goes through the copy constructor, so the clone has no Parent and carries inherited
            // flags as its own.
            return new MessageEntry(this);
        }

        #endregion

        /// <summary>
        /// Updates this entry through its setters, so each value that differs raises its own
        /// PropertyChanged.
        /// </summary>
        public void CopyPropertiesFrom(IMessageEntry source)
        {
            // The Parent property should always be assigned from the outside
            // so it can be assigned to the correct object.
            this.Contact = source.Contact;
            this.Date = source.Date;
            this.Id = source.Id;
            this.Name = source.Name;
            this.Number = source.Number;
            // Read is copied before Urgent because setting Read to true clears Urgent; the later
            // assignment then restores the source's value, including urgency the source inherits
            // from its parent.
            this.Read = source.Read;
            this.RecordingURL = source.RecordingURL;
            this.RecordingLength = source.RecordingLength;
            this.Type = source.Type;
            this.Urgent = source.Urgent;

            // The delegate calls CopyPropertiesFrom on a destination child with its source entry,
            // so the copy recurses through every level of children that Replace pairs up.
            this.children.Replace(
                source.Children,
                (destination, sourceEntry) => destination.CopyPropertiesFrom(sourceEntry));
        }

        public override bool Equals(object obj)
        {
            if (object.ReferenceEquals(this, obj))
            {
                return true;
            }

            if (!(obj is MessageEntry))
            {
                return false;
            }

            // Any two MessageEntry objects with the same Id are equal whatever their other fields
            // hold; objects of other types never are.
            return ((MessageEntry)obj).Id == this.Id;
        }

        public override string ToString()
        {
            var sb = new StringBuilder("MessageEntry");
            sb.Append(" name:").Append(this.name);
            sb.Append(" number:").Append(this.number);
            sb.Append(" date:").Append(this.date);
            sb.Append(" id:").Append(this.id);
            sb.Append(" recordingURL:").Append(this.recordingURL);
            sb.Append(" recordingLength:").Append(this.recordingLength);
            sb.Append(" type:").Append(this.type);
            sb.Append(" contact.ID:");
            if (this.contact == null)
            {
                sb.Append("null");
            }
            else
            {
                sb.Append(this.contact.ID);
            }

            // Urgent and read are written from the own fields, so urgency inherited from a parent
            // does not appear in the text.
            if (this.urgent)
            {
                sb.Append(" urgent");
            }

            if (this.read)
            {
                sb.Append(" read");
            }

            // Each child's ToString recurses the same way, so nested forwards appear one after
            // another.
            foreach (var child in this.Children)
            {
                sb.Append("\nForwarded from:");
                sb.Append(child.ToString());
            }

            return sb.ToString();
        }

        public override int GetHashCode()
        {
            // Hashes only the id to agree with Equals; changing Id while the entry sits in a
            // hash-based collection moves it to a different bucket.
            return this.id.GetHashCode();
        }

        protected void RaisePropertyChanged(string propertyName)
        {
            if (this.PropertyChanged != null)
            {
                // Handlers run synchronously on the thread that called the setter.
                this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
