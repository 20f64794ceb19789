/*
 * Acts as the non-leaf root of the Google address book. It holds directly the contacts that belong
 * to at most one group, and it exposes each qualifying contact group as an AddressBookFolder
 * child. Items and Folders both fetch fresh feeds through the shared ContactsRequest whenever they
 * are read, and their filters run lazily during enumeration.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Google.Contacts;
using SyriFen.PIM;
using SyriFen.PIM.BaseClasses;

namespace Elderix.Communicator.PIM.Sources.Google
{
    class AddressBookRootFolder : IFolder
    {
        private ContactsRequest contactsRequest;
        
        public AddressBookRootFolder(ContactsRequest contactsRequest, IFolder parent)
        {
            if (contactsRequest == null)
            {
                throw new ArgumentNullException("contactsRequest", "'contactsRequest' should not be null.");
            }

            if (parent == null)
            {
                throw new ArgumentNullException("parent", "'parent' should not be null.");
            }

            this.contactsRequest = contactsRequest;
			this.Parent = parent;
            // The ID is built only from constants, so it is the same for every instance.
            this.ID = PIMID.BuildID(Constants.Name, Constants.AddressBookName);
        }

        #region Implementation of IFolder

        public FolderType FolderType
        {
            get { return FolderType.AddressBook; }
        }
        
        public FolderScope FolderScope
        {
            get { return FolderScope.Personal; }
        }

        public bool Exists
        {
            get { return true; }
        }

        public bool Leaf
        {
            get { return false; }
        }

        #region Parent, ID, Name

        public IFolder Parent { get; private set; }

        public string ID { get; private set; }

        /// <summary>
        /// The constructor does not set this, so it stays null until a caller assigns it.
        /// </summary>
        public string Name { get; set; }

        #endregion

        #region Methods

        public bool Available
        {
            get { return true; }
        }

        public bool HasItems
        {
            get { return Items.Any(); }
        }

        public IEnumerable<IItem> Items
        {
            get 
            {
                var feed = this.contactsRequest.GetContacts();
                // Contacts with zero or one group membership count as root items; a contact in two
                // or more groups is left out here.
                return feed.Entries.Where(contact => contact.ContactEntry.GroupMembership.Count <= 1).Select(contact => new AddressBookItem(this.contactsRequest, contact, this));
            }
        }

        public IEnumerable<IFolder> Folders
        {
            get 
            { 
                var feed = this.contactsRequest.GetGroups();
				// A user group is always kept, and a system group is kept only if it has members.
				// The system group "Contacts" is always dropped. Checking members sends one more
				// query per system group.
				return feed.Entries.Select(group => new { group = group, addressBookFolder = new AddressBookFolder(this.contactsRequest, group, this) })
					.Where(a => (a.group.SystemGroup == null || a.addressBookFolder.Items.Any()) && a.group.SystemGroup != "Contacts")
					.Select(a => a.addressBookFolder);
            }
        }

        public System.Collections.IEnumerable FindItems(ItemFilter filter)
        {
            throw new NotImplementedException();
        }

        #endregion

        #endregion
    }
}
