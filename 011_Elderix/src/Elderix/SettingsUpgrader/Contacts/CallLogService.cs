/*
 * Holds the call log service's nested types: an empty contact resolver service and a serializable
 * Call record. Call writes its annotation, connected and ignore flags, date, name, number,
 * recording path and recording length to SerializationInfo. Its serialization constructor reads
 * each key back in a separate try block, so a missing key affects only that one field.
 */
using System;
using System.Text;
using System.Xml.Serialization;
using System.Runtime.Serialization;
using SyriFen.Utilities;
using System.Data;

using Elderix.Communicator.Models;

namespace Elderix.SettingsUpgrader.Contacts
{
    public partial class CallLogService
    {

        #region Nested Types

        public class ContactResolverService
        {
            public ContactResolverService()
            {
            }
        }
    #endregion
        [Serializable]
        private class Call : ISerializable
        {
            /// <summary>
            /// Static, so a single value is shared by every Call instance rather than held per
            /// call.
            /// </summary>
            private static string voicemailNumber = string.Empty;

            internal string Annotation;
            internal string CallId;
            internal bool Connected;
            internal DateTime Date;
            internal string Extension;
            internal bool Ignore;
            internal readonly ICall call;
            internal string Number;
            internal string RecordingPath;
            internal TimeSpan RecordingLength;
            internal string Subject;
            internal bool Priority;
            /// <summary>
            /// Starts as Unknown and is not among the serialized keys, so a deserialized call also
            /// reads Unknown.
            /// </summary>
            internal CallType CallType = CallType.Unknown;

            private string name;

            /// <summary>
            /// Each Call gets its own lock object, created with the CallLog_Call identifier.
            /// </summary>
            private readonly LockHelper syncLock = new LockHelper(LockHelper.ID.CallLog_Call);

            public void GetObjectData(SerializationInfo info, StreamingContext context)
            {
                info.AddValue("Annotation", this.Annotation);
                info.AddValue("Connected", this.Connected);
                info.AddValue("Date", this.Date);
                info.AddValue("Ignore", this.Ignore);
                info.AddValue("name", this.name);
                info.AddValue("Number", this.Number);
                info.AddValue("RecordingPath", this.RecordingPath);
                // Stored as ticks, a long, because the constructor rebuilds it with new
                // TimeSpan(GetInt64). For example, a 90-second recording is written as 900,000,000
                // ticks.
                info.AddValue("RecordingLength", this.RecordingLength.Ticks);
            }


            /// <summary>
            /// Missing keys fall back field by field: Annotation, name and RecordingPath to empty
            /// string, Date to DateTime.MinValue and RecordingLength to zero. Connected, Ignore and
            /// Number keep their type defaults of false, false and null.
            /// </summary>
            protected Call(SerializationInfo info, StreamingContext context) {
                try {
                    this.Annotation = info.GetString("Annotation");
                }
                catch(SerializationException) {
                    this.Annotation = string.Empty;
                }

                try {
                    this.Connected = info.GetBoolean("Connected");
                }
                catch(SerializationException) { }

                try {
                    this.Date = info.GetDateTime("Date");
                }
                catch(SerializationException) {
                    this.Date = DateTime.MinValue;
                }

                try {
                    this.Ignore = info.GetBoolean("Ignore");
                }
                catch(SerializationException) { }

                try {
                    this.name = info.GetString("name");
                }
                catch(SerializationException) {
                    this.name = string.Empty;
                }

                try {
                    this.Number = info.GetString("Number");
                }
                catch(SerializationException) { }

                try
                {
                    this.RecordingPath = info.GetString("RecordingPath");
                }
                catch (SerializationException)
                {
                    this.RecordingPath = string.Empty;
                }

                try {
                    this.RecordingLength = new TimeSpan(info.GetInt64("RecordingLength"));
                }
                catch (SerializationException) {
                    this.RecordingLength = TimeSpan.Zero;
                }
            }

        }
    }
}
