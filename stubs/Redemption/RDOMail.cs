// Stands in for Redemption's message objects: RDOMail and the item kinds the Outlook service reads (contact,
// appointment, journal, note, task), with their sender and recipients. Items live in their folder's RDOItems.
using System;
using System.Collections.Generic;

namespace Redemption
{
    public class RDOMail
    {
        private readonly Dictionary<string, object> fields = new Dictionary<string, object>();

        internal RDOFolder Folder { get; set; }

        public string EntryID { get; private set; }

        /// <summary>PR_INSTANCE_KEY, which ItemRemove reports.</summary>
        internal string InstanceKey { get; } = MAPIUtils.ToHex(Guid.NewGuid().ToByteArray());

        public object Parent
        {
            get { return Folder; }
        }

        public string Subject { get; set; }

        public string Body { get; set; }

        public DateTime SentOn { get; set; }

        public DateTime LastModificationTime { get; private set; }

        public RDOAddressEntry Sender { get; set; }

        /// <summary>Named MAPI properties by their DASL name; an unset property reads as null.</summary>
        public dynamic this[string PropName]
        {
            get
            {
                object value;
                return fields.TryGetValue(PropName, out value) ? value : null;
            }
            set { fields[PropName] = value; }
        }

        public void Save()
        {
            if (EntryID == null)
            {
                EntryID = MapiProfile.NewEntryId(Folder.Store.ProviderUid);
            }

            LastModificationTime = DateTime.Now;
            Folder.Items.Saved(this);
        }

        public void Delete()
        {
            Folder.Items.Removed(this);
        }

        /// <summary>Opens the item in an Outlook inspector; there is no Outlook window here.</summary>
        public void Display()
        {
        }
    }

    public class RDOAddressEntry
    {
        public string Name { get; set; }

        public string Address { get; set; }
    }

    public class RDOContactItem : RDOMail
    {
        private string fullName;

        public string FirstName { get; set; }
        public string MiddleName { get; set; }
        public string LastName { get; set; }
        public string CompanyName { get; set; }
        public string IMAddress { get; set; }
        public string Email1Address { get; set; }
        public string Email2Address { get; set; }
        public string Email3Address { get; set; }
        public string AssistantTelephoneNumber { get; set; }
        public string BusinessTelephoneNumber { get; set; }
        public string Business2TelephoneNumber { get; set; }
        public string BusinessFaxNumber { get; set; }
        public string CallbackTelephoneNumber { get; set; }
        public string CarTelephoneNumber { get; set; }
        public string CompanyMainTelephoneNumber { get; set; }
        public string HomeTelephoneNumber { get; set; }
        public string Home2TelephoneNumber { get; set; }
        public string HomeFaxNumber { get; set; }
        public string ISDNNumber { get; set; }
        public string MobileTelephoneNumber { get; set; }
        public string OtherTelephoneNumber { get; set; }
        public string OtherFaxNumber { get; set; }
        public string PagerNumber { get; set; }
        public string PrimaryTelephoneNumber { get; set; }
        public string RadioTelephoneNumber { get; set; }
        public string TelexNumber { get; set; }
        public string TTYTDDTelephoneNumber { get; set; }

        /// <summary>As Outlook does, built from the name parts unless set.</summary>
        public string FullName
        {
            get { return fullName ?? string.Join(" ", new[] { FirstName, MiddleName, LastName }).Replace("  ", " ").Trim(); }
            set { fullName = value; }
        }
    }

    public class RDOAppointmentItem : RDOMail
    {
        public DateTime Start { get; set; }
        public DateTime End { get; set; }
        public bool AllDayEvent { get; set; }
        public string Location { get; set; }
        public rdoBusyStatus BusyStatus { get; set; }
    }

    public class RDOJournalItem : RDOMail
    {
        public string Type { get; set; }
        public DateTime Start { get; set; }
        public DateTime End { get; set; }
        public string ContactNames { get; set; }
    }

    public class RDONoteItem : RDOMail
    {
    }

    public class RDOTaskItem : RDOMail
    {
        public DateTime StartDate { get; set; }
        public DateTime DueDate { get; set; }
        public RDORecipients Recipients { get; } = new RDORecipients();
    }

    public class RDORecipients
    {
        private readonly List<RDORecipient> list = new List<RDORecipient>();

        public int Count
        {
            get { return list.Count; }
        }

        /// <summary>1-based.</summary>
        public RDORecipient this[int Index]
        {
            get { return list[Index - 1]; }
        }

        public RDORecipient Add(string Name)
        {
            // The address is simply the name given; in Redemption a recipient gets its address
            // when it is resolved against the address book.
            var recipient = new RDORecipient { Name = Name, Address = Name };
            list.Add(recipient);
            return recipient;
        }
    }

    public class RDORecipient
    {
        public string Name { get; set; }

        public string Address { get; set; }
    }
}
