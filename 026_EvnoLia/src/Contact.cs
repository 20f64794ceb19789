/*
 * Wraps a contact record as an exportable entity, capturing its id, names, company, phone, fax,
 * email and mobile at construction so later comparisons see a fixed snapshot. First and last name
 * come straight from the contact object, while the rest go through field descriptors looked up by
 * table-qualified name. The toll-free number is never read for a contact and always reports empty,
 * so toll-free changes never register for contacts.
 */
using Act.Framework;
using Act.Framework.Contacts;
using Act.Framework.Search;
using Act.Shared.Collections;
using Act.Shared.Filtering;
namespace EvnoLia {
   class Contact : BaseEntity {

      private Act.Framework.Contacts.Contact contact;

      private ActFramework framework;

      private string id;
      private string fname;
      private string mname;
      private string lname;
      private string email;
      private string company;
      private string phone;
      private string fax;
      private string mobile;

      /// <summary>
      /// Every value is read immediately, so the framework must be usable when this runs, and
      /// contact must not be null because its ID is read first.
      /// </summary>
      public Contact(Act.Framework.Contacts.Contact contact, ActFramework frmwk) {
         this.contact = contact;
         this.framework = frmwk;
         this.id = contact.ID.ToString();
         this.fname = this.contact.FirstName;
         this.lname = this.contact.LastName;
         this.mname = GetValue(PConstants.MIDDLE_NAME);
         this.company = GetValue(PConstants.COMPANYNAME);
         this.phone = GetValue(PConstants.BUSINESS_PHONE);
         this.fax = GetValue(PConstants.FAX_PHONE);
         this.email = GetValue(PConstants.BUSINESS_EMAIL);
         this.mobile = GetValue(PConstants.MOBILE_PHONE);
      }

      /// <summary>
      /// Leaves every field null. ToXML still works because Escape maps null to empty and a null id
      /// formats as an empty element.
      /// </summary>
      public Contact() {
      }

      public Act.Framework.Contacts.Contact ActContact {
         get { return contact; }
      }

      public override object ActEntity {
         get { return ActContact; }
      }

      public override string FirstName {
         get { return fname; }
      }


      public override string MiddleName {
         get { return mname; }
      }
      public override string LastName {
         get { return lname; }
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

      public override string Mobile {
         get { return mobile; }
      }

      public override string Email {
         get { return email; }
      }

      public override string GetId() {
         return id;
      }

      public override string TollFree {
         get { return string.Empty; }
      }

      /// <summary>
      /// Same lookup as the company wrapper: any exception, such as from an unknown field name or a
      /// null value, gives an empty string.
      /// </summary>
      string GetValue(string lookfor) {
         try {
            ContactFieldDescriptor fd =
               framework.Contacts.GetContactFieldDescriptor(lookfor, true);
            object o = fd.GetValue(contact);
            string toret = o.ToString();
            return toret;
         }
         catch {
            return string.Empty;
         }
      }
   }
}
