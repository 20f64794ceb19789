/*
 * Serves as the single contact manager the UC client talks to, caching one UCContact per address
 * string. Instance creates it on first use. GetContactByUri and background Lookup operations both
 * go through LookupAndCreateContactByAddr, so the same address always yields the same contact
 * object. Lookup returns a UCAsynchronousOperation whose pool thread calls back into this cache.
 * The group events accept and discard handlers, and most other members throw
 * NotImplementedException.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using Microsoft.Office.Uc;

namespace Elderix.Communicator.OfficeIntegration
{
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.None)]
    [ComSourceInterfaces(typeof(ContactManager), typeof(_IContactManagerEvents))]
    public class UCContactManager : ContactManager, IContactManager, _IContactManagerEvents_Event
    {
        /// <summary>
        /// These accessors are empty: subscribing succeeds but the handler is dropped, so none of
        /// the three events reaches a subscriber.
        /// </summary>
        public event _IContactManagerEvents_OnGroupAddedEventHandler OnGroupAdded
        {
            add { }
            remove { }
        }

        public event _IContactManagerEvents_OnGroupRemovedEventHandler OnGroupRemoved
        {
            add { }
            remove { }
        }

        public event _IContactManagerEvents_OnSearchProviderStateChangedEventHandler OnSearchProviderStateChanged
        {
            add { }
            remove { }
        }

        /// <summary>
        /// Keyed by the exact address string with the default comparer, so addresses that differ
        /// only in case get separate contacts. Entries are never removed.
        /// </summary>
        Dictionary<string, Contact> m_Contacts;
        static UCContactManager instance = null;

        public static UCContactManager Instance
        {
            get
            {
                // Creates the instance on first access; later calls return the same object.
                if (null == instance)
                {
                    instance = new UCContactManager();
                }
                return instance;
            }
        }

        private UCContactManager()
        {
            m_Contacts = new Dictionary<string, Contact>();
        }

        public Contact LookupAndCreateContactByAddr(string pContactAddress)
        {
            // Null or empty addresses return null and are not cached.
            if (string.IsNullOrEmpty(pContactAddress))
            {
                return null;
            }

            if (m_Contacts.ContainsKey(pContactAddress))
            {
                return m_Contacts[pContactAddress];
            }

            // A new contact gets only its Uri; CanCall keeps its default of false.
            UCContact contact = new UCContact();
            contact.Uri = pContactAddress;
            m_Contacts.Add(pContactAddress, contact);

            return contact;
        }

        public AsynchronousOperation AddCustomGroup(string _customGroupName, object _contactsAndGroupsCallback, object _state)
        {
            throw new NotImplementedException();
        }

        public AsynchronousOperation AddDistributionGroup(DistributionGroup _distributionGroup, object _contactsAndGroupsCallback, object _state)
        {
            throw new NotImplementedException();
        }

        public ContactSubscription CreateSubscription()
        {
            // Returns a new subscription object on every call.
            return new UCContactSubscription();
        }

        public Contact GetContactByTel(string _telUri)
        {
            throw new NotImplementedException();
        }

        public Contact GetContactByUri(string _contactUri)
        {
            return LookupAndCreateContactByAddr(_contactUri);
        }

        public string GetExpertSearchQueryString(string _searchString)
        {
            throw new NotImplementedException();
        }

        public SearchFields GetSearchFields()
        {
            throw new NotImplementedException();
        }

        public string GetSearchProviderID(SearchProviders _provider)
        {
            throw new NotImplementedException();
        }

        public SearchProviderStatusType GetSearchProviderStatus(SearchProviders _provider)
        {
            throw new NotImplementedException();
        }

        public Contact GetSelfContact()
        {
            throw new NotImplementedException();
        }

        public GroupCollection Groups
        {
            // Returns a new group collection on each read.
            get { return new UCGroupCollection(); }
        }

        public AsynchronousOperation Lookup(string _lookupString, object _contactsAndGroupsCallback, object _state)
        {
            // The operation is returned right after being queued, so the callback may fire before
            // or after this method returns.
            UCAsynchronousOperation operation = new UCAsynchronousOperation(_contactsAndGroupsCallback, _state, _lookupString);
            operation.Start();
            return operation;
        }

        public AsynchronousOperation RemoveContactFromAllGroups(Contact _contact, object _contactsAndGroupsCallback, object _state)
        {
            throw new NotImplementedException();
        }

        public AsynchronousOperation RemoveGroup(Group _group, object _contactsAndGroupsCallback, object _state)
        {
            throw new NotImplementedException();
        }

        public void ResumeSubscriptions()
        {
            throw new NotImplementedException();
        }

        public AsynchronousOperation Search(string _searchString, SearchProviders _providers, SearchFields _searchFields, SearchOptions _searchOptions, uint _maxResults, object _contactsAndGroupsCallback, object _state)
        {
            throw new NotImplementedException();
        }

        public void SuspendSubscriptions()
        {
            throw new NotImplementedException();
        }
    }
}
