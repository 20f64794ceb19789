/*
 * Routes the contacts that the Act! source sends into the client. StartListening attaches
 * HandleActContacts to the Act! source's ActUpdateContacts event, so nothing is handled until it
 * has been called. Each event either hands the whole batch to the PIM service's Import or, for an
 * update, matches each item to a known contact by foreign key and sends a rebuilt contact to
 * listeners through the messenger.
 */
namespace SyriFen.DesktopAssistant.PIM
{
    using System.Linq;
    using Common.Logging;
    using GalaSoft.MvvmLight.Messaging;
    using Elderix.Communicator.DataProviders;
    using Elderix.Communicator.ExtensionMethods;
    using Elderix.Communicator.Messaging;
    using Elderix.Communicator.Models;
    using SyriFen.PIM;
    using SyriFen.PIM.Act;

    /// <summary>
    /// Takes the contacts that the Act! plug-in sends: an export is imported, an update of a
    /// contact imported before is passed on as an EditContactsMessage.
    /// </summary>
    public class ACTPluginHelper
    {
        private readonly ILog logger = LogManager.GetLogger<ACTPluginHelper>();
        private readonly IPIMService pimService;
        private readonly IContactsProvider contactsProvider;

        public ACTPluginHelper(IPIMService pimService, IContactsProvider contactsProvider)
        {
            this.pimService = pimService;
            this.contactsProvider = contactsProvider;
        }

        public void StartListening()
        {
            // When PIMSources.Act is not an IActPIMSource, the cast yields null and no handler is
            // attached. Each call that does attach adds another subscription, so one event would
            // then be handled once per call.
            var source = PIMSources.Act as IActPIMSource;
            if (source != null)
            {
                source.ActUpdateContacts += this.HandleActContacts;
            }
        }

        private void HandleActContacts(ActContactsEventArgs args)
        {
            if (!args.IsUpdate)
            {
                this.pimService.Import(args.Items);
                return;
            }

            foreach (IAddressBookItem item in args.Items)
            {
                // Only contacts the provider already knows are updated. An item with no matching
                // foreign key is skipped, not imported.
                IContact known = this.contactsProvider.Contacts.FindFirst(c => c.ForeignKey == item.ForeignKey);
                if (known == null)
                {
                    continue;
                }

                // Name, company and address come from the Act! item. The phones and emails are
                // cleared and refilled below so the item's lists replace whatever the new contact
                // started with.
                var contact = new Contact(known)
                {
                    FirstName = item.FirstName,
                    MiddleName = item.MiddleName,
                    LastName = item.LastName,
                    CompanyName = item.CompanyName,
                    Address = item.Address
                };
                contact.Phones.Clear();
                contact.Phones.AddRange(item.Phones);
                contact.Emails.Clear();
                contact.Emails.AddRange(item.Emails);
                this.logger.InfoFormat("Act! contact updated: {0}", item.ForeignKey);
                Messenger.Default.ThreadSafeSend(new EditContactsMessage(contact));
            }
        }
    }
}
