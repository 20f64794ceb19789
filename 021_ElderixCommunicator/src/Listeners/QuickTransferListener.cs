/*
 * Keeps quick-transfer items tied to contacts and runs their synchronization on a background
 * thread. The constructor registers for terminating, credentials-validated and save messages.
 * Validated credentials start the thread when the state provider reports online. Termination
 * signals terminiateEvent and waits for the thread. The offline-state handler resets the event
 * before restarting, because a ManualResetEvent stays set until reset.
 */
namespace Elderix.Communicator.Listeners
{
    using System.Collections.Generic;
    using System.Linq;
    using System.Threading;
    using System.Threading.Tasks;
    using Common.Logging;
    using GalaSoft.MvvmLight.Messaging;
    using Elderix.Communicator.DataProviders;
    using Elderix.Communicator.ExtensionMethods;
    using Elderix.Communicator.Gateways;
    using Elderix.Communicator.Messaging;
    using Elderix.Communicator.Models;
    using Elderix.Communicator.Views.ViewModels;
    using Elderix.Communicator.WebServices;

    public partial class QuickTransferListener
    {
        private readonly ILog logger;

        private readonly IContactsProvider contactsProvider;

        private readonly IJsonSerializationGateway jsonGateway;

        private readonly IQuickTransferProvider quickTransferProvider;

        private readonly IStateProvider stateProvider;

        private readonly IWebServicesService webServicesService;

        private Thread synchronizationThread;

        /// <summary>
        /// Set to ask the synchronization thread to stop. Being manual, it stays set until
        /// HandleOfflineStateChanged resets it on going online again.
        /// </summary>
        private ManualResetEvent terminiateEvent;

        public QuickTransferListener(
            IContactsProvider contactsProvider,
            IJsonSerializationGateway jsonGateway,
            IQuickTransferProvider quickTransferProvider,
            IStateProvider stateProvider,
            IWebServicesService webServicesService)
        {
            this.logger = LogManager.GetLogger<QuickTransferListener>();
            this.contactsProvider = contactsProvider;
            this.jsonGateway = jsonGateway;
            this.quickTransferProvider = quickTransferProvider;
            this.stateProvider = stateProvider;
            this.webServicesService = webServicesService;

            this.terminiateEvent = new ManualResetEvent(false);

            Messenger.Default.ThreadSafeRegister<ApplicationTerminatingMessage>(this, this.HandleApplicationTerminating);
            Messenger.Default.ThreadSafeRegister<CredentialsValidatedMessage>(this, this.HandleCredentialsValidated);
            Messenger.Default.ThreadSafeRegister<SaveQuickTransferItemsMessage>(this, this.HandleSaveQuickTransferItems);
        }

        private void HandleApplicationTerminating(ApplicationTerminatingMessage message)
        {
            this.TerminateSynchronizationThread();
        }

        private void HandleCorporateContactsSyncFinished(CorporateContactsSyncFinishedMessage message)
        {
            // Resolution runs on a pool task so that the handler does not block while the items
            // are checked against the contacts.
            Task.Factory.StartNew(() => this.ResolveContacts(this.quickTransferProvider.QuickTransferItems));
        }

        private void HandleCredentialsValidated(CredentialsValidatedMessage message)
        {
            if (this.stateProvider.IsOnline)
            {
                this.StartSynchronizationThread();
            }
        }

        private void HandleSaveQuickTransferItems(SaveQuickTransferItemsMessage message)
        {
            this.SerializeQuickTransferItems();
        }

        private void HandleOfflineStateChanged(OfflineStateChangedMessage message)
        {
            if (message.IsOnline)
            {
                // Clears an earlier stop signal before a new thread may start, so it does not stop
                // at once. A thread is created only when none is recorded.
                this.terminiateEvent.Reset();
                if (this.synchronizationThread == null)
                {
                    this.StartSynchronizationThread();
                }
            }
            else
            {
                this.TerminateSynchronizationThread();
            }
        }

        private void ResolveContact(QuickTransferItem item)
        {
            // If item is null there is nothing to resolve
            if (item == null)
            {
                return;
            }

            IList<IContact> collection = new List<IContact>();

            // If item.Details is not set, that means we only have the contactID: item.ID.
            // Check this against the contacts collection
            if (string.IsNullOrEmpty(item.Details))
            {
                // With no Details the item's ID is compared with contact UUIDs. Details is filled
                // from the default phone, and Name only when it is empty.
                IContact resolvedContact = this.contactsProvider.Contacts.ThreadSafeFirstOrDefault(c => c.UUID == item.ID);
                if (resolvedContact != null)
                {
                    if (resolvedContact.DefaultPhone != null)
                    {
                        item.Details = resolvedContact.DefaultPhone.Number;
                    }

                    if (string.IsNullOrEmpty(item.Name))
                    {
                        item.Name = ContactViewModelBase.GetDisplayName(resolvedContact);
                    }

                    collection.Add(resolvedContact);
                }
            }
            else
            {
                // First, try to get the contacts by UUID
                // Otherwise fall back on the Details and try to resolve it that way.
                IContact resolvedContact = this.contactsProvider.Contacts.GetByUUID(item.ContactUUID);
                if (resolvedContact != null)
                {
                    collection.Add(resolvedContact);
                }
                else
                {
                    // Falls back to a number lookup when no contact has the stored UUID. The
                    // result may hold several contacts, or be null.
                    collection = this.contactsProvider.Contacts.GetByNumber(item.Details);
                }
            }

            if (collection != null && collection.Count > 0)
            {
                // Exactly one match links the contact and records its UUID. Two or more only set
                // ContactNumberIsNotUnique and leave Contact as it was. No match clears Contact.
                if (collection.Count == 1)
                {
                    item.Contact = collection[0];
                    item.ContactUUID = collection[0].UUID;
                }
                else
                {
                    item.ContactNumberIsNotUnique = true;
                }
            }
            else
            {
                if (item.Contact != null)
                {
                    item.Contact = null;
                }
            }
        }

        private void StartSynchronizationThread()
        {
            if (this.synchronizationThread != null)
            {
                // Any earlier thread is aborted before the field is replaced, so only one
                // synchronization thread is referenced.
                this.synchronizationThread.Abort();
            }

            this.synchronizationThread = new Thread(this.SynchronizeQuickTransferItems);
            // As a background thread it does not keep the process alive at shutdown.
            this.synchronizationThread.IsBackground = true;
            this.synchronizationThread.Name = "QuickTransferItemSynchronizationThread";
            this.synchronizationThread.Start();
        }

        private void TerminateSynchronizationThread()
        {
            if (this.terminiateEvent != null)
            {
                this.terminiateEvent.Set();
            }

            if (this.synchronizationThread != null
                && this.synchronizationThread.IsAlive)
            {
                // Waits up to 5000 ms for the thread to see the stop signal. The field is cleared
                // only when the thread was still alive at this check.
                this.synchronizationThread.Join(5000);
                this.synchronizationThread = null;
            }

        }
    }
}
