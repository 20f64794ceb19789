/*
 * Keeps imported contacts in step with the organizer items they came from. SyncContact or
 * AddMonitor records an item in the monitored map by its ID and subscribes to its Changed and
 * Removed events once. HandleItemChanged rebuilds the contact from the item and sends an
 * EditContactsMessage. HandleItemRemoved drops the entry and sends a DeleteContactMessage. Writes
 * to the map take a lock on the map itself. The drag-and-drop helpers turn a data object into
 * address book items through a short-lived PIMView.
 */
namespace Elderix.Communicator.PIMFramework.Services
{
    using System.Collections;
    using System.Collections.Generic;
    using System.Linq;
    using System.Windows;
    using Common.Logging;
    using GalaSoft.MvvmLight.Messaging;
    using Elderix.Communicator.DataProviders;
    using Elderix.Communicator.ExtensionMethods;
    using Elderix.Communicator.Messaging;
    using Elderix.Communicator.Models;
    using SyriFen.DesktopAssistant.PIM;
    using SyriFen.PIM;

    /// <summary>
    /// Keeps imported contacts in step with the personal organizer items they came from: a
    /// monitored item that changes is sent as an EditContactsMessage, one that is removed as a
    /// DeleteContactMessage. Also reads contacts out of dragged data and PIM objects.
    /// </summary>
    public class PIMSynchronizerService
    {
        private readonly ILog logger = LogManager.GetLogger<PIMSynchronizerService>();
        private readonly IContactsProvider contactsProvider;
        private readonly IPIMService pimService;
        private readonly List<string> pimSources;
        /// <summary>
        /// Maps an item ID to the contact last recorded for it. The presence of an entry also marks
        /// that the item's events are already subscribed.
        /// </summary>
        private readonly Dictionary<string, IContact> monitored = new Dictionary<string, IContact>();

        public PIMSynchronizerService(IContactsProvider contactsProvider, IPIMService pimService, List<string> pimSources)
        {
            this.contactsProvider = contactsProvider;
            this.pimService = pimService;
            this.pimSources = pimSources;
        }

        /// <summary>
        /// The address book items in a PIM object: the item itself, the items of a folder, or the
        /// items among a collection.
        /// </summary>
        public static IList<IAddressBookItem> GetContacts(object pimObject)
        {
            // A single item is tested before folders and collections. An object that is none of
            // these gives null, while a collection with no address book items gives an empty list;
            // for example, a folder holding two contacts and a mail gives a list of two.
            if (pimObject is IAddressBookItem)
            {
                return new List<IAddressBookItem> { (IAddressBookItem)pimObject };
            }

            if (pimObject is IFolder)
            {
                return ((IFolder)pimObject).Items.OfType<IAddressBookItem>().ToList();
            }

            var collection = pimObject as IEnumerable;
            return collection == null ? null : collection.OfType<IAddressBookItem>().ToList();
        }

        public bool CanImportContacts(IDataObject dragdata)
        {
            // A null result and an empty result both mean the dragged data cannot be imported.
            IAddressBookItem[] items = this.GetContacts(dragdata);
            return items != null && items.Length > 0;
        }

        public bool CanImportContacts(ICollection items)
        {
            return items != null && items.OfType<IAddressBookItem>().Any();
        }

        public IAddressBookItem[] GetContacts(IDataObject data)
        {
            using (var view = new PIMView())
            {
                // The static overload is applied to whatever object the view resolves from the
                // data. The list is copied into an array before the view is disposed.
                IList<IAddressBookItem> items = GetContacts(view.GetObject(data));
                return items == null ? null : items.ToArray();
            }
        }

        /// <summary>
        /// The organizer item the contact was imported from (by its foreign key), now monitored;
        /// null when there is none.
        /// </summary>
        public IAddressBookItem SyncContact(IContact contact)
        {
            // With no foreign key there is nothing to look up, so null is returned without opening
            // a view.
            if (string.IsNullOrEmpty(contact.ForeignKey))
            {
                return null;
            }

            using (var view = new PIMView())
            {
                var item = view.GetObject(contact.ForeignKey) as IAddressBookItem;
                if (item != null)
                {
                    this.AddMonitor(contact, item);
                }

                return item;
            }
        }

        public void AddMonitor(IContact contact, IAddressBookItem item)
        {
            lock (this.monitored)
            {
                // Adding an ID that is already present replaces the stored contact but returns
                // before subscribing, so each ID's handlers are attached only once. Subscribing
                // happens after the lock is released.
                bool known = this.monitored.ContainsKey(item.ID);
                this.monitored[item.ID] = contact;
                if (known)
                {
                    return;
                }
            }

            item.Changed += this.HandleItemChanged;
            item.Removed += this.HandleItemRemoved;
        }

        private void HandleItemChanged(object sender, ItemChangedEventArgs e)
        {
            // The item carried in the event args is preferred, with the sender as fallback. Items
            // that are not monitored, such as ones already removed, are ignored.
            var item = (e.Item ?? sender) as IAddressBookItem;
            if (item == null || !this.monitored.ContainsKey(item.ID))
            {
                return;
            }

            // The contact is rebuilt entirely from the item rather than merged with the stored
            // one. Permanent items become PERMANENT and all others TEMPORARY.
            var contact = new Contact
            {
                ContactType = item.Permanent ? ContactType.PERMANENT : ContactType.TEMPORARY,
                PIMType = item.PIMType,
                ForeignKey = item.ForeignKey,
                FirstName = item.FirstName,
                MiddleName = item.MiddleName,
                LastName = item.LastName,
                CompanyName = item.CompanyName,
                Address = item.Address,
                ID = item.ID
            };
            contact.Phones.AddRange(item.Phones);
            contact.DefaultPhone = item.DefaultPhone;
            contact.Emails.AddRange(item.Emails);
            contact.DefaultEmail = item.DefaultEmail;
            contact.Messengers.AddRange(item.Messengers);
            // The rebuilt contact replaces the stored one, so a later removal reports the latest
            // state.
            lock (this.monitored)
            {
                this.monitored[item.ID] = contact;
            }

            this.logger.InfoFormat("PIM contact changed: {0}", item.ID);
            Messenger.Default.ThreadSafeSend(new EditContactsMessage(contact));
        }

        private void HandleItemRemoved(object sender, ItemChangedEventArgs e)
        {
            var item = (e.Item ?? sender) as IItem;
            IContact contact;
            lock (this.monitored)
            {
                // The look-up and the removal happen under one lock, so two removal events for the
                // same ID send only one DeleteContactMessage.
                if (item == null || !this.monitored.TryGetValue(item.ID, out contact))
                {
                    return;
                }

                this.monitored.Remove(item.ID);
            }

            this.logger.InfoFormat("PIM contact removed: {0}", item.ID);
            Messenger.Default.ThreadSafeSend(new DeleteContactMessage(contact));
        }
    }
}
