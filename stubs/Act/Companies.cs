// Stand-in for the Act! SDK (Act.Framework.Companies): companies, company lists, the company
// manager and company field descriptors, over the in-memory database of Framework.cs.
using System;
using System.Collections.Generic;
using System.Linq;
using Act.Framework.Contacts;
using Act.Framework.Entities;
using Act.Framework.MutableEntities;
using Act.Shared.Collections;

namespace Act.Framework.Companies
{
    public class Company : MutableEntity
    {
        private readonly List<Contact> staticContacts = new List<Contact>();

        internal Company(ActDatabase database) : base(database)
        {
        }

        public string Name => Fields["TBL_COMPANY.NAME"] as string;

        /// <summary>The linked contacts and the static members together.</summary>
        public ContactList GetContacts(SortCriteria[] sort)
        {
            List<Contact> linked = LinkedContacts();
            lock (staticContacts)
            {
                return new ContactList(linked.Union(staticContacts), sort);
            }
        }

        /// <summary>Contacts linked by their company field holding this company's name.</summary>
        public ContactList GetLinkedContacts(SortCriteria[] sort)
        {
            return new ContactList(LinkedContacts(), sort);
        }

        /// <summary>Contacts added as members with AddContacts.</summary>
        public ContactList GetStaticContacts(SortCriteria[] sort)
        {
            lock (staticContacts)
            {
                return new ContactList(staticContacts, sort);
            }
        }

        public void AddContacts(ContactList contacts)
        {
            lock (staticContacts)
            {
                foreach (Contact contact in contacts)
                {
                    if (!staticContacts.Contains(contact))
                        staticContacts.Add(contact);
                }
            }
        }

        private List<Contact> LinkedContacts()
        {
            string name = Name;
            return Database.Select(Database.Contacts, c => !string.IsNullOrEmpty(name) && string.Equals(c.Company, name, StringComparison.OrdinalIgnoreCase));
        }
    }

    public class CompanyList : EntityList<Company>
    {
        internal CompanyList(IEnumerable<Company> companies, SortCriteria[] sort) : base(companies)
        {
            Sort(sort);
        }
    }

    public class CompanyFieldDescriptor : EntityFieldDescriptor
    {
        internal CompanyFieldDescriptor(string realName) : base(realName)
        {
        }

        public object GetValue(Company company)
        {
            return Read(company);
        }
    }

    public class CompanyManager
    {
        private readonly ActFramework framework;

        internal CompanyManager(ActFramework framework)
        {
            this.framework = framework;
        }

        /// <summary>A new company; it joins the database when its Update is called.</summary>
        public Company CreateCompany()
        {
            return new Company(framework.Database);
        }

        public CompanyList GetCompanies(SortCriteria[] sort)
        {
            ActDatabase db = framework.Database;
            return new CompanyList(db.Select(db.Companies, c => true), sort);
        }

        /// <summary>Company fields are known by their real names only, "TBL_COMPANY.…"; other names give null.</summary>
        public CompanyFieldDescriptor GetCompanyFieldDescriptor(string name, bool isRealName)
        {
            return name.StartsWith("TBL_COMPANY.", StringComparison.OrdinalIgnoreCase) ? new CompanyFieldDescriptor(name) : null;
        }
    }
}
