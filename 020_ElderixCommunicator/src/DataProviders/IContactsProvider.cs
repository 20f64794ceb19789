/*
 * Change-notifying contract for contacts: observable collections for Contacts, ContactHierarchy
 * and UnknownChatContacts, a corporate-sync-complete flag, and LocalContacts as a plain List that
 * its setter can replace wholesale.
 */
using System.Collections.Generic;
using Elderix.Communicator.Collections;
using Elderix.Communicator.Models;
using System.ComponentModel;

namespace Elderix.Communicator.DataProviders
{
    public interface IContactsProvider : INotifyPropertyChanged
    {
        ThreadSafeObservableCollection<IContact> Contacts { get; }
        ThreadSafeObservableCollection<IContactGroupMember> ContactHierarchy { get; }
        bool InitialCorporateContactsSyncComplete { get; set; }
        ThreadSafeObservableCollection<IContact> UnknownChatContacts { get; }
        List<IContact> LocalContacts { get; set; }
    }
}
