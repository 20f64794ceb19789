/*
 * Keeps launch pad items in step with the server on a dedicated background thread and ties each
 * item to a contact by its number. Message handlers start the thread after credentials are
 * validated while online, restart it when the connection returns and stop it when it drops, and
 * persist the items on request. The terminate event is the stop signal: it is set before a join
 * and reset before a restart. Two recursive helpers walk the nested groups, one finding an item by
 * ID and the other dropping corporate items the server no longer lists.
 */
namespace Elderix.Communicator.Listeners
{
    using System;
    using System.Linq;
    using System.Threading;
    using System.Threading.Tasks;

    using Common.Logging;

    using GalaSoft.MvvmLight.Messaging;

    using Elderix.Communicator.Collections;
    using Elderix.Communicator.DataProviders;
    using Elderix.Communicator.ExtensionMethods;
    using Elderix.Communicator.Gateways;
    using Elderix.Communicator.Messaging;
    using Elderix.Communicator.Models;
    using Elderix.Communicator.Settings;
    using Elderix.Communicator.WebServices;
    using Elderix.Communicator.WebServices.UCSWebService;

    /// <summary>
    /// Starts a thread for synchronizing launch pad items.
    /// </summary>
    public partial class LaunchPadListener
    {
        private readonly IContactsProvider contactsProvider;
        private readonly IJsonSerializationGateway jsonGateway;
        private readonly ILaunchPadProvider launchPadProvider;
        private readonly IStateProvider stateProvider;
        private readonly ILog logger = LogManager.GetLogger<LaunchPadListener>();
        /// <summary>
        /// Holds the last started thread, which may already have exited, since termination clears
        /// only live ones.
        /// </summary>
        private Thread synchronizationThread;
        /// <summary>
        /// This is a manual-reset event, so once set it stays signalled for any waiter until the
        /// online handler resets it.
        /// </summary>
        private ManualResetEvent terminiateEvent;
        private IWebServicesService webServicesService;

        public LaunchPadListener(IContactsProvider contactsProvider, IJsonSerializationGateway jsonGateway, ILaunchPadProvider launchPadProvider, IStateProvider stateProvider, IWebServicesService webServicesService)
        {
            this.contactsProvider = contactsProvider;
            this.jsonGateway = jsonGateway;
            this.launchPadProvider = launchPadProvider;
            this.stateProvider = stateProvider;
            this.webServicesService = webServicesService;
            this.terminiateEvent = new ManualResetEvent(false);

            Messenger.Default.ThreadSafeRegister<ApplicationTerminatingMessage>(this, this.HandleApplicationTerminating);
            Messenger.Default.ThreadSafeRegister<CredentialsValidatedMessage>(this, this.HandleCredentialsValidated);
            Messenger.Default.ThreadSafeRegister<SaveLaunchPadItemsMessage>(this, this.HandleSaveLaunchPadItems);
        }

        /// <summary>
        /// Contacts are resolved on a thread-pool task, which leaves the sender free while the
        /// items are matched.
        /// </summary>
        private void HandleCorporateContactsSyncFinished(CorporateContactsSyncFinishedMessage message)
        {
            Task.Factory.StartNew(() => this.ResolveContacts(this.launchPadProvider.LaunchPadItems));
        }

        private void HandleCredentialsValidated(CredentialsValidatedMessage message)
        {
            // Nothing is started while offline.
            if (this.stateProvider.IsOnline)
            {
                this.StartSynchronizationThread();
            }
        }

        private void HandleSaveLaunchPadItems(SaveLaunchPadItemsMessage message)
        {
            // Serialize Launchpad Items to file. Solving lost data issue when starting the application or logout.
            //Communicator.exe Error: 0 : The access control list (ACL) structure is invalid.
            //Communicator.exe Error: 0 : An item with the same key has already been added.
            this.SerializeLaunchPadItems();
        }

        private void HandleOfflineStateChanged(OfflineStateChangedMessage message)
        {
            if (message.IsOnline == true)
            {
                // The reset comes first so that a thread started next does not see the signal left
                // by the last termination.
                this.terminiateEvent.Reset();

                // Starts only when no live thread is held. A thread that had already exited
                // may still be referenced, because termination clears only live threads.
                if (this.synchronizationThread == null || !this.synchronizationThread.IsAlive)
                {
                    this.StartSynchronizationThread();
                }
            }
            else
            {
                // When keeping the thread, it causes issues after SfB signout because
                // the thread is hitting Contact Provider with SfB provider zero length
                // list and a thread for that is started
                this.TerminateSynchronizationThread();
            }
        }

        /// <summary>
        /// An empty Details always clears the contact. Otherwise one match sets it, several set
        /// ContactNumberIsNotUnique and keep any earlier contact, and none clears it. For example,
        /// a number shared by two contacts leaves the item with whatever contact it had before.
        /// </summary>
        private void ResolveContact(LaunchPadItem item)
        {
            if (!object.Equals(item, null))
            {
                if (string.IsNullOrEmpty(item.Details))
                {
                    item.Contact = null;
                }
                else
                {
                    // The last argument is true here, whereas the message entries' lookup passes
                    // false.
                    var contacts = this.contactsProvider.Contacts.GetByNumber(item.Details, null, "", true);
                    if (contacts != null && contacts.Count > 0)
                    {
                        if (contacts.Count == 1)
                        {
                            item.Contact = contacts[0];
                            this.logger.InfoFormat(" Single contact {0} resolved by number {1} and name -- {2} ", item.Contact.UUID + "--" + item.Contact.FirstName + "--" + item.Contact.LastName, item.Details, item.Name);
                        }
                        else
                        {
                            item.ContactNumberIsNotUnique = true;
                        }
                    }
                    else if (item.Contact != null)
                    {
                        item.Contact = null;
                    }
                }
            }
        }

        private void StartSynchronizationThread()
        {
            // Any earlier thread is aborted before a fresh one replaces it in the field.
            if (this.synchronizationThread != null)
            {
                this.synchronizationThread.Abort();
            }

            // The thread is a background thread, so if it is still running it does not keep the
            // process alive at exit.
            this.synchronizationThread = new Thread(new ThreadStart(this.SynchronizeLaunchPadItems))
            {
                IsBackground = true,
                Name = "LaunchPadItemSynchronizationThread"
            };

            this.synchronizationThread.Start();
        }

        private void TerminateSynchronizationThread()
        {
            if (this.terminiateEvent != null)
            {
                // Signals the loop to stop before the join, so the wait below can end early.
                this.terminiateEvent.Set();
            }

            if (this.synchronizationThread != null && this.synchronizationThread.IsAlive == true)
            {
                // Waits at most 5000 ms, then clears the reference even if the thread is still
                // running.
                this.synchronizationThread.Join(5000);
                this.synchronizationThread = null;
            }
        }

        /// <summary>
        /// Searches depth-first. Items are compared by ID in list order and groups are searched as
        /// they are met, so the first match in that order wins; the result is null when nothing
        /// matches.
        /// </summary>
        private ILaunchPadMember FindLaunchPadItem(ThreadSafeObservableCollection<ILaunchPadMember> list, string key)
        {
            ILaunchPadMember item = null;

            foreach (ILaunchPadMember m in list)
            {
                if (m is LaunchPadItem)
                {
                    if (m.ID != key)
                    {
                        continue;
                    }

                    item = m;
                    break;
                }
                else if (m is LaunchPadGroup)
                {
                    item = this.FindLaunchPadItem((m as LaunchPadGroup).Items, key);
                    if (item != null)
                    {
                        break;
                    }
                }
            }

            return item;
        }

        /// <summary>
        /// Removes corporate items whose ID matches no server entry, at any depth. Groups
        /// themselves are never removed, and non-corporate items are kept.
        /// </summary>
        private void RemoveDeletedServerItems(ThreadSafeObservableCollection<ILaunchPadMember> list, LaunchPads serverItems)
        {
            for (int i = 0; i < list.Count; ++i)
            {
                if (list[i] is LaunchPadItem)
                {
                    if (!(list[i] as LaunchPadItem).IsCorporateMember)
                    {
                        continue;
                    }

                    // Server IDs are rebuilt as tenant UUID, a colon and the numeric id, so tenant
                    // "t1" with id 42 gives "t1:42".
                    var serverLaunchPadItem = serverItems.FirstOrDefault(m => list[i].ID == m.tenantUuid + ":" + m.id.ToString());
                    if (serverLaunchPadItem == null)
                    {
                        this.logger.InfoFormat("Removing server item: {0}", list[i].ID);
                        list.RemoveAt(i);

                        // Stepping back keeps the element that moved into slot i from being
                        // skipped.
                        --i;
                    }
                }
                else
                {
                    var group = list[i] as LaunchPadGroup;
                    if (group != null)
                    {
                        this.RemoveDeletedServerItems(group.Items, serverItems);
                    }
                }
            }
        }
    }
}
