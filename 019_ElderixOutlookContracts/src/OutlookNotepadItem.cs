/*
 * Note record that adds only a content string to the OutlookItem fields.
 */
using System.Runtime.Serialization;

namespace Elderix.OutlookContracts
{
    [DataContract]
    public class OutlookNotepadItem : OutlookItem
    {
        [DataMember]
        public string Content
        {
            get;
            set;
        }
    }
}
