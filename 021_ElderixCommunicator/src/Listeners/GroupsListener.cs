namespace Elderix.Communicator.Listeners
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using System.Threading.Tasks;
    using System.Xml.Linq;
    using Common.Logging;
    using GalaSoft.MvvmLight.Messaging;
    using Elderix.Communicator.DataProviders;
    using Elderix.Communicator.ExtensionMethods;
    using Elderix.Communicator.Gateways;
    using Elderix.Communicator.Messaging;
    using Elderix.Communicator.Models;
    using Elderix.Communicator.Services;
    using Elderix.Communicator.Settings;
    using Elderix.Communicator.Views;
    using Elderix.Communicator.WebServices;
    using SyriFen.YA3.DataProviders;

    /// <summary>
    /// Starts a thread for synchronizing groups.
    /// </summary>
    public class GroupsListener
    {
        private readonly ILog logger = LogManager.GetLogger<GroupsListener>();
        private readonly IAccountProvider accountProvider;
        private readonly IContactsProvider contactsProvider;
        private readonly IJsonSerializationGateway jsonGateway;
        private IWebServicesService webServicesService;

        private readonly object synchronizationLock = new object();

        /// <summary>
        /// After the log-in, and when a resynchronization is asked for, the corporate directory
        /// and then the contact groups (whose members are found among the contacts) are read from
        /// the server. Without the contact database the user's own contacts and their groups are
        /// kept in files (SaveContactsMessage).
        /// </summary>
        public GroupsListener(IAccountProvider accountProvider, IContactsProvider contactsProvider, IJsonSerializationGateway jsonGateway, IWebServicesService webServicesService)
        {
            this.accountProvider = accountProvider;
            this.contactsProvider = contactsProvider;
            this.jsonGateway = jsonGateway;
            this.webServicesService = webServicesService;
            Messenger.Default.ThreadSafeRegister<CredentialsValidatedMessage>(this, m => Task.Factory.StartNew(this.Synchronize));
            Messenger.Default.ThreadSafeRegister<SynchronizeContactsMessage>(this, m => Task.Factory.StartNew(this.Synchronize));
            Messenger.Default.ThreadSafeRegister<SaveContactsMessage>(this, m => Task.Factory.StartNew(this.SaveLocalContacts));
        }

        ~GroupsListener()
        {

        }

        private void Synchronize()
        {
            lock (this.synchronizationLock)
            {
                string error = this.SynchronizeCorporateContacts();
                var savedGroupMembers = this.LoadLocalContacts();
                this.SynchronizeGroups();
                foreach (var group in this.contactsProvider.ContactHierarchy.ToList().OfType<IContactGroup>())
                {
                    List<string> memberIDs;
                    if (savedGroupMembers.TryGetValue(group.ID, out memberIDs))
                    {
                        group.Members.AddRange(memberIDs.Select(id => this.contactsProvider.Contacts.GetByUUID(id)).Where(c => c != null && !group.Members.Contains(c)).ToList());
                    }
                }

                this.EnableLegacyLoginNotifies();
                this.contactsProvider.InitialCorporateContactsSyncComplete = true;
                Messenger.Default.ThreadSafeSend(new CorporateContactsSyncFinishedMessage(error));
            }
        }

        /// <summary>
        /// The corporate directory's changes since the last synchronization with this server (all
        /// of it after a change of server or a large change) go into the contact store; the
        /// contacts are then read from the store. Returns the error, if any.
        /// </summary>
        private string SynchronizeCorporateContacts()
        {
            try
            {
                var settings = ApplicationSettings.Default;
                using (var store = new SQLContactProvider(settings.ContactDBPath, settings.ContactDBName, settings.ContactTable))
                {
                    store.IsDataPopulated(settings.ContactTable);
                    bool sameServer = settings.LastContactSyncServer == this.webServicesService.ServiceHostname;
                    bool isDeltaBig;
                    var sync = this.webServicesService.DownloadContactsZip(sameServer ? settings.LastContactSyncPerformed : DateTime.MinValue, out isDeltaBig);
                    if (sync != null)
                    {
                        if (!sameServer || isDeltaBig)
                        {
                            store.DeleteCorporateContacts();
                        }
                        else
                        {
                            // A contact sent again (changed) loses its rows before it is inserted again.
                            sync.contacts?.ForEach(c => store.DeleteContactFromUUIDs(c.id));
                        }

                        if (sync.deletedContactIds != null && sync.deletedContactIds.Count > 0)
                        {
                            store.DeleteContactsFromUUIDs(string.Join(",", sync.deletedContactIds.Select(id => "'" + id.Replace("'", "''") + "'")));
                        }

                        // A failed insert keeps the last synchronization's time and server, so the
                        // next synchronization sends these contacts again.
                        if (sync.contacts == null || sync.contacts.Count == 0 || store.InsertServerContactsInformation(sync.contacts))
                        {
                            settings.LastContactSyncPerformed = sync.timeStamp;
                            settings.LastContactSyncServer = this.webServicesService.ServiceHostname;
                            settings.Save();
                        }
                    }

                    var contacts = store.GetAllContacts(false).Concat(store.GetAllLoaclContacts()).Where(c => c != null).ToList();
                    var storedIDs = new HashSet<string>(contacts.Select(c => c.UUID));
                    // The sent contacts' copies go too, replaced by the ones read back.
                    var sentIDs = new HashSet<string>(sync?.contacts?.Select(c => c.id) ?? Enumerable.Empty<string>(), StringComparer.OrdinalIgnoreCase);
                    this.contactsProvider.Contacts.RemoveAll(c => c.ContactType == ContactType.Corporate && (!storedIDs.Contains(c.UUID) || sentIDs.Contains(c.UUID)));
                    var knownIDs = new HashSet<string>(this.contactsProvider.Contacts.ToList().Select(c => c.UUID), StringComparer.OrdinalIgnoreCase);
                    this.contactsProvider.Contacts.AddRange(contacts.Where(n => !knownIDs.Contains(n.UUID)).ToList());
                }

                // The user's own contact is the directory contact of the account.
                this.accountProvider.AccountContact = this.contactsProvider.Contacts.GetByUUID(this.accountProvider.AccountInfo.ContactID);

                return string.Empty;
            }
            catch (Exception e)
            {
                this.logger.Error("Failed to synchronize the corporate contacts.", e);
                return e.Message;
            }
        }

        /// <summary>
        /// The server's contact groups replace the known ones in the contact tree (matched by ID:
        /// new ones added, known ones renamed, server groups gone from the server removed), each
        /// with the contacts the server lists as its members.
        /// </summary>
        private void SynchronizeGroups()
        {
            try
            {
                IList<IContactGroup> serverGroups = this.webServicesService.GetContactGroups();
                if (serverGroups == null)
                {
                    return;
                }

                var hierarchy = this.contactsProvider.ContactHierarchy;
                hierarchy.RemoveAll(m => m is IContactGroup && IsServerGroup((IContactGroup)m) && !serverGroups.Any(g => g.ID == m.ID));
                foreach (IContactGroup serverGroup in serverGroups)
                {
                    long groupID;
                    IList<string> memberIDs = long.TryParse(serverGroup.ID, out groupID) ? this.webServicesService.GetContactGroupMembers(groupID) : new List<string>();
                    var group = hierarchy.FindFirst(m => m is IContactGroup && m.ID == serverGroup.ID) as IContactGroup;
                    if (group == null)
                    {
                        group = serverGroup;
                        group.Order = ContactGroup.CalculateNextOrder(hierarchy.ToList());
                        hierarchy.Add(group);
                    }
                    else
                    {
                        group.Name = serverGroup.Name;
                        group.GroupType = serverGroup.GroupType;
                    }

                    group.Members.RemoveAll(m => m is IContact && !IsLocalContact((IContact)m) && !memberIDs.Contains(((IContact)m).UUID));
                    foreach (string memberID in memberIDs)
                    {
                        IContact contact = this.contactsProvider.Contacts.GetByUUID(memberID);
                        if (contact != null && !group.Members.Contains(contact))
                        {
                            group.Members.Add(contact);
                        }
                    }
                }

                Messenger.Default.ThreadSafeSend(new RefreshContactsViewMessage());
            }
            catch (Exception e)
            {
                this.logger.Error("Failed to synchronize the contact groups.", e);
            }
        }

        private static bool IsLocalContact(IContact contact)
        {
            return contact.ContactType != ContactType.Corporate && contact.ContactType != ContactType.PIM;
        }

        /// <summary>
        /// Adds the saved own contacts (without the contact database) and returns the saved
        /// members of each group by group ID.
        /// </summary>
        private Dictionary<string, List<string>> LoadLocalContacts()
        {
            var settings = ApplicationSettings.Default;
            if (!settings.SaveContactInDB)
            {
                try
                {
                    var saved = this.jsonGateway.DeserializeObjectFromFile<List<IContact>>(settings.ContactDataFilePath);
                    if (saved != null)
                    {
                        this.contactsProvider.Contacts.AddRange(saved.Where(c => c != null && this.contactsProvider.Contacts.GetByUUID(c.UUID) == null).ToList());
                    }

                    return this.jsonGateway.DeserializeObjectFromFile<Dictionary<string, List<string>>>(settings.ContactGroupDataFilePath) ?? new Dictionary<string, List<string>>();
                }
                catch (Exception e)
                {
                    this.logger.Error("Failed to load the saved contacts.", e);
                }
            }

            return new Dictionary<string, List<string>>();
        }

        private void SaveLocalContacts()
        {
            var settings = ApplicationSettings.Default;
            try
            {
                this.jsonGateway.SerializeObjectToFile(settings.ContactDataFilePath, this.contactsProvider.Contacts.ToList().Where(IsLocalContact).ToList());
                this.jsonGateway.SerializeObjectToFile(
                    settings.ContactGroupDataFilePath,
                    this.contactsProvider.ContactHierarchy.ToList().OfType<IContactGroup>().GroupBy(g => g.ID)
                        .ToDictionary(g => g.Key, g => g.SelectMany(group => group.Members.ToList()).OfType<IContact>().Where(IsLocalContact).Select(c => c.UUID).ToList()));
            }
            catch (Exception e)
            {
                this.logger.Error("Failed to save the contacts.", e);
            }
        }

        /// <summary>
        /// The contacts the legacy client notified the user of at their log-in join the login
        /// notify group, once: the file the settings upgrader wrote is deleted when it has been read.
        /// </summary>
        private void EnableLegacyLoginNotifies()
        {
            string filePath = Path.Combine(ApplicationSettings.Default.UserDataDirectory, "legacyloginnotifies.xml");
            if (!File.Exists(filePath))
            {
                return;
            }

            try
            {
                var contacts = XDocument.Load(filePath).Descendants("uuid").Select(e => this.contactsProvider.Contacts.GetByUUID(e.Value)).Where(c => c != null).ToList();
                ServiceLocator.Get<IContactActions>().EnableLoginNotify(contacts);
                File.Delete(filePath);
            }
            catch (Exception e)
            {
                this.logger.Error("Failed to enable the legacy login notifications.", e);
            }
        }

        private static bool IsServerGroup(IContactGroup group)
        {
            return group.GroupType == GroupType.Personal || group.GroupType == GroupType.LoginNotify;
        }
    }
}
