/*
 * Carries a single updated Contact wrapper and does not derive from EventArgs.
 */
using Act.Framework;
using Act.Framework.Contacts;

namespace EvnoLia {
   class ContactUpdatedEventArgs {

      private Contact contact;

      public ContactUpdatedEventArgs(Contact contact) {
         this.contact = contact;
      }

      public Contact Contact {
         get { return this.contact; }
      }

   }
}
