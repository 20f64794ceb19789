/*
 * Wraps an Act contact record for XML export and change comparison. The id, first and last name
 * and last-modified time come straight from the record. Middle name, company name, business phone,
 * fax, email and mobile are read through field descriptors looked up by table-qualified name.
 * Every value is captured once in the constructor into readonly fields, so an instance is a
 * snapshot of the record at that moment. Comparing two snapshots shows whether a field really
 * changed. Toll-free phone is always empty for contacts.
 */
using Act.Framework.Contacts;

namespace EvnoLia
{
    class Contact : BaseEntity
    {
        readonly Act.Framework.Contacts.Contact contact;
        readonly Act.Framework.ActFramework framework;
        readonly string id;
        readonly string fname;
        readonly string mname;
        readonly string lname;
        readonly string email;
        readonly string company;
        readonly string phone;
        readonly string fax;
        readonly string mobile;
        readonly System.DateTime lastModified;

        /// <summary>
        /// The parameter shadows the field, so the field is reached through this.contact; framework
        /// must be set before the GetValue calls, because the lookups use it.
        /// </summary>
        public Contact(Act.Framework.Contacts.Contact contact , Act.Framework.ActFramework frmwk)
        {
            this.contact = contact;
            framework = frmwk;

            id = contact.ID.ToString();
            fname = this.contact.FirstName;
            lname = this.contact.LastName;
            lastModified = this.contact.LastModified;
            mname = GetValue("TBL_CONTACT.MIDDLENAME");
            company = GetValue("TBL_CONTACT.COMPANYNAME");
            phone = GetValue("TBL_CONTACT.BUSINESS_PHONE");
            fax = GetValue("TBL_CONTACT.FAX_PHONE");
            email = GetValue("TBL_CONTACT.BUSINESS_EMAIL");
            mobile = GetValue("TBL_CONTACT.MOBILE_PHONE");
        }

        /// <summary>
        /// Leaves every string field null, the record null and LastModified at DateTime.MinValue;
        /// ToXML still works, because Escape maps null to empty and a null id formats as empty.
        /// </summary>
        public Contact()
        {
        }

        /// <summary>
        /// Exposes the wrapped record with its Act contact type; ActEntity returns the same object
        /// typed as object.
        /// </summary>
        public Act.Framework.Contacts.Contact ActContact
        {
            get
            {
                return contact;
            }
        }

        public override object ActEntity
        {
            get
            {
                return ActContact;
            }
        }

        public override System.DateTime LastModified
        {
            get
            {
                return lastModified;
            }
        }
        public override string FirstName
        {
            get
            {
                return fname;
            }
        }

        public override string MiddleName
        {
            get
            {
                return mname;
            }
        }

        public override string LastName
        {
            get
            {
                return lname;
            }
        }

        public override string CompanyName
        {
            get
            {
                return company;
            }
        }

        public override string Phone
        {
            get
            {
                return phone;
            }
        }

        public override string Fax
        {
            get
            {
                return fax;
            }
        }

        public override string Mobile
        {
            get
            {
                return mobile;
            }
        }

        public override string Email
        {
            get
            {
                return email;
            }
        }

        public override string GetId()
        {
            return id;
        }

        public override string TollFree
        {
            get
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// Same fallback as the company version: a failed lookup, a failed read or a null value
        /// gives an empty string.
        /// </summary>
        private string GetValue(string lookfor)
        {
            try
            {
                ContactFieldDescriptor descriptor = framework.Contacts.GetContactFieldDescriptor(lookfor, true);
                object value = descriptor.GetValue(contact);
                if (value != null)
                {
                    return value.ToString();
                }
            }
            catch
            {
                return string.Empty;
            }

            return string.Empty;
        }
    }
}
