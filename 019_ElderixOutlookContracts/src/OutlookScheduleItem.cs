/*
 * Record that adds start and due dates, a subject, content and recipients to the OutlookItem
 * fields.
 */
using System;
using System.Runtime.Serialization;

namespace Elderix.OutlookContracts
{
    [DataContract]
    public class OutlookScheduleItem : OutlookItem
    {
        [DataMember]
        public DateTime StartDate
        {
            get;
            set;
        }

        [DataMember]
        public DateTime DueDate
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

        [DataMember]
        public string Subject
        {
            get;
            set;
        }

        /// <summary>
        /// This is an array, unlike the IList members of the contact record, and it stays null
        /// until set.
        /// </summary>
        [DataMember]
        public LabeledData[] Recipients
        {
            get;
            set;
        }
    }
}
