/*
 * Describes a folder as returned by the folder calls of IOutlookService, adding a scope, a type
 * and child counts to the OutlookItem fields.
 */
using System.Runtime.Serialization;

namespace Elderix.OutlookContracts
{
    [DataContract]
    public enum OutlookFolderScope
    {
        [EnumMember]
        Global,
        [EnumMember]
        Personal,
        [EnumMember]
        Shared,
        [EnumMember]
        Unknown
    }

    /// <summary>
    /// Each value travels as its name, and DataContractSerializer rejects a name that the receiving
    /// side's enum does not define.
    /// </summary>
    [DataContract]
    public enum OutlookFolderType
    {
        [EnumMember]
        General,
        [EnumMember]
        Graveyard,
        [EnumMember]
        AddressBook,
        [EnumMember]
        Calendar,
        [EnumMember]
        Journal,
        [EnumMember]
        Mailbox,
        [EnumMember]
        Notepad,
        [EnumMember]
        Schedule
    }

    [DataContract]
    public class OutlookFolder : OutlookItem
    {
        [DataMember]
        public OutlookFolderScope FolderScope
        {
            get;
            set;
        }

        [DataMember]
        public OutlookFolderType FolderType
        {
            get;
            set;
        }

        /// <summary>
        /// ItemCount and FolderCount are separate counts, so a folder can report items, subfolders,
        /// both or neither.
        /// </summary>
        [DataMember]
        public int ItemCount
        {
            get;
            set;
        }

        [DataMember]
        public int FolderCount
        {
            get;
            set;
        }
    }
}
