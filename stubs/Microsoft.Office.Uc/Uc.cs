// Stand-in for the Office/Lync UC API interop assembly (Microsoft.Office.Uc): the coclass
// interfaces, their I-interfaces, source (event) interfaces, event delegates and enums that the
// client's Office integration implements to act as Office's IM provider. Declarations only:
// Office (the caller) is a host that does not run here. The interfaces whose id the client's
// OfficeIntegration names carry it, as COM interfaces; the others have no id here (see README).
using System;
using System.Runtime.InteropServices;

namespace Microsoft.Office.Uc
{
    public enum OIInterface { oiInterfaceILyncClient = 1, oiInterfaceIAutomation = 2 }

    [Flags]
    public enum OIFeature { oiFeatureNonBuddyPresence = 1, oiFeatureFastSearch = 2, oiFeaturePersistentConversation = 4, oiFeatureQuickContacts = 8, oiFeatureFreeBusyPresence = 16 }

    [Flags]
    public enum ModalityTypes { ucModalityNone = 0, ucModalityInstantMessage = 1, ucModalityAudioVideo = 2, ucModalityContentSharing = 4 }

    /// <summary>
    /// Only five of the UC API's contact information types are declared here; the library's enum
    /// has many more.
    /// </summary>
    public enum ContactInformationType { ucPresenceAvailability = 0, ucPresenceActivity = 1, ucPresenceDisplayName = 10, ucPresenceEmailAddresses = 12, ucPresencePhones = 27 }

    public enum ContactSetting { ucContactSettingNone = 0 }

    public enum ContactEndpointType { ucContactEndpointTypeWorkPhone = 0, ucContactEndpointTypeMobilePhone = 1, ucContactEndpointTypeHomePhone = 2, ucContactEndpointTypeOtherPhone = 3 }

    public enum UnifiedCommunicationType { ucUnifiedCommunicationNotEnabled = 0, ucUnifiedCommunicationEnabled = 1, ucUnifiedCommunicationUnknown = 2 }

    public enum OrganizationStructureTypes { ucOrganizationStructureTeam = 1, ucOrganizationStructureManagement = 2 }

    [Flags]
    public enum SearchProviders { ucSearchProviderDefault = 0, ucSearchProviderExpertSearch = 1, ucSearchProviderGlobalAddressList = 2 }

    public enum SearchProviderStatusType { ucSearchProviderStatusUnknown = 0, ucSearchProviderStatusSyncing = 1, ucSearchProviderStatusSynced = 2 }

    [Flags]
    public enum SearchOptions { ucSearchOptionsNone = 0 }

    [Flags]
    public enum AutomationModalities { uiaConversationModeInstantMessage = 1, uiaConversationModeAudio = 2, uiaConversationModeVideo = 4 }

    public enum AutomationModalitySettings { uiaConversationContextRemoteEndpointUri = 0, uiaConversationContextSubject = 1 }

    public enum ClientState { ucClientStateSignedOut = 0, ucClientStateSignedIn = 1 }

    public delegate void _IUCOfficeIntegrationEvents_OnShuttingDownEventHandler();
    public delegate void _IContactEvents_OnContactInformationChangedEventHandler(Contact _source, object _eventData);
    public delegate void _IContactEvents_OnSettingChangedEventHandler(Contact _source, object _eventData);
    public delegate void _IContactEvents_OnUriChangedEventHandler(Contact _source, object _eventData);
    public delegate void _IContactManagerEvents_OnGroupAddedEventHandler(ContactManager _source, object _eventData);
    public delegate void _IContactManagerEvents_OnGroupRemovedEventHandler(ContactManager _source, object _eventData);
    public delegate void _IContactManagerEvents_OnSearchProviderStateChangedEventHandler(ContactManager _source, object _eventData);

    [ComImport, Guid("6A222195-F65E-467F-8F77-EB180BD85288"), InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IUCOfficeIntegration
    {
        string GetAuthenticationInfo(string pversion);
        object GetInterface(string pVersion, OIInterface pInterface);
        OIFeature GetSupportedFeatures(string pversion);
    }

    public interface _IUCOfficeIntegrationEvents
    {
        void OnShuttingDown();
    }

    public interface _IUCOfficeIntegrationEvents_Event
    {
        event _IUCOfficeIntegrationEvents_OnShuttingDownEventHandler OnShuttingDown;
    }

    [ComImport, Guid("6A222195-F65E-467F-8F77-EB180BD85288")]
    public interface UCOfficeIntegration : IUCOfficeIntegration, _IUCOfficeIntegrationEvents_Event
    {
    }

    public interface ILyncClient
    {
        ContactManager ContactManager { get; }
        string Uri { get; }
        ClientState State { get; }
    }

    public interface LyncClient : ILyncClient
    {
    }

    public interface IAsynchronousOperation
    {
        object AsyncState { get; }
        void CancelOperation();
        int DiagnosticCode { get; }
        bool IsCancelable { get; }
        bool IsCompleted { get; }
        bool IsSucceeded { get; }
        int StatusCode { get; }
    }

    public interface AsynchronousOperation : IAsynchronousOperation
    {
    }

    public interface _IContactsAndGroupsCallback
    {
        void OnLookup(ContactManager _source, object _lookupResult, AsynchronousOperation _asyncOperation);
    }

    public interface Conversation
    {
    }

    public interface ConversationWindow
    {
    }

    public interface IAutomation
    {
        ConversationWindow GetConversationWindow(Conversation _conversation);
        ConversationWindow JoinConference(string _conferenceUrl);
        AsynchronousOperation JoinConferenceEx(string _conferenceUrl, int _parentHWND, object _callback, object _state);
        void LaunchAddContactWizard(string _contactEmail);
        ConversationWindow StartConversation(AutomationModalities _conversationModes, string[] _participantUris, AutomationModalitySettings[] _contextTypes, object[] _contextDatas);
        AsynchronousOperation StartConversationEx(AutomationModalities _conversationModes, string[] _participantUris, AutomationModalitySettings[] _contextTypes, object[] _contextDatas, object _callback, object _state);
    }

    public interface Automation : IAutomation
    {
    }
}
