/*
 * Presents one Google contact group as a leaf address-book folder in the PIM folder tree. The
 * constructor rejects null arguments and derives an ID from the group's id. Existence and
 * availability both follow the group's deleted flag. Items asks the contacts service for the
 * group's members each time it is enumerated and wraps each returned contact in an AddressBookItem
 * whose folder is this one.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Google.Contacts;
using Google.GData.Contacts;
using SyriFen.PIM;
using SyriFen.PIM.BaseClasses;

namespace Elderix.Communicator.PIM.Sources.Google
{
    class AddressBookFolder : IFolder
    {
        private ContactsRequest contactsRequest;
        
        private Group group;

        public AddressBookFolder(ContactsRequest contactsRequest, Group group, IFolder parent)
        {
            if (contactsRequest == null)
            {
                throw new ArgumentNullException("contactsRequest", "'contactsRequest' should not be null.");
            }

            if (group == null)
            {
                throw new ArgumentNullException("group", "'group' should not be null.");
            }

            if (parent == null)
            {
                throw new ArgumentNullException("parent", "'parent' should not be null.");
            }

            this.contactsRequest = contactsRequest;
            this.group = group;
            this.Parent = parent;
            // The ID joins the Google source prefix with the last '/' segment of the group id, so
            // an id ending in "/base/abc" yields the plain part "abc".
            this.ID = PIMID.BuildID(Constants.Name, GoogleHelper.GetPlainId(this.group.Id));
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
            get { return !this.group.Deleted; }
        }

        public bool Leaf
        {
            get { return true; }
        }

        #region Parent, ID, Name

        public IFolder Parent { get; private set; }

        public string ID { get; private set; }

        public string Name
        {
			get { return this.group.Title; }
        }

        #endregion

        #region Methods

        public bool Available
        {
            get { return !this.group.Deleted; }
        }

        public bool HasItems
        {
            // Each call runs the full group query; Any only stops the wrapping after the first
            // contact.
            get { return Items.Any(); }
        }

        public IEnumerable<IItem> Items
        {
            get
            {
				// Nothing here runs until enumeration starts, and every new enumeration sends a
				// fresh request.
				ContactsQuery query = new ContactsQuery(ContactsQuery.CreateContactsUri("default"));
				query.Group = this.group.Id;

				var feed = this.contactsRequest.Get<Contact>(query);
				foreach (var contact in feed.Entries)
				{
					yield return new AddressBookItem(this.contactsRequest, contact, this);
				}
			}
        }

        public IEnumerable<IFolder> Folders
        {
			get { return Enumerable.Empty<IFolder>(); }
        }

        public System.Collections.IEnumerable FindItems(ItemFilter filter)
        {
            throw new NotImplementedException();
        }

        #endregion

        #endregion
    }
}
