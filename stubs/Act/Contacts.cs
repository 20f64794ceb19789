// Stand-in for the Act! SDK (Act.Framework.Contacts): contacts, contact lists, the contact
// manager and contact field descriptors, over the in-memory database of Framework.cs.
using System;
using System.Collections.Generic;
using System.Linq;
using Act.Framework.Entities;
using Act.Framework.MutableEntities;
using Act.Shared.Collections;

namespace Act.Framework.Contacts
{
    public class Contact : MutableEntity
    {
        internal Contact(ActDatabase database) : base(database)
        {
        }

        public string FirstName => Fields["TBL_CONTACT.FIRSTNAME"] as string;

        public string LastName => Fields["TBL_CONTACT.LASTNAME"] as string;

        public string Company => Fields["TBL_CONTACT.COMPANYNAME"] as string;

        public string FullName => ((FirstName ?? string.Empty) + " " + (LastName ?? string.Empty)).Trim();
    }

    public class ContactList : EntityList<Contact>
    {
        internal ContactList(IEnumerable<Contact> contacts, SortCriteria[] sort) : base(contacts)
        {
            Sort(sort);
        }
    }

    public class ContactFieldDescriptor : EntityFieldDescriptor
    {
        internal ContactFieldDescriptor(string realName) : base(realName)
        {
        }

        public object GetValue(Contact contact)
        {
            return Read(contact);
        }
    }

    public class ContactManager
    {
        private readonly ActFramework framework;

        internal ContactManager(ActFramework framework)
        {
            this.framework = framework;
        }

        /// <summary>A new contact; it joins the database when its Update is called.</summary>
        public Contact CreateContact()
        {
            return new Contact(framework.Database);
        }

        public ContactList GetContacts(SortCriteria[] sort)
        {
            ActDatabase db = framework.Database;
            return new ContactList(db.Select(db.Contacts, c => true), sort);
        }

        public ContactList GetContactsByID(SortCriteria[] sort, Guid[] ids)
        {
            ActDatabase db = framework.Database;
            return new ContactList(db.Select(db.Contacts, c => ids.Contains(c.ID)), sort);
        }

        /// <summary>The logged-on user's own contact record.</summary>
        public Contact GetMyRecord()
        {
            ActDatabase db = framework.Database;
            lock (db)
            {
                return db.MyRecords[framework.CurrentUserName];
            }
        }

        /// <summary>Contact fields are known by their real names only, "TBL_CONTACT.…"; other names give null.</summary>
        public ContactFieldDescriptor GetContactFieldDescriptor(string name, bool isRealName)
        {
            return name.StartsWith("TBL_CONTACT.", StringComparison.OrdinalIgnoreCase) ? new ContactFieldDescriptor(name) : null;
        }
    }
}
