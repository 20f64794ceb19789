/*
 * Base record for what the generic item calls return: a name, an identifier, a parent identifier,
 * a deleted flag and a last-modification time.
 */
using System;
using System.Runtime.Serialization;

namespace Elderix.OutlookContracts
{
    /// <summary>
    /// KnownType lets DataContractSerializer accept these derived types where OutlookItem is
    /// declared, as in GetItemById.
    /// </summary>
    [DataContract]
    [KnownType(typeof(OutlookJournalItem))]
    [KnownType(typeof(OutlookMailItem))]
    [KnownType(typeof(OutlookNotepadItem))]
    [KnownType(typeof(OutlookAddressBookItem))]
    [KnownType(typeof(OutlookCalendarItem))]
    [KnownType(typeof(OutlookScheduleItem))]
    public class OutlookItem
    {
        /// <summary>
        /// No Order is set, so members are written alphabetically, base members before derived
        /// ones.
        /// </summary>
        [DataMember]
        public string Name { get; set; }

        [DataMember]
        public string ID { get; set; }

        [DataMember]
        public bool Deleted { get; set; }

        [DataMember]
        public string ParentId { get; set; }

        [DataMember]
        public DateTime LastModification { get; set; }
    }
}
