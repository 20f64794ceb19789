/*
 * Holds one call-history entry as properties, each backed by a field and routed through Set, which
 * stores a value and raises PropertyChanged only when the value differs. The resolved contact and
 * the event are kept out of binary serialization, and the JSON-ignored properties are kept out of
 * JSON, so only the call data is stored. Identity rests on Id: Equals and GetHashCode both use it.
 * Clone gives a shallow copy with no listeners.
 */
using System.Runtime.CompilerServices;
using Newtonsoft.Json;

namespace Elderix.Communicator.Models
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;

    /// <summary>
    /// One call of the call history. Entries are equal when they have the same (non-null) Id.
    /// </summary>
    [Serializable]
    public class CallLogEntry : ICallLogEntry
    {
        /// <summary>
        /// The contact is attached at run time, so binary serialization skips it; the JsonIgnore on
        /// Contact does the same for JSON.
        /// </summary>
        [NonSerialized]
        private IContact contact;
        private bool contactNumberIsNotUnique;
        private bool isContactResolved;
        private string id;
        private string number;
        private DateTime date;
        private TimeSpan duration;
        private string extension;
        private bool isHighPriority;
        private string name;
        private string notes;
        private string recording;
        private TimeSpan recordingLength;
        private string subject;
        private CallType type = CallType.Unspecified;
        private string sessionId;

        /// <summary>
        /// The field: target puts the attribute on the event's delegate field, so listeners are not
        /// serialized with the entry.
        /// </summary>
        [field: NonSerialized]
        public event PropertyChangedEventHandler PropertyChanged;

        [JsonIgnore]
        public IContact Contact { get { return this.contact; } set { this.Set(ref this.contact, value); } }

        [JsonIgnore]
        public bool ContactNumberIsNotUnique { get { return this.contactNumberIsNotUnique; } set { this.Set(ref this.contactNumberIsNotUnique, value); } }

        [JsonIgnore]
        public bool IsContactResolved { get { return this.isContactResolved; } set { this.Set(ref this.isContactResolved, value); } }

        public string Id { get { return this.id; } set { this.Set(ref this.id, value); } }

        public string Number
        {
            get { return this.number; }
            set
            {
                this.Set(ref this.number, value);
                // DialableNumber is derived from number, so its views are told as well; this is
                // raised even when Set found the value unchanged and raised nothing.
                this.RaisePropertyChanged("DialableNumber");
            }
        }

        /// <summary>
        /// The number to dial back: the entry's number, or empty when it has none.
        /// </summary>
        [JsonIgnore]
        public string DialableNumber { get { return string.IsNullOrEmpty(this.number) ? string.Empty : this.number; } }

        public DateTime Date { get { return this.date; } set { this.Set(ref this.date, value); } }

        public TimeSpan Duration { get { return this.duration; } set { this.Set(ref this.duration, value); } }

        public string Extension { get { return this.extension; } set { this.Set(ref this.extension, value); } }

        public bool IsHighPriority { get { return this.isHighPriority; } set { this.Set(ref this.isHighPriority, value); } }

        public string Name { get { return this.name; } set { this.Set(ref this.name, value); } }

        public string Notes { get { return this.notes; } set { this.Set(ref this.notes, value); } }

        public string Recording { get { return this.recording; } set { this.Set(ref this.recording, value); } }

        public TimeSpan RecordingLength { get { return this.recordingLength; } set { this.Set(ref this.recordingLength, value); } }

        public string Subject { get { return this.subject; } set { this.Set(ref this.subject, value); } }

        /// <summary>
        /// Written even when Incoming (the enum's default, which the gateway would skip), or the
        /// field's Unspecified would come back on load.
        /// </summary>
        [JsonProperty(DefaultValueHandling = DefaultValueHandling.Include)]
        public CallType Type { get { return this.type; } set { this.Set(ref this.type, value); } }

        public string SessionId { get { return this.sessionId; } set { this.Set(ref this.sessionId, value); } }

        public object Clone()
        {
            // MemberwiseClone copies every field, so the copy shares the same Contact object. It
            // also copies the event's delegate, which is cleared so that changes to the copy do
            // not notify this entry's listeners.
            var copy = (CallLogEntry)this.MemberwiseClone();
            copy.PropertyChanged = null;
            return copy;
        }

        public override bool Equals(object obj)
        {
            var other = obj as ICallLogEntry;
            // Any ICallLogEntry can be equal: two entries with Id "7" are equal whatever their
            // other fields. When this entry's Id is null, or obj is not an ICallLogEntry, only the
            // same instance is equal.
            if (other == null || this.Id == null)
            {
                return ReferenceEquals(this, obj);
            }

            return this.Id == other.Id;
        }

        public override int GetHashCode()
        {
            // Uses the same Id as Equals, so equal entries hash alike; with a null Id it falls
            // back to the instance hash, matching the reference equality above.
            return this.Id == null ? base.GetHashCode() : this.Id.GetHashCode();
        }

        protected void RaisePropertyChanged(string propertyName)
        {
            var handler = this.PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        /// <summary>
        /// CallerMemberName supplies the calling property's name, so Number's setter raises
        /// "Number". The default comparer makes a repeated assignment of the same value raise
        /// nothing.
        /// </summary>
        private void Set<T>(ref T field, T value, [CallerMemberName] string propertyName = null)
        {
            if (!EqualityComparer<T>.Default.Equals(field, value))
            {
                field = value;
                this.RaisePropertyChanged(propertyName);
            }
        }
    }
}
