using System;
using System.Collections;
using System.Collections.ObjectModel;
using System.Linq;
using System.Runtime.Serialization;
using Elderix.Communicator.Settings;
using SyriFen.PIM;

namespace SyriFen.DesktopAssistant.PIM
{
    /// <summary>
    /// A folder of a personal organizer that contacts are read from: a whole source (its root
    /// folder), a folder below another location, or one stored in the settings. Stored by the
    /// legacy client under the keys that ContactLocationData reads.
    /// </summary>
    [Serializable]
    public class ContactLocation : IContactLocation, ISerializable
    {
        public ContactLocation(ContactLocationData data)
        {
            this.SourceName = data.SourceName;
            this.FolderName = data.FolderName;
            this.FolderPath = data.FolderPath;
            this.ID = data.Id;
            this.Object = data.Object;
            this.IsRecursive = data.IsRecursive;
        }

        public ContactLocation(PIMViewSource source)
        {
            this.SourceName = source.Name;
            this.FolderName = source.DisplayName;
            this.FolderPath = source.DisplayName;
            this.ID = source.ID;
            this.Object = WellKnownObject.RootFolder;
        }

        public ContactLocation(ContactLocation parent, IFolder folder)
        {
            this.SourceName = parent.SourceName;
            this.FolderName = folder.Name;
            this.FolderPath = parent.FolderPath + "\\" + folder.Name;
            this.ID = folder.ID;
            this.Object = WellKnownObject.NativeObject;
            this.IsRecursive = parent.IsRecursive;
        }

        /// <summary>
        /// Each key is read on its own, so a missing one leaves that member at its default.
        /// </summary>
        protected ContactLocation(SerializationInfo info, StreamingContext context)
        {
            try { this.SourceName = info.GetString("sourceName"); } catch (SerializationException) { }
            try { this.FolderName = info.GetString("folderName"); } catch (SerializationException) { }
            try { this.FolderPath = info.GetString("folderPath"); } catch (SerializationException) { }
            try { this.ID = info.GetString("id"); } catch (SerializationException) { }
            try { this.Object = (WellKnownObject)info.GetValue("obj", typeof(WellKnownObject)); } catch (SerializationException) { }
            try { this.IsRecursive = info.GetBoolean("isrecursive"); } catch (SerializationException) { }
        }

        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            info.AddValue("sourceName", this.SourceName);
            info.AddValue("folderName", this.FolderName);
            info.AddValue("folderPath", this.FolderPath);
            info.AddValue("id", this.ID);
            info.AddValue("obj", this.Object);
            info.AddValue("isrecursive", this.IsRecursive);
        }

        public string SourceName { get; set; }

        public string FolderName { get; set; }

        public string FolderPath { get; set; }

        public string ID { get; set; }

        public WellKnownObject Object { get; set; }

        public bool IsRecursive { get; set; }

        public object Key
        {
            get { return this.ID; }
        }

        public ContactLocationData Data
        {
            get { return new ContactLocationData(this.FolderPath, this.FolderName, this.SourceName, this.ID, this.Object, this.IsRecursive); }
        }

        public ContactLocationData GetData()
        {
            return this.Data;
        }

        /// <summary>
        /// A folder by its ID, or the well-known folder of the source; null when not found.
        /// </summary>
        public IFolder Resolve(PIMView view)
        {
            if (this.Object == WellKnownObject.NativeObject || this.Object == WellKnownObject.NotSpecified)
            {
                return view.GetObject(this.ID) as IFolder;
            }

            PIMViewSource source = PIMViewSource.Find(this.SourceName);
            return source == null ? null : view.GetObject(source, this.Object) as IFolder;
        }

        public Boolean HasItems()
        {
            using (var view = new PIMView())
            {
                IFolder folder = this.Resolve(view);
                return folder != null && folder.HasItems;
            }
        }

        public override bool Equals(object obj)
        {
            var other = obj as ContactLocation;
            return other != null && other.ID == this.ID && other.SourceName == this.SourceName;
        }

        public override int GetHashCode()
        {
            return (this.ID ?? string.Empty).GetHashCode();
        }
    }

    /// <summary>
    /// Untyped list of ContactLocation items, as the legacy client stored its contact import
    /// locations.
    /// </summary>
    [Serializable]
    public class ContactLocationList : ArrayList
    {
        public ContactLocationList()
        {
        }

        public ContactLocationList(ICollection c)
            : base(c)
        {
        }
    }

    /// <summary>
    /// How often and from where contacts are indexed. Built from the settings' data and turned
    /// back into it by GetData; the legacy client stored it under "interval", "time" and
    /// "locations".
    /// </summary>
    [Serializable]
    public class ContactIndexingSettings : ISerializable, IDeserializationCallback
    {
        private readonly ObservableCollection<IContactLocation> locations = new ObservableCollection<IContactLocation>();

        [NonSerialized]
        private IEnumerable storedLocations;

        public ContactIndexingSettings(ContactIndexingSettingsData data)
        {
            TimeSpan interval;
            this.Interval = TimeSpan.TryParse(data.IndexInterval, out interval) ? interval : TimeSpan.Zero;
            this.Time = data.Time;
            foreach (ContactLocationData location in data.Locations)
            {
                this.locations.Add(new ContactLocation(location));
            }
        }

        /// <summary>
        /// The stored location list is taken as any collection, so each ContactLocation in it is
        /// kept whatever list type held it. The list may still be unfilled while this runs, so its
        /// items are taken in OnDeserialization, once the whole stored graph is read.
        /// </summary>
        protected ContactIndexingSettings(SerializationInfo info, StreamingContext context)
        {
            try { this.Interval = (TimeSpan)info.GetValue("interval", typeof(TimeSpan)); } catch (SerializationException) { }
            try { this.Time = info.GetDateTime("time"); } catch (SerializationException) { }
            try { this.storedLocations = info.GetValue("locations", typeof(object)) as IEnumerable; } catch (SerializationException) { }
        }

        public void OnDeserialization(object sender)
        {
            if (this.storedLocations != null)
            {
                foreach (IContactLocation location in this.storedLocations.OfType<IContactLocation>())
                {
                    this.locations.Add(location);
                }

                this.storedLocations = null;
            }
        }

        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            info.AddValue("interval", this.Interval);
            info.AddValue("time", this.Time);
            info.AddValue("locations", new ContactLocationList(this.locations.ToList()));
        }

        public TimeSpan Interval { get; set; }

        public DateTime Time { get; set; }

        public ObservableCollection<IContactLocation> Locations
        {
            get { return this.locations; }
        }

        /// <summary>
        /// The settings' form; LastIndexed is left at the data's default.
        /// </summary>
        public ContactIndexingSettingsData GetData()
        {
            return new ContactIndexingSettingsData
            {
                IndexInterval = this.Interval.ToString(),
                Time = this.Time,
                Locations = new ObservableCollection<ContactLocationData>(this.locations.Select(location => location.Data))
            };
        }
    }
}
