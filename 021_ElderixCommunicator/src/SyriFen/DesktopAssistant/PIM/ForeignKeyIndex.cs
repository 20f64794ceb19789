using System.Linq;
using Elderix.Communicator.DataProviders;
using Elderix.Communicator.Models;

namespace SyriFen.DesktopAssistant.PIM
{
    /// <summary>
    /// Finds the known contact that was imported from a personal organizer item, by the item's ID
    /// (the contact's foreign key).
    /// </summary>
    public class ForeignKeyIndex
    {
        private readonly IContactsProvider contactsProvider;

        public ForeignKeyIndex(IContactsProvider contactsProvider)
        {
            this.contactsProvider = contactsProvider;
        }

        public IContact Find(string foreignKey)
        {
            return string.IsNullOrEmpty(foreignKey) ? null : this.contactsProvider.Contacts.FindFirst(c => c.ForeignKey == foreignKey);
        }
    }
}
