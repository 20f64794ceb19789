namespace Elderix.Communicator.Models
{
    using System.Collections.Generic;
    using System.Runtime.Serialization;

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [DataContract(Name = "AccountCredential", Namespace = "http://www.elderix.com/ucs/ws/model")]
    public partial class AccountCredential
    {
        [DataMember]
        public string userName { get; set; }

        [DataMember]
        public string password { get; set; }

        [DataMember]
        public string oldPassword { get; set; }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [DataContract(Name = "AccountInfo", Namespace = "http://www.elderix.com/ucs/ws/model")]
    public partial class AccountInfo
    {
        [DataMember]
        public string accountId { get; set; }

        [DataMember]
        public string contactId { get; set; }

        [DataMember]
        public string userName { get; set; }

        [DataMember]
        public string firstName { get; set; }

        [DataMember]
        public string lastName { get; set; }

        [DataMember]
        public string displayName { get; set; }

        [DataMember]
        public string domainLogin { get; set; }

        [DataMember]
        public string language { get; set; }

        [DataMember]
        public string timeZone { get; set; }

        [DataMember]
        public string tenantName { get; set; }

        [DataMember]
        public string deskPhone { get; set; }

        [DataMember]
        public string softPhone { get; set; }

        [DataMember]
        public string voiceMailNumber { get; set; }

        [DataMember]
        public string voiceMailbox { get; set; }

        [DataMember]
        public bool mustChangePassword { get; set; }

        [DataMember]
        public string countryCode { get; set; }

        [DataMember]
        public string diallingPrefix { get; set; }

        [DataMember]
        public int extensionLength { get; set; }

        [DataMember]
        public int accountCodeLength { get; set; }

        [DataMember]
        public string deskPhoneModel { get; set; }

        [DataMember]
        public string switchIP { get; set; }

        [DataMember]
        public int switchType { get; set; }

        [DataMember]
        public string pbxPublicIP { get; set; }

        [DataMember]
        public string oaiIP { get; set; }

        [DataMember]
        public string oaiPublicIP { get; set; }

        [DataMember]
        public string teleworkerIP { get; set; }

        [DataMember]
        public string pbxPNI { get; set; }

        [DataMember]
        public Elderix.Communicator.WebServices.UCSWebService.PbxType pbxType { get; set; }

        [DataMember]
        public string registrationCode { get; set; }

        [DataMember]
        public string voiceMailDID { get; set; }

        [DataMember]
        public int voiceMailType { get; set; }

        [DataMember]
        public string autoAttendantDID { get; set; }

        [DataMember]
        public string handOffFeatureCode { get; set; }

        [DataMember]
        public string sipConferenceFAC { get; set; }

        [DataMember]
        public int collabServerType { get; set; }

        [DataMember]
        public string collabUsername { get; set; }

        [DataMember]
        public int awcAudioIntegrationEnabled { get; set; }

        [DataMember]
        public bool autoAnswer { get; set; }

        [DataMember]
        public bool callForward { get; set; }

        [DataMember]
        public bool doNotDisturb { get; set; }

        [DataMember]
        public bool monitorUser { get; set; }

        [DataMember]
        public bool mobileAdministrator { get; set; }

        [DataMember]
        public bool onDemandPresence { get; set; }

        [DataMember]
        public bool teamworkMode { get; set; }

        [DataMember]
        public bool allowSecureConnectionFromLocator { get; set; }

        [DataMember]
        public bool canUploadDisplayPicture { get; set; }

        [DataMember]
        public bool canDownloadContactsFile { get; set; }

        [DataMember]
        public bool canUploadUsbConfiguration { get; set; }

        [DataMember]
        public bool canConfigureUsbDevice { get; set; }

        [DataMember]
        public bool enablePreferentialRoutingRules { get; set; }

        [DataMember]
        public bool e911Warning { get; set; }

        [DataMember]
        public bool sipTlsValidateCert { get; set; }

        [DataMember]
        public bool isDefaultProfile { get; set; }

        [DataMember]
        public bool isShowCompleteCallHistory { get; set; }

        [DataMember]
        public string webWindowUrl { get; set; }

        [DataMember]
        public bool webWindowAlwaysOn { get; set; }

        [DataMember]
        public bool webWindowUserModifiable { get; set; }

        [DataMember]
        public bool isVidyoServiceEnabled { get; set; }

        [DataMember]
        public string vidyoPortalUrl { get; set; }

        [DataMember]
        public string vidyoUserRoomId { get; set; }

        [DataMember]
        public string vidyoUserMemberId { get; set; }

        [DataMember]
        public CalendarInfo calendar { get; set; }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [DataContract(Name = "AccountIsMCAVideoCapable", Namespace = "http://www.elderix.com/ucs/ws/model")]
    public partial class AccountIsMCAVideoCapable
    {
        [DataMember]
        public string username { get; set; }

        [DataMember]
        public bool isVideoCapable { get; set; }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [DataContract(Name = "AccountPicture", Namespace = "http://www.elderix.com/ucs/ws/model")]
    public partial class AccountPicture
    {
        [DataMember]
        public byte[] picture { get; set; }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [DataContract(Name = "BusyReason", Namespace = "http://www.elderix.com/ucs/ws/model")]
    public partial class BusyReason
    {
        [DataMember]
        public int id { get; set; }

        [DataMember]
        public string name { get; set; }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [DataContract(Name = "CallLog", Namespace = "http://www.elderix.com/ucs/ws/model")]
    public partial class CallLog
    {
        [DataMember]
        public int id { get; set; }

        [DataMember]
        public Elderix.Communicator.WebServices.UCSWebService.CallLogType type { get; set; }

        [DataMember]
        public string number { get; set; }

        [DataMember]
        public string name { get; set; }

        [DataMember]
        public System.DateTime startTime { get; set; }

        [DataMember]
        public int duration { get; set; }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [DataContract(Name = "CalendarInfo", Namespace = "http://www.elderix.com/ucs/ws/model")]
    public partial class CalendarInfo
    {
        [DataMember]
        public int calendarType { get; set; }

        [DataMember]
        public bool statusEnabled { get; set; }

        [DataMember]
        public bool advisoryEnabled { get; set; }

        [DataMember]
        public bool impersonated { get; set; }

        [DataMember]
        public bool credentialsValid { get; set; }

        [DataMember]
        public long busyStatusId { get; set; }

        [DataMember]
        public long afterBusyStatusId { get; set; }

        [DataMember]
        public long outOfOfficeStatusId { get; set; }

        [DataMember]
        public long afterOutOfOfficeStatusId { get; set; }

        [DataMember]
        public string primaryEmailAddress { get; set; }

        [DataMember]
        public string userName { get; set; }

        [DataMember]
        public string password { get; set; }

        [DataMember]
        public bool serverCalendarAvailable { get; set; }

        [DataMember]
        public bool googleAvailable { get; set; }

        [DataMember]
        public string googleCalendarId { get; set; }

        [DataMember]
        public bool userActive { get; set; }

        [DataMember]
        public string inactiveReason { get; set; }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [DataContract(Name = "ChangeVideoPresResponse", Namespace = "http://www.elderix.com/ucs/ws/model")]
    public partial class ChangeVideoPresResponse
    {
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [DataContract(Name = "CommonResponse", Namespace = "http://www.elderix.com/ucs/ws/model")]
    public partial class CommonResponse
    {
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [DataContract(Name = "ContactSync", Namespace = "http://www.elderix.com/ucs/ws/model")]
    public partial class ContactSync
    {
        [DataMember]
        public Contacts contacts { get; set; }

        [DataMember]
        public ContactIds deletedContactIds { get; set; }

        [DataMember]
        public System.DateTime timeStamp { get; set; }

        [DataMember]
        public bool isDeltaBig { get; set; }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [DataContract(Name = "CorpContactGroup", Namespace = "http://www.elderix.com/ucs/ws/model")]
    public partial class CorpContactGroup
    {
        [DataMember]
        public long id { get; set; }

        [DataMember]
        public string name { get; set; }

        [DataMember]
        public Elderix.Communicator.WebServices.UCSWebService.CorpContactGroupType type { get; set; }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [DataContract(Name = "CorpContactGroupMember", Namespace = "http://www.elderix.com/ucs/ws/model")]
    public partial class CorpContactGroupMember
    {
        [DataMember]
        public string id { get; set; }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [DataContract(Name = "CorporateLocation", Namespace = "http://www.elderix.com/ucs/ws/model")]
    public partial class CorporateLocation
    {
        [DataMember]
        public long id { get; set; }

        [DataMember]
        public string name { get; set; }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [DataContract(Name = "DestInUseResponse", Namespace = "http://www.elderix.com/ucs/ws/model")]
    public partial class DestInUseResponse
    {
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [DataContract(Name = "DestinationInUse", Namespace = "http://www.elderix.com/ucs/ws/model")]
    public partial class DestinationInUse
    {
        [DataMember]
        public long destinationId { get; set; }

        [DataMember]
        public bool inUse { get; set; }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [DataContract(Name = "DestinationInUseByMultipleClients", Namespace = "http://www.elderix.com/ucs/ws/model")]
    public partial class DestinationInUseByMultipleClients
    {
        [DataMember]
        public long destinationId { get; set; }

        [DataMember]
        public bool inUseByMultipleClients { get; set; }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [DataContract(Name = "DestinationIsVideoCapable", Namespace = "http://www.elderix.com/ucs/ws/model")]
    public partial class DestinationIsVideoCapable
    {
        [DataMember]
        public long destinationId { get; set; }

        [DataMember]
        public bool isVideoCapable { get; set; }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [DataContract(Name = "DirectoryContactFileRes", Namespace = "http://www.elderix.com/ucs/ws/model")]
    public partial class DirectoryContactFileRes
    {
        [DataMember]
        public string fileUrl { get; set; }

        [DataMember]
        public System.DateTime timeStamp { get; set; }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [DataContract(Name = "FeatureCodeInfo", Namespace = "http://www.elderix.com/ucs/ws/model")]
    public partial class FeatureCodeInfo
    {
        [DataMember]
        public string deviceId { get; set; }

        [DataMember]
        public string featureCode { get; set; }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [DataContract(Name = "FeatureCodeResponseInfo", Namespace = "http://www.elderix.com/ucs/ws/model")]
    public partial class FeatureCodeResponseInfo
    {
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [DataContract(Name = "FileData", Namespace = "http://www.elderix.com/ucs/ws/model")]
    public partial class FileData
    {
        [DataMember]
        public string fileName { get; set; }

        [DataMember]
        public int totalSize { get; set; }

        [DataMember]
        public int currentOffset { get; set; }

        [DataMember]
        public int currentSize { get; set; }

        [DataMember]
        public string sessionID { get; set; }

        [DataMember]
        public string hash { get; set; }

        [DataMember]
        public byte[] data { get; set; }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [DataContract(Name = "FileDataResponse", Namespace = "http://www.elderix.com/ucs/ws/model")]
    public partial class FileDataResponse
    {
        [DataMember]
        public Elderix.Communicator.WebServices.UCSWebService.FileUploadResult result { get; set; }

        [DataMember]
        public string sessionID { get; set; }

        [DataMember]
        public string uploadedFileURL { get; set; }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [DataContract(Name = "LaunchPad", Namespace = "http://www.elderix.com/ucs/ws/model")]
    public partial class LaunchPad
    {
        [DataMember]
        public long id { get; set; }

        [DataMember]
        public string tenantUuid { get; set; }

        [DataMember]
        public string name { get; set; }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [DataContract(Name = "LoginInfo", Namespace = "http://www.elderix.com/ucs/ws/model")]
    public partial class LoginInfo
    {
        [DataMember]
        public string userDn { get; set; }

        [DataMember]
        public string pin { get; set; }

        [DataMember]
        public string baseDn { get; set; }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [DataContract(Name = "LogoutInfo", Namespace = "http://www.elderix.com/ucs/ws/model")]
    public partial class LogoutInfo
    {
        [DataMember]
        public string userDn { get; set; }

        [DataMember]
        public string baseDn { get; set; }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [DataContract(Name = "MakeWebCallResult", Namespace = "http://www.elderix.com/ucs/ws/model")]
    public partial class MakeWebCallResult
    {
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [DataContract(Name = "PasswordStrengthDescriptor", Namespace = "http://www.elderix.com/ucs/ws/model")]
    public partial class PasswordStrengthDescriptor
    {
        [DataMember]
        public bool Restriction { get; set; }

        [DataMember]
        public int MinimumLength { get; set; }

        [DataMember]
        public int MaximumLength { get; set; }

        [DataMember]
        public int PwdInHistory { get; set; }

        [DataMember]
        public bool MustContainUpperLowerDigitSymbol { get; set; }

        [DataMember]
        public bool MustNotBeTooSimpleOrContainWord { get; set; }

        [DataMember]
        public bool MustNotContainOldPasswordOrLogin { get; set; }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [DataContract(Name = "ResponseInfo", Namespace = "http://www.elderix.com/ucs/ws/model")]
    public partial class ResponseInfo
    {
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [DataContract(Name = "ServerInfo", Namespace = "http://www.elderix.com/ucs/ws/model")]
    public partial class ServerInfo
    {
        [DataMember]
        public string serverVersion { get; set; }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [DataContract(Name = "SipRegistrationClaim", Namespace = "http://www.elderix.com/ucs/ws/model")]
    public partial class SipRegistrationClaim
    {
        [DataMember]
        public Elderix.Communicator.WebServices.UCSWebService.SipRegistrationClaimType claimType { get; set; }

        [DataMember]
        public long destinationId { get; set; }

        [DataMember]
        public string registrationGuid { get; set; }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [DataContract(Name = "StatusAlarm", Namespace = "http://www.elderix.com/ucs/ws/model")]
    public partial class StatusAlarm
    {
        [DataMember]
        public int id { get; set; }

        [DataMember]
        public long statusId { get; set; }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [DataContract(Name = "StatusSnapShot", Namespace = "http://www.elderix.com/ucs/ws/model")]
    public partial class StatusSnapShot
    {
        [DataMember]
        public Elderix.Communicator.WebServices.UCSWebService.IMState imState { get; set; }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [DataContract(Name = "UsbDevice", Namespace = "http://www.elderix.com/ucs/ws/model")]
    public partial class UsbDevice
    {
        [DataMember]
        public long id { get; set; }

        [DataMember]
        public string name { get; set; }

        [DataMember]
        public string description { get; set; }

        [DataMember]
        public int vendorId { get; set; }

        [DataMember]
        public string vendorName { get; set; }

        [DataMember]
        public int productId { get; set; }

        [DataMember]
        public string productName { get; set; }

        [DataMember]
        public int version { get; set; }

        [DataMember]
        public byte[] configuration { get; set; }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [DataContract(Name = "VideoPresence", Namespace = "http://www.elderix.com/ucs/ws/model")]
    public partial class VideoPresence
    {
        [DataMember]
        public string accountId { get; set; }

        [DataMember]
        public Elderix.Communicator.WebServices.UCSWebService.VideoState state { get; set; }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [DataContract(Name = "changePinResponse", Namespace = "http://www.elderix.com/ucs/ws/model")]
    public partial class changePinResponse
    {
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [DataContract(Name = "nameValuePair", Namespace = "http://www.elderix.com/ucs/ws/model")]
    public partial class nameValuePair
    {
        [DataMember]
        public string name { get; set; }

        [DataMember]
        public string value { get; set; }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [DataContract(Name = "contactNVPair", Namespace = "http://www.elderix.com/ucs/ws/model")]
    public partial class contactNVPair
    {
        [DataMember]
        public string contactId { get; set; }

        [DataMember]
        public string value { get; set; }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [CollectionDataContract(Name = "AccountCodes", Namespace = "http://www.elderix.com/ucs/ws/model", ItemName = "accountCode")]
    public class AccountCodes : List<AccountCode>
    {
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [CollectionDataContract(Name = "BusyReasons", Namespace = "http://www.elderix.com/ucs/ws/model", ItemName = "busyReason")]
    public class BusyReasons : List<BusyReason>
    {
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [CollectionDataContract(Name = "CallLogs", Namespace = "http://www.elderix.com/ucs/ws/model", ItemName = "callLog")]
    public class CallLogs : List<CallLog>
    {
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [CollectionDataContract(Name = "ContactIds", Namespace = "http://www.elderix.com/ucs/ws/model", ItemName = "contactId")]
    public class ContactIds : List<string>
    {
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [CollectionDataContract(Name = "Contacts", Namespace = "http://www.elderix.com/ucs/ws/model", ItemName = "contact")]
    public class Contacts : List<Elderix.Communicator.WebServices.UCSWebService.Contact>
    {
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [CollectionDataContract(Name = "CorpContactGroupMembers", Namespace = "http://www.elderix.com/ucs/ws/model", ItemName = "corpContactGroupMember")]
    public class CorpContactGroupMembers : List<CorpContactGroupMember>
    {
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [CollectionDataContract(Name = "CorpContactGroups", Namespace = "http://www.elderix.com/ucs/ws/model", ItemName = "corpContactGroup")]
    public class CorpContactGroups : List<CorpContactGroup>
    {
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [CollectionDataContract(Name = "CorporateLocations", Namespace = "http://www.elderix.com/ucs/ws/model", ItemName = "corporateLocation")]
    public class CorporateLocations : List<CorporateLocation>
    {
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [CollectionDataContract(Name = "Destinations", Namespace = "http://www.elderix.com/ucs/ws/model", ItemName = "destination")]
    public class Destinations : List<Destination>
    {
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [CollectionDataContract(Name = "Emails", Namespace = "http://www.elderix.com/ucs/ws/model", ItemName = "email")]
    public class Emails : List<EmailDestination>
    {
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [CollectionDataContract(Name = "Features", Namespace = "http://www.elderix.com/ucs/ws/model", ItemName = "feature")]
    public class Features : List<string>
    {
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [CollectionDataContract(Name = "Features_v2", Namespace = "http://www.elderix.com/ucs/ws/model", ItemName = "feature")]
    public class Features_v2 : List<string>
    {
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [CollectionDataContract(Name = "Groups", Namespace = "http://www.elderix.com/ucs/ws/model", ItemName = "group")]
    public class Groups : List<string>
    {
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [CollectionDataContract(Name = "LaunchPads", Namespace = "http://www.elderix.com/ucs/ws/model", ItemName = "LaunchPad")]
    public class LaunchPads : List<LaunchPad>
    {
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [CollectionDataContract(Name = "Presences", Namespace = "http://www.elderix.com/ucs/ws/model", ItemName = "presence")]
    public class Presences : List<IMAddressDestination>
    {
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [CollectionDataContract(Name = "Regexs", Namespace = "http://www.elderix.com/ucs/ws/model", ItemName = "regex")]
    public class Regexs : List<Elderix.Communicator.WebServices.UCSWebService.Regex>
    {
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [CollectionDataContract(Name = "RuleActions", Namespace = "http://www.elderix.com/ucs/ws/model", ItemName = "ruleAction")]
    public class RuleActions : List<PreferentialRoutingRule>
    {
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [CollectionDataContract(Name = "StatusAlarms", Namespace = "http://www.elderix.com/ucs/ws/model", ItemName = "statusAlarm")]
    public class StatusAlarms : List<StatusAlarm>
    {
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [CollectionDataContract(Name = "Statuses", Namespace = "http://www.elderix.com/ucs/ws/model", ItemName = "status")]
    public class Statuses : List<Status>
    {
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [CollectionDataContract(Name = "UsbDevices", Namespace = "http://www.elderix.com/ucs/ws/model", ItemName = "usbDevice")]
    public class UsbDevices : List<UsbDevice>
    {
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [CollectionDataContract(Name = "nameValuePairsList", Namespace = "http://www.elderix.com/ucs/ws/model", ItemName = "nameValuePair")]
    public class nameValuePairsList : List<nameValuePair>
    {
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [CollectionDataContract(Name = "contactNVPairsList", Namespace = "http://www.elderix.com/ucs/ws/model", ItemName = "contactNVPair")]
    public class contactNVPairsList : List<contactNVPair>
    {
    }
}

namespace Elderix.Communicator.WebServices.UCSWebService
{
    using System.Collections.Generic;
    using System.Runtime.Serialization;

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [DataContract(Name = "Contact", Namespace = "http://www.elderix.com/ucs/ws/model")]
    public partial class Contact
    {
        [DataMember]
        public string id { get; set; }

        [DataMember]
        public ContactType contactType { get; set; }

        [DataMember]
        public string firstName { get; set; }

        [DataMember]
        public string middleName { get; set; }

        [DataMember]
        public string lastName { get; set; }

        [DataMember]
        public string companyName { get; set; }

        [DataMember]
        public string address { get; set; }

        [DataMember]
        public string group { get; set; }

        [DataMember]
        public string pictureUrl { get; set; }

        [DataMember]
        public string voicemailBox { get; set; }

        [DataMember]
        public string voicemailNumber { get; set; }

        [DataMember]
        public phonesType phones { get; set; }

        [DataMember]
        public emailsType emails { get; set; }

        [DataMember]
        public presencesType presences { get; set; }

        [DataMember]
        public ContactPeeringType contactPeeringType { get; set; }

        [DataMember]
        public List<AccountAdditionalInfo> accountAdditionalInfoList { get; set; }

        [CollectionDataContract(Name = "Contact.phonesType", Namespace = "http://www.elderix.com/ucs/ws/model", ItemName = "phone")]
        public class phonesType : List<Phone>
        {
        }

        [CollectionDataContract(Name = "Contact.emailsType", Namespace = "http://www.elderix.com/ucs/ws/model", ItemName = "email")]
        public class emailsType : List<Elderix.Communicator.Models.EmailDestination>
        {
        }

        [CollectionDataContract(Name = "Contact.presencesType", Namespace = "http://www.elderix.com/ucs/ws/model", ItemName = "presence")]
        public class presencesType : List<Elderix.Communicator.Models.IMAddressDestination>
        {
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [DataContract(Name = "Phone", Namespace = "http://www.elderix.com/ucs/ws/model")]
    public partial class Phone
    {
        [DataMember]
        public string name { get; set; }

        [DataMember]
        public string number { get; set; }

        [DataMember]
        public string ehduNum { get; set; }

        [DataMember]
        public List<string> deviceTypes { get; set; }

        [DataMember]
        public DialType dialType { get; set; }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [DataContract(Name = "AccountAdditionalInfo", Namespace = "http://www.elderix.com/ucs/ws/model")]
    public partial class AccountAdditionalInfo
    {
        [DataMember]
        public string AttributeName { get; set; }

        [DataMember]
        public string AttributeValue { get; set; }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [DataContract(Name = "ErrorValue", Namespace = "http://www.elderix.com/ucs/ws/error")]
    public partial class ErrorValue
    {
        [DataMember]
        public ErrorCode code { get; set; }

        [DataMember]
        public ErrorMessage message { get; set; }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [DataContract(Name = "ErrorMessage", Namespace = "http://www.elderix.com/ucs/ws/error")]
    public partial class ErrorMessage
    {
        [DataMember]
        public string message { get; set; }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [DataContract(Name = "Regex", Namespace = "http://www.elderix.com/ucs/ws/model")]
    public partial class Regex
    {
        [DataMember]
        public string search { get; set; }

        [DataMember]
        public string replace { get; set; }
    }
}
