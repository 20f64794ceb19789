// Stand-in for the Office/Lync UC API interop assembly (Microsoft.Office.Uc): contacts, contact
// endpoints, groups, information and setting dictionaries, subscriptions and the contact manager
// with their event interfaces. Declarations only: Office (the caller) does not run here.
namespace Microsoft.Office.Uc
{
    /// <summary>
    /// Group declares no members in this stub, unlike the UC API's group, which exposes members
    /// such as the group's name and id.
    /// </summary>
    public interface Group
    {
    }

    public interface DistributionGroup : Group
    {
    }

    public interface GroupCollection
    {
        int Count { get; }
    }

    public interface SearchFields
    {
    }

    public interface ContactSettingDictionary
    {
        int Count { get; }
    }

    public interface IContactInformationDictionary
    {
        bool ContainsKey(ContactInformationType _key);
        int Count { get; }
        ContactInformationType GetKeyAt(int _index);
        object GetValueAt(int _index);
        ContactInformationType[] Keys { get; }
        bool TryGetValue(ContactInformationType _key, out object _value);
        object[] Values { get; }
        object this[ContactInformationType _key] { get; }
    }

    public interface ContactInformationDictionary : IContactInformationDictionary
    {
    }

    public interface IContactEndpoint
    {
        bool CanStart(ModalityTypes _modalityTypes);
        string DisplayName { get; }
        ContactEndpointType Type { get; }
        string Uri { get; }
    }

    public interface ContactEndpoint : IContactEndpoint
    {
    }

    public interface IContact
    {
        ContactInformationDictionary BatchGetContactInformation(ContactInformationType[] _contactInformationTypes);
        bool CanChangeSetting(ContactSetting _contactSetting);
        bool CanMoveToGroup(Group _targetGroup, Group _sourceGroup);
        bool CanStart(ModalityTypes _modalityTypes);
        AsynchronousOperation ChangeSetting(ContactSetting _contactSettingType, object _contactSettingValue, object _contactCallback, object _state);
        ContactManager ContactManager { get; }
        ContactEndpoint CreateContactEndpoint(string _telephoneUri);
        GroupCollection CustomGroups { get; }
        object GetContactInformation(ContactInformationType _contactInformationType);
        ContactInformationDictionary GetMultipleContactInformation(ContactInformationType[] _contactInformationTypes);
        AsynchronousOperation GetOrganizationInformation(OrganizationStructureTypes _orgInfoTypes, object _contactCallback, object _state);
        AsynchronousOperation MoveToGroup(Group _targetGroup, Group _sourceGroup, object _contactCallback, object _state);
        ContactSettingDictionary Settings { get; }
        UnifiedCommunicationType UnifiedCommunicationType { get; }
        string Uri { get; }
    }

    public interface _IContactEvents
    {
        void OnContactInformationChanged(Contact _source, object _eventData);
        void OnSettingChanged(Contact _source, object _eventData);
        void OnUriChanged(Contact _source, object _eventData);
    }

    public interface _IContactEvents_Event
    {
        event _IContactEvents_OnContactInformationChangedEventHandler OnContactInformationChanged;
        event _IContactEvents_OnSettingChangedEventHandler OnSettingChanged;
        event _IContactEvents_OnUriChangedEventHandler OnUriChanged;
    }

    public interface Contact : IContact, _IContactEvents_Event
    {
    }

    public interface ContactSubscription
    {
        void AddContact(Contact _contact);
        void RemoveContact(Contact _contact);
    }

    public interface IContactManager
    {
        AsynchronousOperation AddCustomGroup(string _customGroupName, object _contactsAndGroupsCallback, object _state);
        AsynchronousOperation AddDistributionGroup(DistributionGroup _distributionGroup, object _contactsAndGroupsCallback, object _state);
        ContactSubscription CreateSubscription();
        Contact GetContactByTel(string _telUri);
        Contact GetContactByUri(string _contactUri);
        string GetExpertSearchQueryString(string _searchString);
        SearchFields GetSearchFields();
        string GetSearchProviderID(SearchProviders _provider);
        SearchProviderStatusType GetSearchProviderStatus(SearchProviders _provider);
        Contact GetSelfContact();
        GroupCollection Groups { get; }
        AsynchronousOperation Lookup(string _lookupString, object _contactsAndGroupsCallback, object _state);
        AsynchronousOperation RemoveContactFromAllGroups(Contact _contact, object _contactsAndGroupsCallback, object _state);
        AsynchronousOperation RemoveGroup(Group _group, object _contactsAndGroupsCallback, object _state);
        void ResumeSubscriptions();
        AsynchronousOperation Search(string _searchString, SearchProviders _providers, SearchFields _searchFields, SearchOptions _searchOptions, uint _maxResults, object _contactsAndGroupsCallback, object _state);
        void SuspendSubscriptions();
    }

    public interface _IContactManagerEvents
    {
        void OnGroupAdded(ContactManager _source, object _eventData);
        void OnGroupRemoved(ContactManager _source, object _eventData);
        void OnSearchProviderStateChanged(ContactManager _source, object _eventData);
    }

    public interface _IContactManagerEvents_Event
    {
        event _IContactManagerEvents_OnGroupAddedEventHandler OnGroupAdded;
        event _IContactManagerEvents_OnGroupRemovedEventHandler OnGroupRemoved;
        event _IContactManagerEvents_OnSearchProviderStateChangedEventHandler OnSearchProviderStateChanged;
    }

    public interface ContactManager : IContactManager, _IContactManagerEvents_Event
    {
    }
}
