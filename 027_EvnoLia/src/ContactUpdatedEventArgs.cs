/*
 * Holds a single Contact, set once in the constructor and exposed read-only through the Contact
 * property.
 */
namespace EvnoLia
{
    class ContactUpdatedEventArgs
    {
        private readonly Contact contact;

        public ContactUpdatedEventArgs(Contact contact)
        {
            this.contact = contact;
        }

        public Contact Contact
        {
            get
            {
                return contact;
            }
        }
    }
}
