namespace SyriFen.PIM.OutlookEx
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using BaseClasses;
    using Elderix.Communicator.Models;
    using Elderix.OutlookContracts;
    using IItem = SyriFen.PIM.IItem;

    /// <summary>
    /// An item container for a contact.
    /// </summary>
    internal class AddressBookItem : BaseAddressBookItem, IUpdatable
    {
        /// <summary>
        /// Mappings of the Contact Details fields to field "printable" names.
        /// </summary>
        private static readonly Dictionary<OutlookAddressbookField, string> labelTable = new Dictionary<OutlookAddressbookField, string>
                                                                                             {    
                                                                                                 { OutlookAddressbookField.BusinessPhone, LabelStrings.BusinessPhone },
                                                                                                 { OutlookAddressbookField.AltBusinessPhone, LabelStrings.AltBusinessPhone },
                                                                                                 { OutlookAddressbookField.AssistantPhone, LabelStrings.AssistantPhone },    
                                                                                                 { OutlookAddressbookField.BusinessFax, LabelStrings.BusinessFax },
                                                                                                 { OutlookAddressbookField.CallbackPhone, LabelStrings.CallbackPhone },
                                                                                                 { OutlookAddressbookField.CarPhone, LabelStrings.CarPhone },
                                                                                                 { OutlookAddressbookField.CompanyPhone, LabelStrings.CompanyPhone },
                                                                                                 { OutlookAddressbookField.HomePhone, LabelStrings.HomePhone },
                                                                                                 { OutlookAddressbookField.AltHomePhone, LabelStrings.AltHomePhone },
                                                                                                 { OutlookAddressbookField.HomeFax, LabelStrings.HomeFax },
                                                                                                 { OutlookAddressbookField.ISDN, LabelStrings.ISDN },
                                                                                                 { OutlookAddressbookField.MobilePhone, LabelStrings.MobilePhone },
                                                                                                 { OutlookAddressbookField.OtherPhone, LabelStrings.OtherPhone },
                                                                                                 { OutlookAddressbookField.OtherFax, LabelStrings.OtherFax },
                                                                                                 { OutlookAddressbookField.Pager, LabelStrings.Pager },
                                                                                                 { OutlookAddressbookField.PrimaryPhone, LabelStrings.PrimaryPhone },    
                                                                                                 { OutlookAddressbookField.RadioPhone, LabelStrings.RadioPhone },
                                                                                                 { OutlookAddressbookField.Telex, LabelStrings.Telex }, 
                                                                                                 { OutlookAddressbookField.TTY, LabelStrings.TTY },
                                                                                             };

        /// <summary>
        /// The folder to which this contact belongs.
        /// </summary>
        private readonly IFolder folder;

        /// <summary>
        /// Flag indicating whether the contact has been deleted.
        /// </summary>
        private bool deleted;

        /// <summary>
        /// Initializes a new instance of the <see cref="AddressBookItem"/> class.
        /// </summary>
        /// <param name="f">
        /// The folder to which this contact belongs.
        /// </param>
        /// <param name="item">
        /// The object detailing the properties of the contact.
        /// </param>
        public AddressBookItem(IFolder f, OutlookItem item)
        {
            // The folder is stored before extraction so it is set even when the item is not a
            // contact and extraction returns early.
            this.folder = f;
            // If the item is not an OutlookAddressBookItem, nothing is extracted and ID and the
            // contact fields keep their defaults.
            this.ExtractItemProperties(item);
            this.PIMType = Elderix.Communicator.Models.PIMType.Outlook;
        }

        /// <summary>
        /// Backing event field for the <code>Changed</code> event.
        /// </summary>
        private event ItemChangedEventHandler changedEvent;

        /// <summary>
        /// Add and remove event.  When adding the first, this class is registered in the shared item pool so events can be received.  When removing the last, it is removed from the item pool.
        /// </summary>
        public override event ItemChangedEventHandler Changed
        {
            add
            {
                // The handler is added before the pool check, so every subscriber is kept even
                // when the item is already pooled under this ID.
                this.changedEvent += value;
                // The pool is keyed by ID, so ID must already be set when a handler is added; a
                // second instance with the same ID does not replace the one already pooled.
                if (!PIMSource.Instance.ItemPool.ContainsKey(this.ID))
                {
                    PIMSource.Instance.ItemPool[this.ID] = this;
                }
            }

            remove
            {
                // The item is taken out of the pool only once no handlers remain attached.
                this.changedEvent -= value;
                if (this.changedEvent == null && PIMSource.Instance.ItemPool.ContainsKey(this.ID))
                {
                    PIMSource.Instance.ItemPool.Remove(this.ID);
                }
            }
        }

        /// <summary>
        /// Gets the timestamp indicating when the contact was changed.
        /// </summary>
        public override DateTime LastModificationTime { get; set; }

        /// <summary>
        /// Gets the folder to which this contact belongs.
        /// </summary>
        public override IFolder Folder
        {
            get { return this.folder; }
        }

        /// <summary>
        /// Gets a value indicating whether the contact exists.
        /// </summary>
        public override bool Exists
        {
            get { return true; }
        }

        /// <summary>
        /// Gets a value indicating whether the contact has been deleted.
        /// </summary>
        public override bool Deleted
        {
            get { return this.deleted; }
        }

        /// <summary>
        /// Gets a value indicating whether this instance of a contact is displayable.
        /// </summary>
        public override bool CanDisplay
        {
            get { return true; }
        }

        /// <summary>
        /// Display the UI for this item.
        /// </summary>
        /// <returns>True if operation succeeded.</returns>
        public override bool Display()
        {
            // Display works from the ID alone, not from the cached fields.
            return Tools.Display(this.ID);
        }

        /// <summary>
        /// Cause the <code>Changed</code> event to occur.
        /// </summary>
        public void FireChanged()
        {
            // The event arguments are created even when no handler is attached.
            var e = new ItemChangedEventArgs(this);
            // The backing field is read twice, so a handler removed on another thread between the
            // check and the call can leave it null.
            if (this.changedEvent != null)
            {
                this.changedEvent(this, e);
            }
        }

        /// <summary>
        /// Update this container.  Does not update the corresponding Outlook data.
        /// </summary>
        /// <param name="item">
        /// The object detailing the properties of the item.
        /// </param>
        public void Update(OutlookItem item)
        {
            // Update replaces all extracted fields; an item of another type leaves this contact
            // unchanged.
            this.ExtractItemProperties(item);
        }

        /// <summary>
        /// Simplify the properties handling by converting collections of tuples containing
        /// field enums to streamlined and simple data structures.
        /// </summary>
        /// <param name="emails">
        /// Collection of Tuples
        /// </param>
        /// <returns>Handleable list of data</returns>
        private static IEnumerable<IEmail> ConvertToEmails(IList<ContactDetail> emails)
        {
            if (emails == null)
            {
                // A null list gives an empty sequence, so callers can AddRange without a null
                // check.
                return new IEmail[0];
            }

            var ems = new List<IEmail>(emails.Count);

            foreach (var tuple in emails)
            {
                // Fields other than the three e-mail fields keep an empty label but are still
                // added.
                var label = string.Empty;
                switch (tuple.Field)
                {
                    case OutlookAddressbookField.Email1:
                        label = LabelStrings.EMail;
                        break;
                    // Email2Address and Email3Address share one label, so they cannot be told
                    // apart by label.
                    case OutlookAddressbookField.Email3:
                    case OutlookAddressbookField.Email2:
                        label = LabelStrings.AltEMail;
                        break;
                }

                // Order is kept as received, which SetDefaults relies on when it indexes by
                // DefaultEmail.
                ems.Add(new Email(label, tuple.Data));
            }

            return ems.ToArray();
        }

        /// <summary>
        /// Simplify the properties handling by converting collections of tuples containing
        /// field enums to streamlined and simple data structures.
        /// </summary>
        /// <param name="phones">
        /// Collection of Tuples
        /// </param>
        /// <returns>Handlable list of data</returns>
        private static IEnumerable<IPhone> ConvertToIPhones(ICollection<ContactDetail> phones)
        {
            if (phones == null)
            {
                // A null list gives an empty sequence instead of null.
                return new IPhone[0];
            }

            var phs = new List<IPhone>(phones.Count);

            // The dictionary indexer throws KeyNotFoundException for any phone field missing from
            // labelTable, which aborts the whole extraction.
            phs.AddRange((from tuple in phones
                          let label = labelTable[tuple.Field]
                          select new Phone(label, tuple.Data)).Cast<IPhone>());

            return phs.ToArray();
        }

        /// <summary>
        /// Copy the properties of the specified item to this object.
        /// </summary>
        /// <param name="item">
        /// The item with that has the new data.
        /// </param>
        private void ExtractItemProperties(OutlookItem item)
        {
            var contactData = item as OutlookAddressBookItem;
            if (contactData == null)
            {
                return;
            }

            // The ID takes the form BuildID("outlook", proxy ID), the same scheme used for
            // calendar items.
            this.ID = PIMID.BuildID("outlook", contactData.ID);
            this.LastModificationTime = item.LastModification;
            // Null names become empty strings so that consumers never see null.
            this.FirstName = contactData.FirstName ?? string.Empty;
            this.MiddleName = contactData.MiddleName ?? string.Empty;
            this.LastName = contactData.LastName ?? string.Empty;
            this.Name = contactData.Name ?? string.Empty;
            this.CompanyName = contactData.CompanyName ?? string.Empty;
            // The phone, e-mail and messenger lists are cleared and refilled in order, because
            // SetDefaults indexes into them afterwards.
            this.Phones.Clear();
            this.Phones.AddRange(ConvertToIPhones(contactData.Phones));
            this.Emails.Clear();
            this.Emails.AddRange(ConvertToEmails(contactData.Emails));
            this.Messengers.Clear();
            // Only the first messenger entry is kept, and it is always given the Skype presence
            // provider.
            this.Messengers.AddRange(contactData.Messengers == null || contactData.Messengers.Count == 0 ?
                new IContactPresence[0] :
                new[] { new ContactPresence(contactData.Messengers[0].Label, contactData.Messengers[0].Data, PresenceProvider.Skype) });
            this.deleted = contactData.Deleted;
            // This must run last, after Phones and Emails are rebuilt, because it indexes into
            // them.
            this.SetDefaults(contactData);
        }

        /// <summary>
        /// Set the default phone number and email address.
        /// </summary>
        /// <param name="item">
        /// The outlook item.
        /// </param>
        private void SetDefaults(OutlookAddressBookItem item)
        {
            // An out-of-range index falls back to the first entry, or null when the list is empty.
            // For example, DefaultPhone 3 with 2 phones gives Phones[0].
            if (item.DefaultPhone < this.Phones.Count)
            {
                // A negative index passes the range check and makes the list indexer throw.
                this.DefaultPhone = this.Phones[item.DefaultPhone];
            }
            else
            {
                this.DefaultPhone = this.Phones.Count != 0 ? this.Phones[0] : null;
            }

            // E-mail uses the same rule: for example, DefaultEmail 1 with 2 e-mails gives
            // Emails[1].
            if (item.DefaultEmail < this.Emails.Count)
            {
                this.DefaultEmail = this.Emails[item.DefaultEmail];
            }
            else
            {
                this.DefaultEmail = this.Emails.Count != 0 ? this.Emails[0] : null;
            }
        }
    }
}
