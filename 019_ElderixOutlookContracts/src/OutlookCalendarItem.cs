/*
 * Describes one appointment as returned by the today-calendar calls of IOutlookService: start and
 * end times, an all-day flag, a busy status, and subject, location and content text.
 */
using System;
using System.Runtime.Serialization;

namespace Elderix.OutlookContracts
{
    /// <summary>
    /// Each member is sent by name, so Free travels as "Free" and not as a number.
    /// </summary>
    [DataContract]
    public enum OutlookCalendarBusyStatus
    {
        [EnumMember]
        Free,
        [EnumMember]
        Tentative,
        [EnumMember]
        Busy,
        [EnumMember]
        OutOfOffice
    }

    [DataContract]
    public class OutlookCalendarItem : OutlookItem
    {
        /// <summary>
        /// Start and End are independent values; nothing here checks that End comes after Start.
        /// </summary>
        [DataMember]
        public DateTime Start
        {
            get;
            set;
        }

        [DataMember]
        public DateTime End
        {
            get;
            set;
        }

        [DataMember]
        public bool IsAllday
        {
            get;
            set;
        }

        [DataMember]
        public OutlookCalendarBusyStatus BusyStatus
        {
            get;
            set;
        }

        [DataMember]
        public string Subject
        {
            get;
            set;
        }

        [DataMember]
        public string Location
        {
            get;
            set;
        }

        [DataMember]
        public string Content
        {
            get;
            set;
        }
    }
}
