/*
 * Defines the common shape of an exported record and renders it as a contact XML fragment.
 * Subclasses supply the phone, fax, company name, toll-free number and id. First, middle and last
 * name, mobile and email default to empty strings unless a subclass overrides them. ToXML reads
 * every property once, escapes each text value and fills a fixed ten-slot template, so a record
 * with no names still yields every element, just empty.
 */
using System;

namespace EvnoLia {
   abstract class BaseEntity {

      public abstract object ActEntity { get; }

      public abstract string Phone { get; }

      public abstract string Fax { get; }

      public virtual string FirstName {
         get { return string.Empty; }
      }

      public virtual string LastName {
         get { return string.Empty; }
      }

      public virtual string MiddleName {
         get { return string.Empty; }
      }

      public abstract string CompanyName { get; }

      public virtual string Mobile {
         get { return string.Empty; }
      }

      public virtual string Email {
         get { return string.Empty; }
      }

      public abstract string GetId();

      public abstract string TollFree { get; }

      public string ToXML() {
         string message = @"<contact>
            <firstname>{0}</firstname>
            <middlename>{1}</middlename>
            <lastname>{2}</lastname>
            <phone>{3}</phone>
            <fax>{4}</fax>
            <mobilephone>{5}</mobilephone>
            <email>{6}</email>
            <id>{7}</id>
            <tollfreephone>{8}</tollfreephone>
            <companyname>{9}</companyname>
         </contact>";
         // Values are passed as format arguments rather than spliced into the template, so braces
         // inside a name do not disturb string.Format, and a null GetId result prints as an empty
         // element.
         string toRet = string.Format(message,
            Escape(FirstName),
            Escape(MiddleName),
            Escape(LastName),
            Escape(Phone),
            Escape(Fax),
            Escape(Mobile),
            Escape(Email),
            GetId(),
            Escape(TollFree),
            Escape(CompanyName));
         return toRet;
      }

      private static string Escape(string input) {
         if (input == null)
            return string.Empty;

         // Ampersands are replaced first so the entities added afterwards are not escaped again:
         // "A&B<C" becomes "A&amp;B&lt;C", not "A&amp;B&amp;lt;C".
         string output = input.Replace("&", "&amp;");
         output = output.Replace("<", "&lt;");
         output = output.Replace(">", "&gt;");
         output = output.Replace("'", "&apos;");
         output = output.Replace("\"", "&quot;");

         return output;
      }

   }

}
