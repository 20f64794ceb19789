/*
 * Mail message record that adds a body, a subject, a send time and a sender. The sender reuses
 * LabeledData for its label and value pair.
 */
using System;
using System.Runtime.Serialization;

namespace Elderix.OutlookContracts
{
    [DataContract]
    public class OutlookMailItem : OutlookItem
    {
        [DataMember]
        public string Body
        {
            get;
            set;
        }

        [DataMember]
        public LabeledData Sender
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
        public DateTime SentOn
        {
            get;
            set;
        }
    }
}
