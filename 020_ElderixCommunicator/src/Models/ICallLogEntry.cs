using Elderix.Communicator.Collections;
using System;
using System.ComponentModel;

namespace Elderix.Communicator.Models
{
    /// <summary>
    /// A call log entry carries its resolved contact, raises property change notifications and can
    /// be cloned. Equals and GetHashCode are redeclared here so implementers override both
    /// together; entries that compare equal must give the same hash, or lookups in sets and
    /// dictionaries will miss them.
    /// </summary>
    public interface ICallLogEntry : IResolvedContactItem, INotifyPropertyChanged, ICloneable
    {
        /// <summary>
        /// Gets or sets the ID.
        /// </summary>
        /// <value>
        /// The call log entry id.
        /// </value>
        string Id { get; set; }

        /// <summary>
        /// Gets the dialable number displayed in the call log entry.
        /// </summary>
        /// <remarks>
        /// As long as there is a non-zero-length string, 
        /// return that. otherwise, use '*' for anonymous,
        /// 'unavailable' for nouser ' 'otherwise.
        /// </remarks>
        string DialableNumber { get; }

        /// <summary>
        /// Gets or sets the date.
        /// </summary>
        /// <value>
        /// The call log entry date.
        /// </value>
        DateTime Date { get; set; }

        /// <summary>
        /// Gets or sets the duration.
        /// </summary>
        /// <value>
        /// The call log entry duration.
        /// </value>
        TimeSpan Duration { get; set; }

        /// <summary>
        /// Gets or sets the extension.
        /// </summary>
        /// <value>
        /// The call log entry extension.
        /// </value>
        string Extension { get; set; }

        /// <summary>
        /// Gets or sets the high priority.
        /// </summary>
        /// <value>
        /// The call log entry high priority.
        /// </value>
        bool IsHighPriority { get; set; }

        /// <summary>
        /// Gets or sets the name.
        /// </summary>
        /// <value>
        /// The call log entry name.
        /// </value>
        string Name { get; set; }

        /// <summary>
        /// Gets or sets the notes.
        /// </summary>
        /// <value>
        /// The call log entry notes.
        /// </value>
        string Notes { get; set; }

        /// <summary>
        /// Gets or sets the recording file.
        /// </summary>
        /// <value>
        /// The call log entry recording.
        /// </value>
        string Recording { get; set; }

        /// <summary>
        /// Gets or sets the recording length.
        /// </summary>
        /// <value>
        /// The call log entry recording length.
        /// </value>
        TimeSpan RecordingLength { get; set; }

        /// <summary>
        /// Gets or sets the subject.
        /// </summary>
        /// <value>
        /// The call log entry subject.
        /// </value>
        string Subject { get; set; }

        /// <summary>
        /// Gets or sets the call type.
        /// </summary>
        /// <value>
        /// The call log entry call type.
        /// </value>
        CallType Type { get; set; }

        /// <summary>
        /// Gets or sets the session id.
        /// </summary>
        /// <value>
        /// The call log entry session id.
        /// </value>
        string SessionId { get; set; }        

        /// <summary>
        /// Determines whether the specified obj is equal to this instance.
        /// </summary>
        /// <param name="obj">The OBJ.</param>
        /// <returns>
        ///   <c>true</c> if the specified object is equal to this instance; otherwise, <c>false</c>.
        /// </returns>
        bool Equals(object obj);

        /// <summary>
        /// Returns the hashcode for this instance.
        /// </summary>
        /// <returns>A 32-bit signed integer hash code.</returns>
        int GetHashCode();
    }
}
