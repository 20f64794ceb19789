/*
 * Defines the contact record sent between service and client: names plus lists of phones, e-mails
 * and messenger entries. Each phone or e-mail carries an OutlookAddressbookField that names the
 * slot it fills. The type derives from OutlookItem and is in its KnownType list, so it can travel
 * where an OutlookItem is declared, and UpdateContact sends it directly.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Elderix.OutlookContracts
{
    /// <summary>
    /// EnumMember sets no Value here, so each member goes over the wire by name. Renaming a member
    /// changes the wire form; reordering members does not.
    /// </summary>
    [DataContract]
    public enum OutlookAddressbookField
    {
        [EnumMember]
        BusinessPhone,
        [EnumMember]
        AltBusinessPhone,
        [EnumMember]
        AssistantPhone,
        [EnumMember]
        BusinessFax,
        [EnumMember]
        CallbackPhone,
        [EnumMember]
        CarPhone,
        [EnumMember]
        CompanyPhone,
        [EnumMember]
        HomePhone,
        [EnumMember]
        AltHomePhone,
        [EnumMember]
        HomeFax,
        [EnumMember]
        ISDN,
        [EnumMember]
        MobilePhone,
        [EnumMember]
        OtherPhone,
        [EnumMember]
        OtherFax,
        [EnumMember]
        Pager,
        [EnumMember]
        PrimaryPhone,
        [EnumMember]
        RadioPhone,
        [EnumMember]
        Telex,
        [EnumMember]
        TTY,
        [EnumMember]
        Email1,
        [EnumMember]
        Email2,
        [EnumMember]
        Email3
    }

    /// <summary>
    /// Pairs a slot with its text. Phones and Emails both use this type, so Field alone says
    /// whether an entry is a phone kind or an e-mail kind.
    /// </summary>
    [DataContract]
    public class ContactDetail
    {
        [DataMember]
        public OutlookAddressbookField Field { get; set; }

        [DataMember]
        public string Data { get; set; }
    }

    /// <summary>
    /// A free-form label and value pair, used here for messenger entries and elsewhere for mail
    /// senders and schedule recipients.
    /// </summary>
    [DataContract]
    public class LabeledData
    {
        [DataMember]
        public string Label
        {
            get;
            set;
        }

        [DataMember]
        public string Data
        {
            get;
            set;
        }
    }

    [DataContract]
    public class OutlookAddressBookItem : OutlookItem
    {
        [DataMember]
        public string FirstName
        {
            get;
            set;
        }

        [DataMember]
        public string LastName
        {
            get;
            set;
        }

        [DataMember]
        public string MiddleName
        {
            get;
            set;
        }

        [DataMember]
        public string DisplayName
        {
            get;
            set;
        }

        [DataMember]
        public string CompanyName
        {
            get;
            set;
        }

        /// <summary>
        /// The lists are not initialized here, so they stay null until set and are sent as null.
        /// </summary>
        [DataMember]
        public IList<ContactDetail> Phones
        {
            get;
            set;
        }

        [DataMember]
        public IList<ContactDetail> Emails
        {
            get;
            set;
        }

        [DataMember]
        public IList<LabeledData> Messengers
        {
            get;
            set;
        }

        /// <summary>
        /// These are plain integers; the contract ties them to no list and checks no range.
        /// </summary>
        [DataMember]
        public int DefaultPhone
        {
            get;
            set;
        }

        [DataMember]
        public int DefaultEmail
        {
            get;
            set;
        }

        [DataMember]
        public int DefaultMessenger
        {
            get;
            set;
        }
    }
}
