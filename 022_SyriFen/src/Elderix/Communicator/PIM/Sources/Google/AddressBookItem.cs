/*
 * Wraps one Google contact as a read-only address-book item for the PIM layer. Plain properties
 * read straight from the wrapped contact on each access. The phone, email and messenger lists are
 * built on first access and then cached, so later changes to the contact are not seen through
 * them. Setters that would change data throw NotSupportedException, and the change and removal
 * events accept handlers without storing them. Display turns the item ID back into its plain
 * Google id and opens the contact's web page.
 */
using System;
using System.Linq;
using Google.Contacts;
using Contact = Google.Contacts.Contact;
using Google.GData.Extensions;
using Elderix.Communicator.Collections;
using Elderix.Communicator.Models;
using SyriFen.PIM;
using SyriFen.PIM.BaseClasses;

namespace Elderix.Communicator.PIM.Sources.Google
{
    class AddressBookItem : IAddressBookItem
    {
		private ContactsRequest contactsRequest;
        private Contact contact;

        private ThreadSafeObservableCollection<IPhone> phones;
        private ThreadSafeObservableCollection<IEmail> emails;
      
        /// <summary>
        /// Items made through this constructor have a null Folder.
        /// </summary>
        public AddressBookItem(ContactsRequest contactsRequest, Contact contact) :
            this(contactsRequest, contact, null)
        { }

		public AddressBookItem(ContactsRequest contactsRequest, Contact contact, IFolder parent)
        {
            this.contactsRequest = contactsRequest;
            this.contact = contact;
            this.Folder = parent;
        }

        #region Events

        public event ItemChangedEventHandler Changed
        {
            add { }
            remove { }
        }

        public event ItemChangedEventHandler Removed
        {
            add { }
            remove { }
        }

        #endregion

        #region Implementation of IItem

        public string ID
        {
            // Recomputed on each read from the last '/' segment of the contact id, in the same
            // form AddressBookFolder uses for groups.
            get { return PIMID.BuildID(Constants.Name, GoogleHelper.GetPlainId(this.contact.Id)); }
        }

        public DateTime LastModificationTime
        {
			get { return this.contact.Updated; }
        }

        public bool Permanent
        {
            get { return true; }
        }

        public string Name
        {
            // Name-derived properties return null when the contact has no name element rather than
            // throwing.
            get { return this.contact.Name == null ? null : this.contact.Name.FullName; }
        }

        public ItemType ItemType
        {
            get { return ItemType.AddressBookItem; }
        }
        
        public DateTime Date
        {
            get { return DateTime.MinValue; }
        }

        public IFolder Folder { get; private set; }

        public bool Exists
        {
            get { return !Deleted; }
        }

        public bool Deleted
        {
			get { return this.contact.Deleted; ; }
		}

		public string GroupId { get; set; }

		#endregion

		#region IAddressBookItem Members

		public bool CanDisplay
		{
			get
			{
				return true;
			}
		}

		public string FirstName
		{
			get { return this.contact.Name == null ? null : this.contact.Name.GivenName; }
			set { throw new NotSupportedException(); }
		}

		public string LastName
		{
			get { return this.contact.Name == null ? null : this.contact.Name.FamilyName; }
			set { throw new NotSupportedException(); }
		}

		public string MiddleName
		{
			get { return this.contact.Name == null ? null : this.contact.Name.AdditionalName; }
			set { throw new NotSupportedException(); }
		}

		public string LogName
		{
			// Missing parts become empty strings, so a contact with only the names "Ann" and "Lee"
			// logs as "Ann  Lee" with two spaces.
			get { return string.Format("{0} {1} {2}", FirstName, MiddleName, LastName); }
		}
		
		public string Address
		{
			get { return this.contact.PrimaryPostalAddress == null ? null : this.contact.PrimaryPostalAddress.FormattedAddress; }
			set { throw new NotSupportedException(); }
		}

		public string ForeignKey
		{
			get { return this.ID; }
			set { throw new NotSupportedException(); }
		}

		public string CompanyName
		{
			// Only the first organization is used; a contact with no organizations gives null.
			get { return !this.contact.Organizations.Any() ? null : this.contact.Organizations[0].Name; }
			set { throw new NotSupportedException(); }
		}

		public ThreadSafeObservableCollection<IPhone> Phones
		{
			get 
			{
				if (this.phones == null)
				{
					// The label falls back to the part of the relation after '#' when no custom
					// label is set, and the number falls back to the URI when the value is empty.
					this.phones = new ThreadSafeObservableCollection<IPhone>(this.contact.Phonenumbers.Select(phone =>
						new Phone()
						{
							Label = phone.Label ?? GoogleHelper.GetRelLabel(phone.Rel),
							Number = !string.IsNullOrEmpty(phone.Value) ? phone.Value : phone.Uri,
							IsDefault = phone.Primary
						}));
				}
				return this.phones; 
			}
		}
		
		public ThreadSafeObservableCollection<IEmail> Emails
		{
			get 
			{
				if (this.emails == null)
				{
					// Built once, with the same label fallback as phones.
					this.emails = new ThreadSafeObservableCollection<IEmail>(this.contact.Emails.Select(email =>
						new Email()
						{
							Label = email.Label ?? GoogleHelper.GetRelLabel(email.Rel),
							EmailAddress = email.Address,
							IsDefault = email.Primary
						}));
				}
				return this.emails;
			}
		}

		private ThreadSafeObservableCollection<IContactPresence> messengers;
		public ThreadSafeObservableCollection<IContactPresence> Messengers
		{
			get
			{
				if (this.messengers == null)
				{
					this.messengers = new ThreadSafeObservableCollection<IContactPresence>(this.contact.IMs.Select(im =>
						new ContactPresence()
						{
							Label = im.Label ?? GoogleHelper.GetRelLabel(im.Rel),
							LoginName = im.Value,
							IsDefault = im.Primary
						}));
				}
				return this.messengers;
			}
			// Assignments are ignored; the collection always comes from the contact.
			set
			{
			}
		}
		
		public PIMType PIMType
		{
			get 
			{
				return PIMType.Google | PIMType.AddressBook;
			}
			set { throw new NotSupportedException(); }
		}
		
		public ContactType ContactType
		{
			get
			{
				return ContactType.Home;
			}
			set { throw new NotSupportedException(); }
		}
		
		public IPhone DefaultPhone
		{
			// Returns the first phone flagged primary, or null when none is; reading it also
			// builds the cached phone list.
			get { return Phones.FirstOrDefault(a => a.IsDefault); }
			set { throw new NotSupportedException(); }
		}
		
		public IEmail DefaultEmail
		{
			get { return Emails.FirstOrDefault(a => a.IsDefault); }
			set { throw new NotSupportedException(); }
		}

        public bool Display()
        {
            string prefix;
            string plainID;
            
            // The ID is parsed back into its source prefix and plain id, and only the plain id
            // goes into the display URL format.
            PIMID.ParseID(this.ID, out prefix, out plainID);

            string newUrl = string.Format(Constants.DisplayContactUrlFormat, plainID);

			// Process.Start hands the URL to the shell's default handler; true is returned once
			// the call comes back.
			System.Diagnostics.Process.Start(newUrl);
            return true;
        }
        #endregion

        #region IAddressBook Members


        public ThreadSafeObservableCollection<ISearchableAttributes> SearchableAttributes
        {
            get { throw new NotImplementedException(); }
        }

        #endregion
    }
}
