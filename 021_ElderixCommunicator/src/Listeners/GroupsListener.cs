namespace Elderix.Communicator.Listeners
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Threading.Tasks;
    using Common.Logging;
    using GalaSoft.MvvmLight.Messaging;
    using Elderix.Communicator.DataProviders;
    using Elderix.Communicator.ExtensionMethods;
    using Elderix.Communicator.Messaging;
    using Elderix.Communicator.Models;
    using Elderix.Communicator.WebServices;

    /// <summary>
    /// Starts a thread for synchronizing groups.
    /// </summary>
    public class GroupsListener
    {
        private readonly ILog logger = LogManager.GetLogger<GroupsListener>();
        private readonly IContactsProvider contactsProvider;
        private IWebServicesService webServicesService;

        /// <summary>
        /// The groups are read from the server after the log-in, and again once the corporate
        /// contacts are synchronized, so that their members can be found among the contacts.
        /// </summary>
        public GroupsListener(IContactsProvider contactsProvider, IWebServicesService webServicesService)
        {
            this.contactsProvider = contactsProvider;
            this.webServicesService = webServicesService;
            Messenger.Default.ThreadSafeRegister<CredentialsValidatedMessage>(this, m => Task.Factory.StartNew(this.SynchronizeGroups));
            Messenger.Default.ThreadSafeRegister<CorporateContactsSyncFinishedMessage>(this, m => Task.Factory.StartNew(this.SynchronizeGroups));
        }

        ~GroupsListener()
        {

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

                    group.Members.RemoveAll(m => m is IContact && !memberIDs.Contains(((IContact)m).UUID));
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

        private static bool IsServerGroup(IContactGroup group)
        {
            return group.GroupType == GroupType.Personal || group.GroupType == GroupType.LoginNotify;
        }
    }
}
