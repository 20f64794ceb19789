namespace Elderix.Communicator.WebServices.UCSWebService
{
    using System.Runtime.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name = "ErrorCode", Namespace = "http://www.elderix.com/ucs/ws/error")]
    public enum ErrorCode
    {
        [System.Runtime.Serialization.EnumMemberAttribute()]
        SUCCESS = 0,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        generic = 1,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        SQL_ERROR = 2,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        NULL_PARAM = 3,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        INVALID_PARAM = 4,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        OBJECT_NOT_FOUND = 5,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        LIMIT_EXCEEDED = 6,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        OBJECT_EXISTS = 7,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        DATA_INCONSISTENCY = 8,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        SYSTEM_BUSY = 9,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        REFERENCE_EXISTS = 10,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        SYSTEM_SERVICE_PROPERTY_EXCEEDED = 11,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        INSUFFICIENT_PRIVILEGE = 12,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        INVALID_TENANT_ID = 13,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        INVALID_PHONE_TYPE = 14,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        DUPLICATE_NAME = 15,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        INVALID_SUBSCRIBER = 16,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        INVALID_FILE_TYPE = 17,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        INVALID_TEMPLATE_TYPE = 18,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        INVALID_MEMBER_ORDER = 19,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        INVALID_PROPERTY_FORMAT = 20,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        INVALID_PUBLIC_NUMBER = 21,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        ROUTING_RULE_CRITERIA_COS_VIOLATION = 22,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        ROUTING_RULE_CALL_STEPS_COS_VIOLATION = 23,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        ROUTING_RULE_BUSY_STEPS_COS_VIOLATION = 24,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        ROUTING_RULE_IM_STEPS_COS_VIOLATION = 25,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        LICENSE_NOT_AVAILABLE = 26,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        DUPLICATE_DISPLAY_NAME = 27,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        CANNOT_DELETE_DEFAULT = 28,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        REQUEST_TIMEOUT = 29,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        INVALID_VAR_ID = 30,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        OBJECT_IS_PARENT = 31,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        INVALID_LICENSE = 32,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        MEMBER_NOT_IN_GROUP = 33,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        SUBSCRIBER_MISSING_COS = 34,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        INVALID_LICENSE_STATUS = 35,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        OBJECT_IS_BOUND = 36,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        INVALID_IP_ADDRESS = 37,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        INVALID_STATE_TRANSITION = 38,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        INVALID_PREFERRED_LANGUAGE = 39,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        DECODING_FAILED = 40,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        XML_PARSING_FAILED = 41,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        FILE_WRITE_ERROR = 42,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        FILE_ALREADY_EXISTS = 43,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        SOURCE_FILE_DOES_NOT_EXIST = 44,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        SOURCE_FILE_SIZE_EXCEEDED = 45,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        SOURCE_FILE_READ_ERROR = 46,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        EMPTY_ADDON_PACKAGE = 47,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        FAILED_GET_USER_DEVICE_LIST = 48,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        FAILED_DELETE_USER_DEVICE = 49,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        FAILED_SET_USER_PRIMARY_DEVICE = 50,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        FAILED_SET_USER_RING_DEVICE = 51,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        FAILED_GET_FEATURE = 52,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        FAILED_GET_FEATURE_CODES = 53,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        FAILED_GET_CURRENT_ROUTING = 54,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        FAILED_SET_CURRENT_ROUTING = 55,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        FAILED_GET_ROUTING_RULES = 56,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        FAILED_GET_HOT_RULES = 57,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        FAILED_EDIT_ROUTING_RULE = 58,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        FAILED_ENABLE_ROUTING_RULE = 59,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        FAILED_GET_ROUTING_RULE_DESCRIPTIONS = 60,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        FAILED_GET_ROUTING_HOT_RULE_DESCRIPTIONS = 61,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        FAILED_CHANGE_PASSWORD = 62,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        FAILED_CHANGE_SIP_PASSWORD = 63,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        FAILED_SET_PASSWORD_HINT = 64,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        FAILED_GET_STATUSES = 65,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        FAILED_SET_CURRENT_STATUS = 66,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        FAILED_GET_CURRENT_STATUS = 67,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        STATUS_IN_USE = 68,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        FAILED_ADD_STATUS_NAME_EXIST = 69,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        FAILED_EDIT_STATUS_NAME_EXIST = 70,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        FAILED_ADD_STATUS_MAX_LIMIT_REACHED = 71,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        DESTINATION_IN_USE = 72,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        FAILED_GET_MESSAGES = 73,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        FAILED_COUNT_MESSAGES = 74,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        FAILED_DELETE_MESSAGE = 75,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        FAILED_VM_AUTHENTICATIION = 76,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        FAILED_VM_CONNECTION = 77,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        FAILED_VM_COMMUNICATION = 78,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        VM_SERVER_BUSY = 79,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        VM_NOT_CONFIGURED = 80,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        FAILED_EMAIL_AUTHENTICATIION = 81,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        FAILED_EMAIL_CONNECTION = 82,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        FAILED_EMAIL_COMMUNICATION = 83,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        EMAIL_SERVER_BUSY = 84,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        EMAIL_NOT_CONFIGURED = 85,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        MESSAGE_REQUEST_TIMEOUT = 86,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        FAILED_GET_CALL_LOGS = 87,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        FAILED_DELETE_CALL_LOG = 88,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        CALL_LOG_UNKNOWN = 89,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        CALL_LOG_SERVICE_UNAVAILABLE = 90,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        FAILED_GET_CONTACT = 91,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        FAILED_GET_CONTACTS_BY_SIP_ALIAS = 92,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        FAILED_GET_CONTACTS_BY_NUMBER = 93,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        FAILED_ADD_CONTACT = 94,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        FAILED_EDIT_CONTACT = 95,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        FAILED_GET_CONTACTS = 96,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        FAILED_GET_BARE_CONTACTS = 97,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        FAILED_DELETE_CONTACT = 98,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        FAILED_ADD_CONTACT_BY_KEY = 99,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        FAILED_COUNT_CONTACTS = 100,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        FAILED_COUNT_CONTACTS_BY_CONTACT_GROUP = 101,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        FAILED_COUNT_CONTACTS_WITH_FIRSTNAME_LASTNAME = 102,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        FAILED_GET_CONTACTS_BY_CONTACT_GROUP = 103,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        FAILED_GET_USER_IDS_BY_GROUP = 104,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        FAILED_FIND_BY_FIELDS = 105,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        FAILED_RETURN_CONTACTS_BY_LETTER = 106,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        FAILED_RETURN_CONTACTS_BY_PAGE = 107,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        FAILED_FLUSH_SEARCH_RESULTS = 108,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        FAILED_COUNT_CONTACTS_BY_OWNER = 109,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        PASSWORD_TOO_SHORT = 110,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        PASSWORD_TOO_LONG = 111,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        INVALID_VM_SYSTEM = 112,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        MUST_HAVE_LOGIN_ID = 113,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        INVALID_REACHME_TYPE = 114,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        PASSWORD_NOT_SET = 115,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        PASSWORD_EXPIRED = 116,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        AUTHENTICATION_FAILED = 117,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        PASSWORD_HINT_NOT_SET = 118,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        UNAUTHORIZED_REQUEST = 119,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        UNMATCHED_EMAIL = 120,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        NO_EMAIL_FOUND = 121,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        invalidId = 122,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        IDS_PASSWORD_CHANGE_DISABLED = 123,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        INVALID_PASSWORD_IN_HISTORY = 124,
    }

    [System.Runtime.Serialization.DataContractAttribute(Name = "Feature", Namespace = "http://www.elderix.com/ucs/ws/model")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    public enum Feature
    {
        [System.Runtime.Serialization.EnumMemberAttribute()]
        SoftPhone = 0,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        DeskPhone = 1,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        Chat = 2,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        MSN = 3,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        AutoAnswer = 4,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        DoNotDisturb = 5,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        CallForwarding = 6,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        VideoCall = 7,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        Collaboration = 8,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        Console = 9,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        ACD = 10,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        WebWindow = 11,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        KnowledgeManagement = 12,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        Presence = 13,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        LCSPresence = 14,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        DialFromExternal = 15,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        LaunchPad = 16,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        VisualVoiceMail = 17,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        SmartStatus = 18,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        Locator = 19,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        DesktopWeb = 20,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        MobileWeb = 21,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        Search = 22,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        ButtonProgramming = 23,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        PresenceOnPhoneSet = 24,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        AndroidClient = 25,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        IPhoneClient = 26,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        IPadClient = 27,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        UserCorpDirGroup = 28,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        MobileChat = 29,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        MobilePresence = 30,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        DefaultFeatureProfile = 31,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name = "FileUploadResult", Namespace = "http://www.elderix.com/ucs/ws/model")]
    public enum FileUploadResult
    {
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Error_Unknown = 0,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        Error_ServerConfig = 1,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        Error_InvalidFileSize = 2,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        Error_Corrupted = 3,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        Success = 4,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        Continue = 5,
    }

    [System.Runtime.Serialization.DataContractAttribute(Name = "HotdeskState", Namespace = "http://www.elderix.com/ucs/ws/model")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    public enum HotdeskState
    {
        [System.Runtime.Serialization.EnumMemberAttribute()]
        OnLine = 0,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        OffLine = 1,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name = "IMState", Namespace = "http://www.elderix.com/ucs/ws/model")]
    public enum IMState
    {
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Idle = 0,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        Busy = 1,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        OffLine = 2,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        Away = 3,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        Unknown = 4,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name = "PbxNATType", Namespace = "http://www.elderix.com/ucs/ws/model")]
    public enum PbxNATType
    {
        [System.Runtime.Serialization.EnumMemberAttribute()]
        NAT = 0,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        NATIVE = 1,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        AUTO = 2,

        // The names the softphone (014) uses; not part of the contract, sent as NATIVE and NAT.
        Intranet = NATIVE,

        PSTeleworker = NAT,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name = "PbxType", Namespace = "http://www.elderix.com/ucs/ws/model")]
    public enum PbxType
    {
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Unknown = 0,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        ELDERIX_3300 = 1,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        ELDERIX_5000 = 2,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        WELRALIN_A5000 = 3,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        WELRALIN_MX_ONE = 4,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        WELRALIN_A400 = 5,
    }

    [System.Runtime.Serialization.DataContractAttribute(Name = "RegexType", Namespace = "http://www.elderix.com/ucs/ws/model")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    public enum RegexType
    {
        [System.Runtime.Serialization.EnumMemberAttribute()]
        JAVA = 0,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        JAVASCRIPT = 1,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        DOTNET = 2,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        IOS = 3,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        BOOST = 4,
    }

    [System.Runtime.Serialization.DataContractAttribute(Name = "SipRegistrationClaimType", Namespace = "http://www.elderix.com/ucs/ws/model")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    public enum SipRegistrationClaimType
    {
        [System.Runtime.Serialization.EnumMemberAttribute()]
        START = 0,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        RECLAIM = 1,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        FINISH = 2,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        RELEASE = 3,

        // The names the softphone lines (021) use; not part of the contract, sent as the members above.
        Claim = START,

        ForceClaim = RECLAIM,

        FinishClaim = FINISH,

        ReleaseClaim = RELEASE,
    }

    [System.Runtime.Serialization.DataContractAttribute(Name = "TelephonyState", Namespace = "http://www.elderix.com/ucs/ws/model")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    public enum TelephonyState
    {
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Idle = 0,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        OffLine = 1,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        OffHook = 2,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        Ringing = 3,

        [System.Runtime.Serialization.EnumMemberAttribute(Value="In A Call")]
        InACall = 4,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        DND = 5,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        Unknown = 6,
    }
}
