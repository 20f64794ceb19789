/*
 * Journal entry record that adds a time span, a type string and contact names to the OutlookItem
 * fields. The contact names are held as one string, not a list.
 */
using System;
using System.Runtime.Serialization;

namespace Elderix.OutlookContracts
{
    [DataContract]
    public class OutlookJournalItem : OutlookItem
    {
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
        public string Type
        {
            get;
            set;
        }

        [DataMember]
        public string ContactNames
        {
            get;
            set;
        }
    }
}
