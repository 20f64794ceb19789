/*
 * Holds contact-indexing preferences: an interval kept as TimeSpan text, a time, a list of
 * ContactLocationData folders and a last-indexed stamp. It raises PropertyChanged when the
 * interval, time or list is replaced. Instances come from the default constructor, from a copy of
 * another instance, or from a serialization constructor that reads the "interval", "time" and
 * "locations" keys. Equals compares two instances by time, interval and list contents.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Runtime.Serialization;

namespace Elderix.Communicator.Settings
{
    [Serializable]
    public class ContactIndexingSettingsData : ISerializable, INotifyPropertyChanged, IEquatable<ContactIndexingSettingsData>
    {
        private DateTime time;
        private ObservableCollection<ContactLocationData> locations;
        private string indexInterval;

        public ContactIndexingSettingsData()
        {
            this.LastIndexed = DateTime.MinValue;
            // The default time is DateTime.MinValue plus one hour, which is a time of day of 01:00
            // on the minimum date.
            time = DateTime.MinValue.Date.AddHours(1);
            locations = new ObservableCollection<ContactLocationData>();
            this.locations = new ObservableCollection<ContactLocationData>();
            // TimeSpan(1, 0, 0).ToString() yields "01:00:00", the same text form that the
            // serialization constructor produces from a stored TimeSpan.
            this.indexInterval = new TimeSpan(01, 0, 0).ToString();
        }

        public ContactIndexingSettingsData(ContactIndexingSettingsData data) : this()
        {
            this.IndexInterval = data.IndexInterval;
            this.Time = data.Time;
            // The new collection holds the same ContactLocationData references as the source.
            // Adding or removing entries here leaves the source list untouched, but the items
            // themselves stay shared.
            this.Locations = new ObservableCollection<ContactLocationData>(data.Locations);
        }

        /// <summary>
        /// This constructor does not chain to this(), so it seeds the fields itself. The locations
        /// field must be non-null before the Locations setter below runs, because that setter calls
        /// Equals on the current list.
        /// </summary>
        public ContactIndexingSettingsData(SerializationInfo info, StreamingContext context)
        {
            this.LastIndexed = DateTime.MinValue;
            time = DateTime.MinValue.Date.AddHours(1);
            locations = new ObservableCollection<ContactLocationData>();

            // The interval is stored as a TimeSpan and turned into its text form; for example, one
            // hour becomes "01:00:00".
            var interval = (TimeSpan)info.GetValue("interval", typeof(TimeSpan));
            this.IndexInterval = interval.ToString();

            this.Time = (DateTime)info.GetValue("time", typeof(DateTime));
            this.Locations = (ObservableCollection<ContactLocationData>)info.GetValue(
                "locations", typeof(ObservableCollection<ContactLocationData>));
        }

        /// <summary>
        /// Property changed handler.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// A plain auto-property with no change notification. The serialization constructor sets it
        /// to DateTime.MinValue rather than reading it from the stored data.
        /// </summary>
        public DateTime LastIndexed
        {
            get ;
            set;
        }

        public string IndexInterval
        {
            get { return this.indexInterval; }

            set
            {
                if (value != this.indexInterval)
                {
                    this.indexInterval = value;
                    this.RaisePropertyChanged("IndexInterval");
                }
            }
        }

        public DateTime Time
        {
            get { return time; }
            set
            {
                if (time != value)
                {
                    time = value;
                    RaisePropertyChanged("Time");
                }
            }
        }

        public ObservableCollection<ContactLocationData> Locations
        {
            get { return locations; }
            set
            {
                // ObservableCollection does not override Equals, so this is a reference check.
                // Assigning the same list does nothing, while a different list with identical
                // items still replaces it and raises the event.
                if (!this.locations.Equals(value))
                {
                    locations = value;
                    this.RaisePropertyChanged("Locations");
                }
            }
        }

        /// <summary>
        /// Seeds the result with whether time, interval and count match, then ANDs in, for each of
        /// other's locations, whether this list contains it according to
        /// ContactLocationData.Equals. For example, two lists of two locations where both are found
        /// give true; if one is not found, the result is false.
        /// </summary>
        public bool Equals(ContactIndexingSettingsData other)
        {
            var results = Time == other.Time;
            results &= IndexInterval == other.IndexInterval;

            results &= Locations.Count == other.Locations.Count;
            results = other.Locations.Aggregate(results, (current, contactLocationData) => current & this.Locations.Contains(contactLocationData));
            return results;
        }

        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
        }

        protected void RaisePropertyChanged(string propertyName)
        {
            // Reading the event into a local keeps the null check and the call on the same
            // delegate, so a last unsubscribe in between cannot cause a null invocation.
            var handler = this.PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
