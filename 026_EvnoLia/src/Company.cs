/*
 * Wraps a company record as an exportable entity. Its name, business phone, fax and toll-free
 * number are read once in the constructor through the framework's field descriptors. The values
 * are a snapshot, so a later edit shows up only in a newly built instance, and that is what change
 * detection compares against the cached one.
 */
using Act.Framework;
using Act.Framework.Search;
using Act.Shared.Collections;
using Act.Shared.Filtering;
using Act.Framework.Companies;
using Act.Framework.Contacts;

namespace EvnoLia {
   class Company : BaseEntity {

      private ActFramework framework;

      private Act.Framework.Companies.Company actCompany;

      private string company;
      private string phone;
      private string fax;
      private string tollfree;
      public Company(Act.Framework.Companies.Company c, ActFramework frmwk) {
         this.actCompany = c;
         this.framework = frmwk;
         this.company = GetValue(PConstants.COMPANY_NAME);
         this.phone = GetValue(PConstants.COMPANY_PHONE);
         this.fax = GetValue(PConstants.COMPANY_FAX);
         this.tollfree = GetValue(PConstants.TOLLFREE_PHONE);
      }

      public override object ActEntity {
         get { return actCompany; }
      }

      public override string CompanyName {
         get { return company; }
      }

      public override string Phone {
         get { return phone; }
      }

      public override string Fax {
         get { return fax; }
      }

      public override string GetId() {
         return actCompany.ID.ToString();
      }

      public override string TollFree {
         get { return tollfree; }
      }

      /// <summary>
      /// Looks up the field by its table-qualified name and returns its value as text. Any failure,
      /// including an unknown field or a null value whose ToString throws, yields an empty string
      /// instead.
      /// </summary>
      string GetValue(string lookfor) {
         try {
            CompanyFieldDescriptor fd = framework.Companies.GetCompanyFieldDescriptor(lookfor, true);
            object o = fd.GetValue(actCompany);
            string toret = o.ToString();

            return toret;
         }
         catch {
            return string.Empty;
         }
      }

   }
}
