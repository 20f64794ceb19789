/*
 * Describes a mail store as returned by GetFirstStore and GetNextStore, with its kind and flags
 * for default status and address books.
 */
using System.Runtime.Serialization;

namespace Elderix.OutlookContracts
{
    [DataContract]
    public enum StoreKind
    {
        [EnumMember]
        Unknown,
        [EnumMember]
        PstAnsi,
        [EnumMember]
        PstUnicode,
        [EnumMember]
        PrimaryExchange,
        [EnumMember]
        DelegateExchange,
        [EnumMember]
        Public,
        [EnumMember]
        BCM,
        [EnumMember]
        IMAP4,
        [EnumMember]
        Hotmail,
        [EnumMember]
        EAS       
    }

    /// <summary>
    /// This type does not derive from OutlookItem, so its identifier is Id rather than ID, and it
    /// has no ParentId or modification time.
    /// </summary>
    [DataContract]
    public class OutlookStore
    {
        [DataMember]
        public string Name
        {
            get;
            set;
        }
        [DataMember]
        public string Id
        {
            get;
            set;
        }
        [DataMember]
        public bool Default
        {
            get;
            set;
        }
        [DataMember]
        public bool HasAddressBooks
        {
            get;
            set;
        }
        /// <summary>
        /// Unknown is the first member of StoreKind, so a StoreKind left unset defaults to Unknown.
        /// </summary>
        [DataMember]
        public StoreKind StoreKind
        {
            get;
            set;
        }
    }
}
