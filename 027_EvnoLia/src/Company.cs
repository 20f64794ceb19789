/*
 * Wraps an Act company record so it can be written out in the same XML form as a contact. The
 * constructor reads the record's name, business phone, fax and toll-free phone once, through field
 * descriptors looked up by table-qualified field name, along with its last-modified time. The
 * values are kept in readonly fields, so each instance is a snapshot, and later edits show only in
 * a newly built instance. The name, mobile and email members stay at the empty base defaults.
 */
using Act.Framework.Companies;

namespace EvnoLia
{
    class Company : BaseEntity
    {
        readonly Act.Framework.Companies.Company actCompany;
        readonly Act.Framework.ActFramework framework;
        readonly string company;
        readonly string phone;
        readonly string fax;
        readonly string tollfree;
        readonly System.DateTime lastModified;

        /// <summary>
        /// Field lookups go through frmwk, so framework must be assigned before the GetValue calls
        /// below run.
        /// </summary>
        public Company(Act.Framework.Companies.Company c , Act.Framework.ActFramework frmwk)
        {
            actCompany = c;
            framework = frmwk;
            lastModified = actCompany.LastModified;

            company = GetValue("TBL_COMPANY.NAME");
            phone = GetValue("TBL_COMPANY.BUSINESS_PHONE");
            fax = GetValue("TBL_COMPANY.FAX_PHONE");
            tollfree = GetValue("TBL_COMPANY.TOLL-FREE_PHONE");
        }

        public override object ActEntity
        {
            get
            {
                return actCompany;
            }
        }

        public override System.DateTime LastModified
        {
            get
            {
                return lastModified;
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

        /// <summary>
        /// Unlike the other values, the ID is read from the wrapped record on each call rather than
        /// from a snapshot.
        /// </summary>
        public override string GetId()
        {
            var id = actCompany.ID;

            return id.ToString();
        }

        public override string TollFree
        {
            get
            {
                return tollfree;
            }
        }

        /// <summary>
        /// An exception from the descriptor lookup or the read, or a null value, gives an empty
        /// string, so an unknown field name yields an empty XML element rather than an error.
        /// </summary>
        private string GetValue(string lookfor)
        {
            try
            {
                CompanyFieldDescriptor descriptor = framework.Companies.GetCompanyFieldDescriptor(lookfor , true);
                object value = descriptor.GetValue(actCompany);
                if(value != null)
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
