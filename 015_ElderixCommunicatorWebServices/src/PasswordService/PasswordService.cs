namespace Elderix.Communicator.WebServices.PasswordService {
    using System.Runtime.Serialization;
    using System;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="ErrorCode", Namespace="http://www.elderix.com/ucs/ws/error")]
    public enum ErrorCode : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        generic = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        SQL_ERROR = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        NULL_PARAM = 2,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        INVALID_PARAM = 3,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        OBJECT_NOT_FOUND = 4,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        LIMIT_EXCEEDED = 5,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        OBJECT_EXISTS = 6,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        DATA_INCONSISTENCY = 7,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        SYSTEM_BUSY = 8,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        REFERENCE_EXISTS = 9,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        SYSTEM_SERVICE_PROPERTY_EXCEEDED = 10,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        INSUFFICIENT_PRIVILEGE = 11,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        INVALID_TENANT_ID = 12,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        INVALID_PHONE_TYPE = 13,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        DUPLICATE_NAME = 14,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        INVALID_SUBSCRIBER = 15,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        INVALID_FILE_TYPE = 16,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        INVALID_TEMPLATE_TYPE = 17,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        INVALID_MEMBER_ORDER = 18,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        INVALID_PROPERTY_FORMAT = 19,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        INVALID_PUBLIC_NUMBER = 20,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ROUTING_RULE_CRITERIA_COS_VIOLATION = 21,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ROUTING_RULE_CALL_STEPS_COS_VIOLATION = 22,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ROUTING_RULE_BUSY_STEPS_COS_VIOLATION = 23,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ROUTING_RULE_IM_STEPS_COS_VIOLATION = 24,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        LICENSE_NOT_AVAILABLE = 25,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        DUPLICATE_DISPLAY_NAME = 26,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        CANNOT_DELETE_DEFAULT = 27,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        REQUEST_TIMEOUT = 28,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        INVALID_VAR_ID = 29,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        OBJECT_IS_PARENT = 30,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        INVALID_LICENSE = 31,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        MEMBER_NOT_IN_GROUP = 32,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        SUBSCRIBER_MISSING_COS = 33,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        INVALID_LICENSE_STATUS = 34,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        OBJECT_IS_BOUND = 35,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        INVALID_IP_ADDRESS = 36,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        INVALID_STATE_TRANSITION = 37,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        INVALID_PREFERRED_LANGUAGE = 38,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        DECODING_FAILED = 39,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        XML_PARSING_FAILED = 40,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        FILE_WRITE_ERROR = 41,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        FILE_ALREADY_EXISTS = 42,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        SOURCE_FILE_DOES_NOT_EXIST = 43,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        SOURCE_FILE_SIZE_EXCEEDED = 44,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        SOURCE_FILE_READ_ERROR = 45,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        EMPTY_ADDON_PACKAGE = 46,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        FAILED_GET_USER_DEVICE_LIST = 47,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        FAILED_DELETE_USER_DEVICE = 48,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        FAILED_SET_USER_PRIMARY_DEVICE = 49,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        FAILED_SET_USER_RING_DEVICE = 50,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        FAILED_GET_FEATURE = 51,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        FAILED_GET_FEATURE_CODES = 52,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        FAILED_GET_CURRENT_ROUTING = 53,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        FAILED_SET_CURRENT_ROUTING = 54,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        FAILED_GET_ROUTING_RULES = 55,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        FAILED_GET_HOT_RULES = 56,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        FAILED_EDIT_ROUTING_RULE = 57,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        FAILED_ENABLE_ROUTING_RULE = 58,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        FAILED_GET_ROUTING_RULE_DESCRIPTIONS = 59,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        FAILED_GET_ROUTING_HOT_RULE_DESCRIPTIONS = 60,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        FAILED_CHANGE_PASSWORD = 61,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        FAILED_CHANGE_SIP_PASSWORD = 62,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        FAILED_SET_PASSWORD_HINT = 63,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        FAILED_GET_STATUSES = 64,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        FAILED_SET_CURRENT_STATUS = 65,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        FAILED_GET_CURRENT_STATUS = 66,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        STATUS_IN_USE = 67,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        FAILED_ADD_STATUS_NAME_EXIST = 68,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        FAILED_EDIT_STATUS_NAME_EXIST = 69,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        FAILED_ADD_STATUS_MAX_LIMIT_REACHED = 70,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        DESTINATION_IN_USE = 71,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        FAILED_GET_MESSAGES = 72,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        FAILED_COUNT_MESSAGES = 73,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        FAILED_DELETE_MESSAGE = 74,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        FAILED_VM_AUTHENTICATIION = 75,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        FAILED_VM_CONNECTION = 76,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        FAILED_VM_COMMUNICATION = 77,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        VM_SERVER_BUSY = 78,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        VM_NOT_CONFIGURED = 79,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        FAILED_EMAIL_AUTHENTICATIION = 80,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        FAILED_EMAIL_CONNECTION = 81,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        FAILED_EMAIL_COMMUNICATION = 82,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        EMAIL_SERVER_BUSY = 83,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        EMAIL_NOT_CONFIGURED = 84,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        MESSAGE_REQUEST_TIMEOUT = 85,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        FAILED_GET_CALL_LOGS = 86,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        FAILED_DELETE_CALL_LOG = 87,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        CALL_LOG_UNKNOWN = 88,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        CALL_LOG_SERVICE_UNAVAILABLE = 89,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        FAILED_GET_CONTACT = 90,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        FAILED_GET_CONTACTS_BY_SIP_ALIAS = 91,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        FAILED_GET_CONTACTS_BY_NUMBER = 92,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        FAILED_ADD_CONTACT = 93,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        FAILED_EDIT_CONTACT = 94,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        FAILED_GET_CONTACTS = 95,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        FAILED_GET_BARE_CONTACTS = 96,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        FAILED_DELETE_CONTACT = 97,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        FAILED_ADD_CONTACT_BY_KEY = 98,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        FAILED_COUNT_CONTACTS = 99,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        FAILED_COUNT_CONTACTS_BY_CONTACT_GROUP = 100,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        FAILED_COUNT_CONTACTS_WITH_FIRSTNAME_LASTNAME = 101,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        FAILED_GET_CONTACTS_BY_CONTACT_GROUP = 102,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        FAILED_GET_USER_IDS_BY_GROUP = 103,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        FAILED_FIND_BY_FIELDS = 104,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        FAILED_RETURN_CONTACTS_BY_LETTER = 105,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        FAILED_RETURN_CONTACTS_BY_PAGE = 106,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        FAILED_FLUSH_SEARCH_RESULTS = 107,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        FAILED_COUNT_CONTACTS_BY_OWNER = 108,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        PASSWORD_TOO_SHORT = 109,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        PASSWORD_TOO_LONG = 110,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        INVALID_VM_SYSTEM = 111,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        MUST_HAVE_LOGIN_ID = 112,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        INVALID_REACHME_TYPE = 113,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        PASSWORD_NOT_SET = 114,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        PASSWORD_EXPIRED = 115,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        AUTHENTICATION_FAILED = 116,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        PASSWORD_HINT_NOT_SET = 117,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        UNAUTHORIZED_REQUEST = 118,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        UNMATCHED_EMAIL = 119,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        NO_EMAIL_FOUND = 120,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        invalidId = 121,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="http://www.elderix.com/ucs/ws/service", ConfigurationName="PasswordService.PasswordService")]
    public interface PasswordService {
        
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(ErrorValue), Action="", Name="ErrorValue", Namespace="http://www.elderix.com/ucs/ws/error")]
        ResetPasswordResponse ResetPassword(ResetPasswordRequest request);
    }
}
