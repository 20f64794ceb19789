/*
 * Maps Redemption folder, item, store-kind and busy-status objects onto the contract types from
 * Elderix.OutlookContracts. ConvertToContractItem picks one builder per item kind by testing the
 * item's runtime type, then sets the parent folder's EntryID and releases the COM item. The
 * contact builder gathers phones and emails through helpers that skip null or empty values. The
 * enum converters send any unlisted value to a fallback: Mailbox, Free or Unknown. The class keeps
 * no state, and each method reads only the RDO object it is given and returns a new contract
 * object.
 */
using Redemption;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;

namespace Elderix.OutlookServices
{
    using Elderix.OutlookContracts;

    public static class Tools
    {
        /// <summary>
        /// Copies the folder's name, EntryID, subfolder count, item count and parent EntryID into a
        /// new contract folder. When isAddressBook is true the type is AddressBook whatever
        /// DefaultItemType says. A null Items collection gives an ItemCount of 0 instead of
        /// throwing.
        /// </summary>
        public static OutlookFolder CreateFolder(this RDOFolder rdoFolder, bool isAddressBook = false)
        {
            var result = new OutlookFolder
            {
                Name = rdoFolder.Name,
                ID = rdoFolder.EntryID,
                FolderType = isAddressBook ? OutlookFolderType.AddressBook : ConvertRDOFolderType(rdoFolder.DefaultItemType),
                FolderCount = rdoFolder.Folders.Count,
                ItemCount = rdoFolder.Items != null ? rdoFolder.Items.Count : 0,
                ParentId = rdoFolder.Parent.EntryID
            };

            // This check covers both routes to AddressBook: the isAddressBook flag and a contact
            // default item type. Either one becomes Mailbox when the folder property read at this
            // tag is true.
            if (result.FolderType == OutlookFolderType.AddressBook)
            {
                if (rdoFolder[0x10F4000B] == true)
                {
                    result.FolderType = OutlookFolderType.Mailbox;
                }
            }

            return result;
        }

        /// <summary>
        /// The five type tests run in order, and an item that matches none of them is built as a
        /// mail item. For example, an RDOTaskItem reaches CreateScheduleItem, and an item of any
        /// other kind gets CreateMailItem.
        /// </summary>
        public static OutlookItem ConvertToContractItem(RDOMail item)
        {
            OutlookItem result;

            if (item is RDOContactItem)
            {
                result = CreateAddressBookItem((RDOContactItem)item);
            }
            else if (item is RDOAppointmentItem)
            {
                result = CreateCalendarItem((RDOAppointmentItem)item);
            }
            else if (item is RDOJournalItem)
            {
                result = CreateJournalItem((RDOJournalItem)item);
            }
            else if (item is RDONoteItem)
            {
                result = CreateNotepadItem((RDONoteItem)item);
            }
            else if (item is RDOTaskItem)
            {
                result = CreateScheduleItem((RDOTaskItem)item);
            }
            else
            {
                result = CreateMailItem(item);
            }

            // ParentId is set here, after the builder, so every kind gets it from one place. The
            // cast means the item's Parent must be an RDOFolder.
            result.ParentId = ((RDOFolder)item.Parent).EntryID;
            // The item is released only after every read above. Callers must not use the passed
            // item after this call, because a released runtime-callable wrapper throws on further
            // access.
            if (Marshal.IsComObject(item)) Marshal.ReleaseComObject(item);

            return result;
        }

        /// <summary>
        /// A null appointment gives an empty calendar item and not null. Otherwise the times,
        /// subject, location and body are copied, and the busy status is translated through
        /// ConvertBusyStatus.
        /// </summary>
        internal static OutlookCalendarItem CreateCalendarItem(RDOAppointmentItem appointmentItem)
        {
            var calendarItem = new OutlookCalendarItem();

            if (appointmentItem == null)
            {
                return calendarItem;
            }

            calendarItem.LastModification = appointmentItem.LastModificationTime;
            calendarItem.Start = appointmentItem.Start;
            calendarItem.End = appointmentItem.End;
            calendarItem.ID = appointmentItem.EntryID;
            calendarItem.BusyStatus = ConvertBusyStatus(appointmentItem.BusyStatus);
            calendarItem.IsAllday = appointmentItem.AllDayEvent;
            calendarItem.Subject = appointmentItem.Subject;
            calendarItem.Location = appointmentItem.Location;
            calendarItem.Content = appointmentItem.Body;

            return calendarItem;
        }

        /// <summary>
        /// The int is cast to rdoItemType, and any value with no case here becomes Mailbox. For
        /// example, olContactItem gives AddressBook, which CreateFolder may later change to
        /// Mailbox.
        /// </summary>
        internal static OutlookFolderType ConvertRDOFolderType(int defaultItemType)
        {
            switch ((rdoItemType)defaultItemType)
            {
                case rdoItemType.olAppointmentItem: return OutlookFolderType.Calendar;
                case rdoItemType.olContactItem: return OutlookFolderType.AddressBook;
                case rdoItemType.olJournalItem: return OutlookFolderType.Journal;
                case rdoItemType.olMailItem: return OutlookFolderType.Mailbox;
                case rdoItemType.olNoteItem: return OutlookFolderType.Notepad;
                case rdoItemType.olTaskItem: return OutlookFolderType.Schedule;
                default: return OutlookFolderType.Mailbox;
            }
        }

        private static OutlookItem CreateScheduleItem(RDOTaskItem taskItem)
        {
            OutlookScheduleItem result = new OutlookScheduleItem();

            result.ID = taskItem.EntryID;
            result.Content = taskItem.Body;
            result.Subject = taskItem.Subject;
            result.StartDate = taskItem.StartDate;
            result.DueDate = taskItem.DueDate;
            // The array length is fixed by this first read of Count. The loop below reads Count
            // again on each pass.
            result.Recipients = new LabeledData[taskItem.Recipients.Count];

            for (int i = 0; i < taskItem.Recipients.Count; i++)
            {
                // Recipients are 1-based, so array slot i holds recipient i + 1.
                var recipient = taskItem.Recipients[i + 1];
                var recipientData = new LabeledData()
                {
                    Label = recipient.Name,
                    Data = recipient.Address
                };
                result.Recipients[i] = recipientData;
            }

            return result;
        }

        private static OutlookItem CreateNotepadItem(RDONoteItem noteItem)
        {
            // The note's subject is stored as the contract item's Name.
            var result = new OutlookNotepadItem()
            {
                ID = noteItem.EntryID,
                Name = noteItem.Subject,
                Content = noteItem.Body,
                
            };
            return result;
        }

        private static OutlookItem CreateMailItem(RDOMail mailItem)
        {
            // A missing sender becomes a pair of empty strings, so Sender on the result is never
            // null.
            var result = new OutlookMailItem()
            {
                LastModification = mailItem.LastModificationTime,
                Body = mailItem.Body,
                Subject = mailItem.Subject,
                ID = mailItem.EntryID,
                Sender = mailItem.Sender != null ? new LabeledData() { Label = mailItem.Sender.Name, Data = mailItem.Sender.Address } : new LabeledData() { Label = string.Empty, Data = string.Empty },
                SentOn = mailItem.SentOn

            };

            return result;
        }

        private static OutlookItem CreateJournalItem(RDOJournalItem journalItem)
        {
            var result = new OutlookJournalItem();

            // A null journal item gives a default OutlookJournalItem with no fields set.
            if (journalItem != null)
            {
                result.LastModification = journalItem.LastModificationTime;
                result.Type = journalItem.Type;
                result.Start = journalItem.Start;
                result.End = journalItem.End;
                result.ContactNames = journalItem.ContactNames;
                result.ID = journalItem.EntryID;
                result.Name = journalItem.Subject;   
            }            

            return result;
        }

        private static OutlookAddressBookItem CreateAddressBookItem(RDOContactItem contact)
        {
            var result = new OutlookAddressBookItem();

            // A null contact gives an empty address-book item and not null.
            if (contact == null)
            {
                return result;
            }

            // A COMException stops the copy at the property that failed. Fields assigned before it
            // keep their values, later ones keep their defaults, and the partly filled result is
            // still returned. For example, if GetPhones throws, Phones, Emails and Messengers all
            // stay unset.
            try
            {
                result.LastModification = contact.LastModificationTime;
                result.Name = contact.FullName;
                result.DisplayName = contact.FullName;
                result.FirstName = contact.FirstName;
                result.MiddleName = contact.MiddleName;
                result.LastName = contact.LastName;
                result.ID = contact.EntryID;
                result.CompanyName = contact.CompanyName;
                result.Phones = GetPhones(contact);
                result.Emails = GetEmails(contact);
                
                // Messengers is a list in every case where this line runs. It is empty when
                // IMAddress is null or whitespace, and otherwise holds one entry with the address
                // as Data and the full name as Label.
                result.Messengers = string.IsNullOrWhiteSpace(contact.IMAddress)
                    ? new List<LabeledData>()
                    : new List<LabeledData>()
                    {
                        new LabeledData()
                        {
                           Data = contact.IMAddress,
                           Label = contact.FullName
                        }
                    };
            }
            catch (COMException)
            {
            }
            return result;
        }

        /// <summary>
        /// Reads three named properties first, each falling back to the matching EmailNAddress when
        /// it yields null. Any exception inside the try makes the catch re-read all three plain
        /// properties, even those already read. The output keeps the order Email1, Email2, Email3
        /// and drops blanks. For example, only Email2 set gives a one-element list labelled Email2.
        /// </summary>
        private static List<ContactDetail> GetEmails(RDOContactItem entry)
        {
            var result = new List<ContactDetail>();
            var address1 = string.Empty;
            var address2 = string.Empty;
            var address3 = string.Empty;

            try
            {
                // The ?? operator covers only null. An empty string from the named property is
                // kept, is not replaced by Email1Address, and is later dropped by AddEMail.
                address1 = entry["http://schemas.microsoft.com/mapi/id/{00062004-0000-0000-C000-000000000046}/8084001f"] ?? entry.Email1Address;
                address2 = entry["http://schemas.microsoft.com/mapi/id/{00062004-0000-0000-C000-000000000046}/8094001f"] ?? entry.Email2Address;
                address3 = entry["http://schemas.microsoft.com/mapi/id/{00062004-0000-0000-C000-000000000046}/80a4001f"] ?? entry.Email3Address;
            }
            catch
            {
                address1 = entry.Email1Address;
                address2 = entry.Email2Address;
                address3 = entry.Email3Address;
            }

            AddEMail(result, OutlookAddressbookField.Email1, address1);
            AddEMail(result, OutlookAddressbookField.Email2, address2);
            AddEMail(result, OutlookAddressbookField.Email3, address3);

            return result;
        }

        /// <summary>
        /// Add Email
        /// </summary>
        /// <param name="emails"><see cref="List{ContactDetail}"/> of email's.</param>
        /// <param name="label">Field for email.</param>        
        /// <param name="email">Email.</param>
        private static void AddEMail(List<ContactDetail> emails, OutlookAddressbookField label, string email)
        {
            // Null and empty strings are skipped, so no entry has empty Data.
            if (!string.IsNullOrEmpty(email))
            {
                emails.Add(
                    new ContactDetail()
                    {
                        Data = email,
                        Field = label
                    });
            }
        }
        
        /// <summary>
        /// Nineteen phone fields are read in a fixed order, and the returned list follows that
        /// order with empty numbers left out. A COMException from any read is not caught here and
        /// goes up to the catch in CreateAddressBookItem.
        /// </summary>
        private static List<ContactDetail> GetPhones(RDOContactItem entry)
        {
            var result = new List<ContactDetail>();

            AddPhone(result, OutlookAddressbookField.BusinessPhone, entry.BusinessTelephoneNumber);
            AddPhone(result, OutlookAddressbookField.AssistantPhone, entry.AssistantTelephoneNumber);
            AddPhone(result, OutlookAddressbookField.AltBusinessPhone, entry.Business2TelephoneNumber);
            AddPhone(result, OutlookAddressbookField.BusinessFax, entry.BusinessFaxNumber);
            AddPhone(result, OutlookAddressbookField.CallbackPhone, entry.CallbackTelephoneNumber);
            AddPhone(result, OutlookAddressbookField.CarPhone, entry.CarTelephoneNumber);
            AddPhone(result, OutlookAddressbookField.CompanyPhone, entry.CompanyMainTelephoneNumber);
            AddPhone(result, OutlookAddressbookField.HomePhone, entry.HomeTelephoneNumber);
            AddPhone(result, OutlookAddressbookField.AltHomePhone, entry.Home2TelephoneNumber);
            AddPhone(result, OutlookAddressbookField.HomeFax, entry.HomeFaxNumber);
            AddPhone(result, OutlookAddressbookField.ISDN, entry.ISDNNumber);
            AddPhone(result, OutlookAddressbookField.MobilePhone, entry.MobileTelephoneNumber);
            AddPhone(result, OutlookAddressbookField.OtherPhone, entry.OtherTelephoneNumber);
            AddPhone(result, OutlookAddressbookField.OtherFax, entry.OtherFaxNumber);
            AddPhone(result, OutlookAddressbookField.Pager, entry.PagerNumber);
            AddPhone(result, OutlookAddressbookField.PrimaryPhone, entry.PrimaryTelephoneNumber);
            AddPhone(result, OutlookAddressbookField.RadioPhone, entry.RadioTelephoneNumber);
            AddPhone(result, OutlookAddressbookField.Telex, entry.TelexNumber);
            AddPhone(result, OutlookAddressbookField.TTY, entry.TTYTDDTelephoneNumber);

            return result;
        }

        /// <summary>
        /// Add Phone
        /// </summary>
        /// <param name="phones"><see cref="ICollection{ContactDetail}"/> of Phone's.</param>
        /// <param name="label">Field for Phone.</param>
        /// <param name="phone">Phone number.</param>
        private static void AddPhone(ICollection<ContactDetail> phones, OutlookAddressbookField label, string phone)
        {
            // Only null and empty are skipped here. A whitespace-only number is still added,
            // unlike the IsNullOrWhiteSpace test used for the IM address.
            if (!string.IsNullOrEmpty(phone))
            {
                phones.Add(
                    new ContactDetail()
                    {
                        Data = phone,
                        Field = label
                    });
            }
        }

        /// <summary>
        /// Redemption's store kind as the contract's; a kind not listed is Unknown.
        /// </summary>
        internal static StoreKind ConvertStoreKind(TxStoreKind storeKind)
        {
            // For example, skPstUnicode becomes PstUnicode, while a kind with no case, such as any
            // value added to TxStoreKind later, falls through to Unknown.
            switch (storeKind)
            {
                case TxStoreKind.skPstAnsi: return StoreKind.PstAnsi;
                case TxStoreKind.skPstUnicode: return StoreKind.PstUnicode;
                case TxStoreKind.skPrimaryExchangeMailbox: return StoreKind.PrimaryExchange;
                case TxStoreKind.skDelegateExchangeMailbox: return StoreKind.DelegateExchange;
                case TxStoreKind.skPublicFolders: return StoreKind.Public;
                case TxStoreKind.skBCM: return StoreKind.BCM;
                case TxStoreKind.skIMAP4: return StoreKind.IMAP4;
                case TxStoreKind.skHotmail: return StoreKind.Hotmail;
                case TxStoreKind.skEAS: return StoreKind.EAS;
                default: return StoreKind.Unknown;
            }
        }

        /// <summary>
        /// Any status outside the four listed cases is reported as Free, the same as olFree.
        /// </summary>
        private static OutlookCalendarBusyStatus ConvertBusyStatus(rdoBusyStatus busyStatus)
        {
            switch (busyStatus)
            {
                case rdoBusyStatus.olTentative: return OutlookCalendarBusyStatus.Tentative;
                case rdoBusyStatus.olOutOfOffice: return OutlookCalendarBusyStatus.OutOfOffice;
                case rdoBusyStatus.olFree: return OutlookCalendarBusyStatus.Free;
                case rdoBusyStatus.olBusy: return OutlookCalendarBusyStatus.Busy;
                default: return OutlookCalendarBusyStatus.Free;
            }
        }
    }
}
