/*
 * Supplies the contacts of configured folder locations to the contact index. Init resolves each
 * location against the iterator's view and queues the folders that PIMTools does not discard.
 * GetNextContact then pulls items off that iterator one at a time until it runs dry, and Close
 * disposes it. Init and Close share the single iterator field, so GetNextContact returns null
 * before Init and after Close.
 */
namespace SyriFen.DesktopAssistant.PIM
{
    using System.Collections.Generic;
    using Common.Logging;
    using Elderix.Communicator.Models;
    using SyriFen.PIM;
    using SyriFen.Search.PIMSearch;
    using SyriFen.YA3.Services;

    /// <summary>
    /// The contacts of the indexed locations, read one by one for the contact index.
    /// </summary>
    public class ContactIndexingSource : PIMDataSource
    {
        private readonly ILog logger = LogManager.GetLogger<ContactIndexingSource>();
        private readonly PIMIndex index;
        private readonly List<IContactLocation> locations;
        private ContactIterator iterator;

        public ContactIndexingSource(PIMIndex index, List<IContactLocation> locations)
        {
            this.index = index;
            this.locations = locations;
        }

        public override bool Init()
        {
            // Calling Close first makes Init repeatable: any earlier iterator is disposed before a
            // new one replaces it.
            this.Close();
            this.iterator = new ContactIterator();
            foreach (IContactLocation location in this.locations)
            {
                // A location that throws PIMException while resolving is logged and skipped so the
                // remaining locations still get queued. Init returns true even when every location
                // failed.
                try
                {
                    IFolder folder = location.Resolve(this.iterator.View);
                    if (!PIMTools.ShouldDiscardFolder(folder))
                    {
                        this.iterator.AddTask(folder, location.IsRecursive);
                    }
                }
                catch (PIMException ex)
                {
                    this.logger.Error(ex);
                }
            }

            return true;
        }

        public override IContact GetNextContact()
        {
            object next;
            // A null from Dequeue means the queue is empty and ends the loop. Entries that are not
            // address book items are skipped without ending it.
            while ((next = this.iterator == null ? null : this.iterator.Dequeue()) != null)
            {
                var item = next as IAddressBookItem;
                if (item == null)
                {
                    continue;
                }

                // The item's ID serves as both PimID and ForeignKey, so GetPimID yields the same
                // value either way for these contacts. Only the phones are copied; emails and
                // address stay empty.
                var contact = new PIMContact
                {
                    PimID = item.ID,
                    ForeignKey = item.ID,
                    PIMType = item.PIMType,
                    FirstName = item.FirstName,
                    MiddleName = item.MiddleName,
                    LastName = item.LastName,
                    CompanyName = item.CompanyName
                };
                contact.Phones.AddRange(item.Phones);
                return contact;
            }

            return null;
        }

        public override void ShowContact(string pimID)
        {
            // A short-lived view is opened for the look-up and disposed afterwards. An ID that
            // does not resolve to a displayable item does nothing.
            using (var view = new PIMView())
            {
                var item = view.GetObject(pimID) as IItem;
                if (item != null && item.CanDisplay)
                {
                    item.Display();
                }
            }
        }

        public override void Close()
        {
            if (this.iterator != null)
            {
                this.iterator.Dispose();
                this.iterator = null;
            }
        }

        protected override string GetPimID(IContact contact)
        {
            // Contacts that were not built by this source fall back to their foreign key.
            var pimContact = contact as PIMContact;
            return pimContact != null ? pimContact.PimID : contact.ForeignKey;
        }
    }
}
