using System;
using System.Collections.Generic;
using System.Dynamic;
using Common.Logging;

namespace Elderix.Communicator.Models
{
    using System.ComponentModel;

    /// <summary>
    /// Class ClientAccountInfo.
    /// </summary>
    public class ClientAccountInfo : IClientAccountInfo, INotifyPropertyChanged, ICloneable
    {
        /// <summary>
        /// Backing field for the AccountCodeLength property
        /// </summary>
        private int accountCodeLength;

        /// <summary>
        /// Backing field for the AllowSecurityConnectionFromLocator property
        /// </summary>
        private bool allowSecurityConnectionFromLocator;

        /// <summary>
        /// Backing field for the AutoAnswer property
        /// </summary>
        private bool autoAnswer;

        /// <summary>
        /// Backing field for the AutoAttendantDID property
        /// </summary>
        private string autoAttendantDID;

        /// <summary>
        /// Backing field for AWCR audio integration property
        /// </summary>
        private int awcAudioIntegrationEnabled;

        /// <summary>
        /// Backing field for the CallForward property
        /// </summary>
        private bool callForward;

        /// <summary>
        /// Backing field for the CanConfigureUSBDevice property
        /// </summary>
        private bool canConfigureUSBDevice;
        private bool canUploadDisplayPicture;
        private bool canDownLoadContactsFile;
        private bool e911Warning;
        /// <summary>
        /// Backing field for the CanUploadUSBConfiguration property
        /// </summary>
        private bool canUploadUSBConfiguration;

        /// <summary>
        /// Backing field for CollabServerType property
        /// </summary>
        private int collabServerType;

        /// <summary>
        /// Backing field for the CollabUserName property
        /// </summary>
        private string collabUserName;

        /// <summary>
        /// Backing field for the ContactID property
        /// </summary>
        private string contactID;

        /// <summary>
        /// Backing field for the CountryCode property
        /// </summary>
        private string countryCode;

        /// <summary>
        /// Backing field for the DeskPhone property
        /// </summary>
        private string deskPhone;

        /// <summary>
        /// Backing field for the DeskPhoneModel property
        /// </summary>
        private string deskPhoneModel;

        /// <summary>
        /// Backing field for the DiallingPrefix property
        /// </summary>
        private string diallingPrefix;

        /// <summary>
        /// Backing field for the DisplayName property
        /// </summary>
        private string displayName;

        /// <summary>
        /// Backing field for the FirstName property
        /// </summary>
        private string firstName;

        /// <summary>
        ///   Backing field for the DomainLogin property
        /// </summary>
        private string domainLogin;

        /// <summary>
        /// Backing field for the DoNotDisturb property
        /// </summary>
        private bool doNotDisturb;

        /// <summary>
        /// Backing field for the ExtensionLength property
        /// </summary>
        private int extensionLength;

        /// <summary>
        /// Backing field for the HandOffFeatureCode Property
        /// </summary>
        private string handOffFeatureCode;

        /// <summary>
        /// Backing field for the Language property
        /// </summary>
        private string language;

        /// <summary>
        /// Backing field for the LastName property
        /// </summary>
        private string lastName;

        /// <summary>
        /// Backing field for MobileAdministrator property
        /// </summary>
        private bool mobileAdministrator;

        /// <summary>
        /// Backing field for the MonitorUser property
        /// </summary>
        private bool monitorUser;

        /// <summary>
        /// Backing field for the MustChangePassword property
        /// </summary>
        private bool mustChangePassword;

        /// <summary>
        /// Backing field for the OnDemandPresence property
        /// </summary>
        private bool onDemandPresence;

        /// <summary>
        /// Backing field for the PbxPublicIP Property
        /// </summary>
        private string pbxPublicIP;

        /// <summary>
        /// Starts as an empty string, but the OaiIP setter stores null as given.
        /// </summary>
        private string oaiIP;

        /// <summary>
        /// Backing field for the OaiPublicIP Property
        /// </summary>
        private string oaiPublicIP;

        /// <summary>
        /// Backing field for the RegistrationCode property
        /// </summary>
        private string registrationCode;

        /// <summary>
        /// Backing field for the SoftPhone property
        /// </summary>
        private string softPhone;

        /// <summary>
        /// Backing field for the SwitchIP property
        /// </summary>
        private string switchIP;

        /// <summary>
        /// Backing field for the SwitchType property
        /// </summary>
        private int switchType;

        /// <summary>
        /// Backing field for the TeamworkMode property
        /// </summary>
        private bool teamworkMode;

        /// <summary>
        /// Backing field for the TenantName property
        /// </summary>
        private string tenantName;

        /// <summary>
        /// Backing field for the TimeZone property
        /// </summary>
        private string timeZone;

        /// <summary>
        /// Backing field for the VoiceMailNumber property
        /// </summary>
        private string voiceMailNumber;

        /// <summary>
        /// Backing field for the VoiceMailDID property
        /// </summary>
        private string voiceMailDID;

        /// <summary>
        /// Backing field for the VoiceMailbox property
        /// </summary>
        private string voiceMailbox;

        /// <summary>
        /// Backing field for the VoiceMailPassword peoperty
        /// </summary>
        private string voiceMailPassword;

        /// <summary>
        /// Backing field for the VoiceMailType property
        /// </summary>
        private int voiceMailType;

        /// <summary>
        /// Backing field for the ValroVanID property
        /// </summary>
        private string valroVanID;

        /// <summary>
        /// Backing field for the WebWindowURL property
        /// </summary>
        private string webWindowURL;

        /// <summary>
        /// Backing field for the WebWindowAlwaysOn property
        /// </summary>
        private bool webWindowAlwaysOn;
       
        /// <summary>
        /// Starts false; neither constructor reads a value for it from elsewhere.
        /// </summary>
        private bool webWindowUserModifiable;

        private List<DeviceIPDetails> deviceIpDetailsList;
       
        private bool isDefaultProfile;
        
        private bool isShowCompleteCallHistory;

        /// <summary>
        /// The Vidyo fields start false and null, and their setters store null as given.
        /// </summary>
        private bool isVidyoServiceEnabled;
        private string vidyoPortalURL;
        private string vidyoUserRoomId;
        private string vidyoUserMemberId;

        private bool isWelralinPBX;

        public bool IsWelralinPBX
        {
            get { return this.isWelralinPBX; }
            set
            {
                if (this.isWelralinPBX != value)
                {
                    this.isWelralinPBX = value;
                    this.RaisePropertyChanged("IsWelralinPBX");
                }
            }
        }

        /// <summary>
        /// The same PBX flag as IsWelralinPBX, under the name some callers use.
        /// </summary>
        public bool IsAastraPBX
        {
            get { return this.IsWelralinPBX; }
            set { this.IsWelralinPBX = value; }
        }

        public bool EnablePreferentialRoutingRules { get; set; }

        private string teleworkerIP;
        private string sipcoferenceFAC;
        /// <summary>
        /// A private auto-property used as the backing store for SipTLSValidateCert; it starts
        /// false.
        /// </summary>
        private bool sipTLSValidateCert { get; set; }
        private string pbxPNI;

        #region Constructors
        /// <summary>
        /// Defaults for a new account. Fields not assigned here start at their type default (false,
        /// 0 or null), including webWindowURL, which stays null until a valid http or https URL is
        /// set.
        /// </summary>
        public ClientAccountInfo()
        {
            // 0 is also the value AccountCodeLength falls back to for anything outside 2 to 12.
            this.accountCodeLength = 0;
            this.allowSecurityConnectionFromLocator = false;
            // AutoAnswer, CallForward, DoNotDisturb and MonitorUser all start true in a new
            // instance.
            this.autoAnswer = true;
            // AutoAttendantDID, HandOffFeatureCode, TimeZone and VoiceMailPassword start null, and
            // their setters keep null as given, so readers must allow for it.
            this.autoAttendantDID = null;
            this.callForward = true;
            this.collabUserName = string.Empty;
            this.contactID = string.Empty;
            // These locale and dialling defaults apply only here. The string setters turn null
            // into an empty string, not back into these values.
            this.countryCode = "NorthAmerica";
            this.deskPhone =  string.Empty;
            this.deskPhoneModel = "5010";
            this.diallingPrefix = "9";
            this.displayName = string.Empty;
            this.firstName = string.Empty;
            this.lastName = string.Empty;
            this.doNotDisturb = true;
            this.domainLogin = string.Empty;
            // ExtensionLength has no range check in its setter, unlike AccountCodeLength, so any
            // value replaces this default.
            this.extensionLength = 4;
            this.handOffFeatureCode = null;
            this.language = "English";
            this.mobileAdministrator = false;
            this.monitorUser = true;
            this.onDemandPresence = false;
            this.registrationCode = "000";
            this.softPhone = string.Empty;
            this.switchIP = string.Empty;
            this.tenantName = string.Empty;
            this.timeZone = null;
            this.voiceMailNumber = string.Empty;
            this.voiceMailDID = string.Empty;
            this.voiceMailbox = string.Empty;
            this.voiceMailType = 0;
            this.voiceMailPassword = null;
            this.valroVanID = "XXX-XXXXXX-XXX-XXXX";
            this.switchType = 0;
            this.canUploadDisplayPicture = true;
            this.collabServerType = 0;
            this.awcAudioIntegrationEnabled = 0;
            this.mustChangePassword = false;
            // Both USB flags start false, which keeps the rule that CanConfigureUSBDevice is true
            // whenever CanUploadUSBConfiguration is.
            this.canUploadUSBConfiguration = false;
            this.canConfigureUSBDevice = false;
            this.pbxPublicIP = string.Empty;
            this.oaiPublicIP = string.Empty;
            this.oaiIP = string.Empty;
            // Starts as an empty list, never null. The copy constructor reads it without a null
            // check.
            this.deviceIpDetailsList = new List<DeviceIPDetails>();
            this.teamworkMode = false;
        }

        /// <summary>
        /// Copy constructor
        /// </summary>
        /// <param name="source">the source of the copy</param>
        public ClientAccountInfo(ClientAccountInfo source)
        {
            // Every field carries over. A null source throws NullReferenceException on this
            // first read.
            this.accountCodeLength = source.accountCodeLength;
            this.allowSecurityConnectionFromLocator = source.allowSecurityConnectionFromLocator;
            this.autoAnswer = source.autoAnswer;
            this.autoAttendantDID = source.autoAttendantDID;
            this.awcAudioIntegrationEnabled = source.awcAudioIntegrationEnabled;
            this.callForward = source.callForward;
            this.canConfigureUSBDevice = source.canConfigureUSBDevice;
            this.canUploadDisplayPicture = source.canUploadDisplayPicture;
            this.canUploadUSBConfiguration = source.canUploadUSBConfiguration;
            this.collabServerType = source.collabServerType;
            this.collabUserName = source.collabUserName;
            this.contactID = source.contactID;
            this.countryCode = source.countryCode;
            this.deskPhone = source.deskPhone;
            this.deskPhoneModel = source.deskPhoneModel;
            this.diallingPrefix = source.diallingPrefix;
            this.displayName = source.displayName;
            this.firstName = source.firstName;
            this.domainLogin = source.domainLogin;
            this.doNotDisturb = source.doNotDisturb;
            this.extensionLength = source.extensionLength;
            this.handOffFeatureCode = source.handOffFeatureCode;
            this.language = source.language;
            this.lastName = source.lastName;
            this.mobileAdministrator = source.mobileAdministrator;
            this.monitorUser = source.monitorUser;
            this.mustChangePassword = source.mustChangePassword;
            this.onDemandPresence = source.onDemandPresence;
            this.pbxPublicIP = source.pbxPublicIP;
            this.oaiPublicIP = source.oaiPublicIP;
            this.oaiIP = source.oaiIP;
            this.registrationCode = source.registrationCode;
            this.softPhone = source.softPhone;
            this.switchIP = source.switchIP;
            this.switchType = source.switchType;
            this.teamworkMode = source.teamworkMode;
            this.tenantName = source.tenantName;
            this.timeZone = source.timeZone;
            this.voiceMailNumber = source.voiceMailNumber;
            this.voiceMailDID = source.voiceMailDID;
            this.voiceMailbox = source.voiceMailbox;
            this.voiceMailPassword = source.voiceMailPassword;
            this.voiceMailType = source.voiceMailType;
            this.valroVanID = source.valroVanID;
            this.webWindowURL = source.webWindowURL;
            this.webWindowAlwaysOn = source.webWindowAlwaysOn;
            this.webWindowUserModifiable = source.webWindowUserModifiable;
            this.canDownLoadContactsFile = source.canDownLoadContactsFile;
            this.e911Warning = source.e911Warning;
            this.isDefaultProfile = source.isDefaultProfile;
            this.isShowCompleteCallHistory = source.isShowCompleteCallHistory;
            this.isVidyoServiceEnabled = source.isVidyoServiceEnabled;
            this.vidyoPortalURL = source.vidyoPortalURL;
            this.vidyoUserRoomId = source.vidyoUserRoomId;
            this.vidyoUserMemberId = source.vidyoUserMemberId;
            this.isWelralinPBX = source.isWelralinPBX;
            this.EnablePreferentialRoutingRules = source.EnablePreferentialRoutingRules;
            this.teleworkerIP = source.teleworkerIP;
            this.sipcoferenceFAC = source.sipcoferenceFAC;
            this.sipTLSValidateCert = source.sipTLSValidateCert;
            this.pbxPNI = source.pbxPNI;
            // A new list, so adding or removing devices on one instance does not affect the other.
            // The DeviceIPDetails objects themselves are shared, so editing one is seen through
            // both.
            this.deviceIpDetailsList = new List<DeviceIPDetails>(source.deviceIpDetailsList);
        }
        #endregion

        #region Notify Properties Changed

        /// <summary>
        /// Event used when one of the property values change.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Gets or sets the Account Code Length.
        /// </summary>
        public int AccountCodeLength
        {
            get
            {
                return this.accountCodeLength;
            }

            set
            {
                int ifNeedsChange;
                // Values outside 2 to 12 are stored as 0: 1 or 13 stores 0, 8 stores 8.
                if ((value < 2) || (value > 12))
                {
                    ifNeedsChange = 0;
                }
                else
                {
                    ifNeedsChange = value;
                }

                // The comparison uses the clamped value, so a rejected input raises nothing while
                // 0 is already stored.
                if (this.accountCodeLength != ifNeedsChange)
                {
                    this.accountCodeLength = ifNeedsChange;
                    this.RaisePropertyChanged("AccountCodeLength");
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether to allow secure connect from locator server.
        /// </summary>
        public bool AllowSecureConnectionFromLocator
        {
            get
            {
                return this.allowSecurityConnectionFromLocator;
            }

            set
            {
                if (this.allowSecurityConnectionFromLocator != value)
                {
                    this.allowSecurityConnectionFromLocator = value;
                    this.RaisePropertyChanged("AllowSecureConnectionFromLocator");
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether Auto answer calls is enabled.
        /// </summary>
        public bool AutoAnswer
        {
            get
            {
                return this.autoAnswer;
            }

            set
            {
                if (this.autoAnswer != value)
                {
                    this.autoAnswer = value;
                    this.RaisePropertyChanged("AutoAnswer");
                }
            }
        }

        /// <summary>
        /// Gets or sets the AutoAttendant DID.
        /// </summary>
        public string AutoAttendantDID
        {
            get
            {
                return this.autoAttendantDID;
            }

            set
            {
                if (this.autoAttendantDID != value)
                {
                    this.autoAttendantDID = value;
                    this.RaisePropertyChanged("AutoAttendantDID");
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether AWC Audio Integration Is Enabled.
        /// </summary>
        public int AwcAudioIntegrationEnabled
        {
            get
            {
                return this.awcAudioIntegrationEnabled;
            }

            set
            {
                if (this.awcAudioIntegrationEnabled != value)
                {
                    this.awcAudioIntegrationEnabled = value;
                    this.RaisePropertyChanged("AwcAudioIntegrationEnabled");
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether call forward is enabled.
        /// </summary>
        public bool CallForward
        {
            get
            {
                return this.callForward;
            }

            set
            {
                if (this.callForward != value)
                {
                    this.callForward = value;
                    this.RaisePropertyChanged("CallForward");
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether to configure USB device.
        /// </summary>
        public bool CanConfigureUSBDevice
        {
            get
            {
                return this.canConfigureUSBDevice;
            }

            set
            {
                if (this.canConfigureUSBDevice != value)
                {
                    // While CanUploadUSBConfiguration is true, turning this off is silently
                    // ignored; turning it on is always accepted. This keeps upload permission
                    // implying configure permission.
                    if (!this.CanUploadUSBConfiguration || value)
                    {
                        this.canConfigureUSBDevice = value;
                        this.RaisePropertyChanged("CanConfigureUSBDevice");
                    }
                }
            }
        }

        /// <summary>
        /// Used to indicate if a client is able to upload a custom display photo to the data store
        /// </summary>
        public bool CanUploadDisplayPicture
        {
            get
            {
                return this.canUploadDisplayPicture;
            }

            set
            {
                if (this.canUploadDisplayPicture != value)
                {
                    this.canUploadDisplayPicture = value;
                    this.RaisePropertyChanged("CanUploadDisplayPicture");
                }
            }
        }

        /// <summary>
        /// Not assigned by either constructor, so it starts false.
        /// </summary>
        public bool CanDownLoadContactsFile
        {
            get
            {
                return this.canDownLoadContactsFile;
            }

            set
            {
                if (this.canDownLoadContactsFile != value)
                {
                    this.canDownLoadContactsFile = value;
                    this.RaisePropertyChanged("CanDownLoadContactsFile");
                }
            }
        }

        /// <summary>
        /// Not assigned by either constructor, so it starts false.
        /// </summary>
        public bool E911Warning
        {
            get
            {
                return this.e911Warning;
            }

            set
            {
                if (this.e911Warning != value)
                {
                    this.e911Warning = value;
                    this.RaisePropertyChanged("E911Warning");
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether to upload USB configuration.
        /// </summary>
        public bool CanUploadUSBConfiguration
        {
            get
            {
                return this.canUploadUSBConfiguration;
            }

            set
            {
                if (this.canUploadUSBConfiguration != value)
                {
                    this.canUploadUSBConfiguration = value;
                    this.RaisePropertyChanged("CanUploadUSBConfiguration");
                    // The upload flag is stored and announced before CanConfigureUSBDevice is
                    // forced on, so listeners see the upload change first. Turning upload off
                    // leaves CanConfigureUSBDevice as it is.
                    if (this.canUploadUSBConfiguration)
                    {
                        this.CanConfigureUSBDevice = true;
                    }
                }
            }
        }

        /// <summary>
        /// Gets or sets the type of the collaboration servers.
        /// </summary>
        public int CollabServerType
        {
            get
            {
                return this.collabServerType;
            }

            set
            {
                if (this.collabServerType != value)
                {
                    this.collabServerType = value;
                    this.RaisePropertyChanged("CollabServerType");
                }
            }
        }

        /// <summary>
        /// Gets or sets the collab username.
        /// </summary>
        public string CollabUsername
        {
            get
            {
                return this.collabUserName;
            }

            set
            {
                if (this.collabUserName != value)
                {
                    this.collabUserName = value;
                    this.RaisePropertyChanged("CollabUsername");
                }
            }
        }

        /// <summary>
        /// Gets or sets the contact ID.
        /// </summary>
        public string ContactID
        {
            get
            {
                return this.contactID;
            }

            set
            {
                if (this.contactID != value)
                {
                    this.contactID = value;
                    this.RaisePropertyChanged("ContactID");
                }
            }
        }

        /// <summary>
        /// Gets or sets the CountryCode property.
        /// </summary>
        public string CountryCode
        {
            get
            {
                return this.countryCode;
            }

            set
            {
                if (this.countryCode != value)
                {
                    // Null is stored as an empty string. The comparison uses the raw value, so
                    // assigning null while the value is already empty still raises the event. The
                    // other setters here that use ?? behave the same way.
                    this.countryCode = value ?? string.Empty;
                    this.RaisePropertyChanged("CountryCode");
                }
            }
        }

        /// <summary>
        /// Gets or sets the DeskPhone property value.
        /// </summary>
        public string DeskPhone
        {
            get
            {
                return this.deskPhone;
            }

            set
            {
                if (this.deskPhone != value)
                {
                    this.deskPhone = value ?? string.Empty;
                    this.RaisePropertyChanged("DeskPhone");
                }
            }
        }

        /// <summary>
        /// Gets or sets the DeskPhone Model value.
        /// </summary>
        public string DeskPhoneModel
        {
            get
            {
                return this.deskPhoneModel;
            }

            set
            {
                if (this.deskPhoneModel != value)
                {
                    this.deskPhoneModel = value ?? string.Empty;
                    this.RaisePropertyChanged("DeskPhoneModel");
                }
            }
        }

        /// <summary>
        /// Gets or sets the DiallingPrefix property.
        /// </summary>
        public string DiallingPrefix
        {
            get
            {
                return this.diallingPrefix;
            }

            set
            {
                if (this.diallingPrefix != value)
                {
                    this.diallingPrefix = value ?? string.Empty;
                    this.RaisePropertyChanged("DiallingPrefix");
                }
            }
        }

        /// <summary>
        /// Gets or sets the name to be displayed in the UI.
        /// </summary>
        public string DisplayName
        {
            get
            {
                return this.displayName;
            }

            set
            {
                if (this.displayName != value)
                {
                    this.displayName = value ?? string.Empty;
                    this.RaisePropertyChanged("DisplayName");
                }
            }
        }

        /// <summary>
        /// Gets or sets the first name too.
        /// </summary>
        public string FirstName
        {
            get
            {
                return this.firstName;
            }

            set
            {
                if (this.firstName != value)
                {
                    this.firstName = value ?? string.Empty;
                    this.RaisePropertyChanged("FirstName");
                }
            }
        }

        /// <summary>
        /// Gets or sets DomainLogin Property
        /// </summary>
        public string DomainLogin
        {
            get
            {
                return this.domainLogin;
            }

            set
            {
                if (this.domainLogin != value)
                {
                    this.domainLogin = value ?? string.Empty;
                    this.RaisePropertyChanged("DomainLogin");
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the user is in do not distrub mode.
        /// </summary>
        public bool DoNotDisturb
        {
            get
            {
                return this.doNotDisturb;
            }

            set
            {
                if (this.doNotDisturb != value)
                {
                    this.doNotDisturb = value;
                    this.RaisePropertyChanged("DoNotDisturb");
                }
            }
        }

        /// <summary>
        /// Gets or sets the Extension Length.
        /// </summary>
        public int ExtensionLength
        {
            get
            {
                return this.extensionLength;
            }

            set
            {
                if (this.extensionLength != value)
                {
                    this.extensionLength = value;
                    this.RaisePropertyChanged("ExtensionLength");
                }
            }
        }

        /// <summary>
        /// Gets or sets the HandOffFeatureCode.
        /// </summary>
        public string HandOffFeatureCode
        {
            get
            {
                return this.handOffFeatureCode;
            }

            set
            {
                if (this.handOffFeatureCode != value)
                {
                    this.handOffFeatureCode = value;
                    this.RaisePropertyChanged("HandOffFeatureCode");
                }
            }
        }

        /// <summary>
        /// Gets or sets the language.
        /// </summary>
        public string Language
        {
            get
            {
                return this.language;
            }

            set
            {
                if (this.language != value)
                {
                    this.language = value ?? string.Empty;
                    this.RaisePropertyChanged("Language");
                }
            }
        }

        /// <summary>
        /// Gets or sets the last name.
        /// </summary>
        public string LastName
        {
            get
            {
                return this.lastName;
            }

            set
            {
                if (this.lastName != value)
                {
                    this.lastName = value ?? string.Empty;
                    this.RaisePropertyChanged("LastName");
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether this <see cref="ClientAccountInfo"/> is the mobile administrator.
        /// </summary>
        /// <value><c>true</c> - this user is the Mobile Administrator; otherwise, <c>false</c>.</value>
        public bool MobileAdministrator
        {
            get
            {
                return this.mobileAdministrator;
            }

            set
            {
                if (this.mobileAdministrator != value)
                {
                    this.mobileAdministrator = value;
                    this.RaisePropertyChanged("MobileAdministrator");
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether [users will be monitored].
        /// </summary>
        public bool MonitorUser
        {
            get
            {
                return this.monitorUser;
            }

            set
            {
                if (this.monitorUser != value)
                {
                    this.monitorUser = value;
                    this.RaisePropertyChanged("MonitorUser");
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the user needs to reset their password
        /// </summary>
        public bool MustChangePassword
        {
            get
            {
                return this.mustChangePassword;
            }

            set
            {
                if (this.mustChangePassword != value)
                {
                    this.mustChangePassword = value;
                    this.RaisePropertyChanged("MustChangePassword");
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the Client is in on demand mode.
        /// </summary>
        public bool OnDemandPresence
        {
            get
            {
                return this.onDemandPresence;
            }

            set
            {
                if (this.onDemandPresence != value)
                {
                    this.onDemandPresence = value;
                    this.RaisePropertyChanged("OnDemandPresence");
                }
            }
        }

        /// <summary>
        /// Gets or sets the IP address of the client service PBX.
        /// </summary>
        public string PbxPublicIP
        {
            get
            {
                return this.pbxPublicIP;
            }

            set
            {
                if (this.pbxPublicIP != value)
                {
                    // Null is stored as given, unlike DeskPhone and the other setters that use ??.
                    this.pbxPublicIP = value;
                    this.RaisePropertyChanged("PbxPublicIP");
                }
            }
        }

        /// <summary>
        /// Gets or sets the IP address of the client's OAI.
        /// </summary>
        public string OaiIP
        {
            get
            {
                return this.oaiIP;
            }

            set
            {
                if (this.oaiIP != value)
                {
                    this.oaiIP = value;
                    this.RaisePropertyChanged("OaiIP");
                }
            }
        }

        /// <summary>
        /// Gets or sets the IP address of the client's OAI's.
        /// </summary>
        public string OaiPublicIP
        {
            get
            {
                return this.oaiPublicIP;
            }

            set
            {
                if (this.oaiPublicIP != value)
                {
                    this.oaiPublicIP = value;
                    this.RaisePropertyChanged("OaiPublicIP");
                }
            }
        }

        /// <summary>
        /// Gets or sets the registration code.
        /// </summary>
        public string RegistrationCode
        {
            get
            {
                return this.registrationCode;
            }

            set
            {
                if (this.registrationCode != value)
                {
                    this.registrationCode = value ?? string.Empty;
                    this.RaisePropertyChanged("RegistrationCode");
                }
            }
        }

        /// <summary>
        /// Gets or sets the softPhone reference.
        /// </summary>
        public string SoftPhone
        {
            get
            {
                return this.softPhone;
            }

            set
            {
                if (this.softPhone != value)
                {
                    this.softPhone = value ?? string.Empty;
                    this.RaisePropertyChanged("SoftPhone");
                }
            }
        }

        /// <summary>
        /// Gets or sets local ip address of the device where the server is running.
        /// </summary>
        public string SwitchIP
        {
            get
            {
                return this.switchIP;
            }

            set
            {
                // Null becomes an empty string before the comparison, so null over an empty value
                // raises nothing.
                var switchIPValue = value ?? string.Empty;

                if (switchIPValue != this.switchIP)
                {
                    this.switchIP = switchIPValue;
                    this.RaisePropertyChanged("SwitchIP");
                }
            }
        }

        /// <summary>
        /// Gets or sets the switch type.
        /// </summary>
        public int SwitchType
        {
            get
            {
                return this.switchType;
            }

            set
            {
                if (this.switchType != value)
                {
                    this.switchType = value;
                    this.RaisePropertyChanged("SwitchType");
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether Teamwork Mode is Enabled.
        /// </summary>
        public bool TeamworkMode
        {
            get
            {
                return this.teamworkMode;
            }

            set
            {
                if (this.teamworkMode != value)
                {
                    this.teamworkMode = value;
                    this.RaisePropertyChanged("TeamworkMode");
                }
            }
        }

        /// <summary>
        /// Gets or sets the tenant name.
        /// </summary>
        public string TenantName
        {
            get
            {
                return this.tenantName;
            }

            set
            {
                if (this.tenantName != value)
                {
                    this.tenantName = value ?? string.Empty;
                    this.RaisePropertyChanged("TenantName");
                }
            }
        }

        /// <summary>
        /// Gets or sets the time region.
        /// </summary>
        public string TimeZone
        {
            get
            {
                return this.timeZone;
            }

            set
            {
                if (this.timeZone != value)
                {
                    this.timeZone = value;
                    this.RaisePropertyChanged("TimeZone");
                }
            }
        }

        /// <summary>
        /// Gets or sets the voice mail number being used by the switch.
        /// </summary>
        public string VoiceMailNumber
        {
            get
            {
                return this.voiceMailNumber;
            }

            set
            {
                if (this.voiceMailNumber != value)
                {
                    this.voiceMailNumber = value ?? string.Empty;
                    this.RaisePropertyChanged("VoiceMailNumber");
                }
            }
        }

        /// <summary>
        /// Gets or sets the voice mail DID number of the user.
        /// </summary>
        public string VoiceMailDID
        {
            get
            {
                return this.voiceMailDID;
            }

            set
            {
                if (this.voiceMailDID != value)
                {
                    this.voiceMailDID = value ?? string.Empty;
                    this.RaisePropertyChanged("VoiceMailDID");
                }
            }
        }

        /// <summary>
        /// Gets or sets the voice mail box.
        /// </summary>
        public string VoiceMailbox
        {
            get
            {
                return this.voiceMailbox;
            }

            set
            {
                if (this.voiceMailbox != value)
                {
                    this.voiceMailbox = value ?? string.Empty;
                    this.RaisePropertyChanged("VoiceMailbox");
                }
            }
        }

        /// <summary>
        /// Gets or sets the voice mail password.
        /// </summary>
        public string VoiceMailPassword
        {
            get
            {
                return this.voiceMailPassword;
            }

            set
            {
                if (this.voiceMailPassword != value)
                {
                    this.voiceMailPassword = value;
                    this.RaisePropertyChanged("VoiceMailPassword");
                }
            }
        }

        /// <summary>
        /// Gets or sets the voice mail type.
        /// </summary>
        public int VoiceMailType
        {
            get
            {
                return this.voiceMailType;
            }

            set
            {
                if (this.voiceMailType != value)
                {
                    this.voiceMailType = value;
                    this.RaisePropertyChanged("VoiceMailType");
                }
            }
        }

        /// <summary>
        /// Gets or sets the ValroVan ID.
        /// </summary>
        public string ValroVanID
        {
            get
            {
                return this.valroVanID;
            }

            set
            {
                if (this.valroVanID != value)
                {
                    this.valroVanID = value ?? string.Empty;
                    this.RaisePropertyChanged("ValroVanID");
                }
            }
        }

        /// <summary>
        /// Gets or sets the Web Window URL.
        /// </summary>
        public string WebWindowURL
        {
            get
            {
                return this.webWindowURL;
            }

            set
            {
                Uri webWindowUri = null;
                // Only absolute http or https URLs are accepted. Null, relative or other-scheme
                // values are ignored and the previous value stays.
                if (value != null && Uri.TryCreate(value, UriKind.Absolute, out webWindowUri))
                {
                    if (webWindowUri.Scheme == Uri.UriSchemeHttp || webWindowUri.Scheme == Uri.UriSchemeHttps)
                    {
                        // The stored text is the Uri's canonical ToString form, so the host is
                        // lower-cased and a bare host gains a trailing slash. The comparison uses
                        // that form too, so a differently spelled copy of the stored URL raises
                        // nothing.
                        if (this.webWindowURL != webWindowUri.ToString())
                        {
                            this.webWindowURL = webWindowUri.ToString();
                            this.RaisePropertyChanged("WebWindowURL");
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the Web Window is Always On.
        /// </summary>
        public bool WebWindowAlwaysOn
        {
            get
            {
                return this.webWindowAlwaysOn;
            }

            set
            {
                if (this.webWindowAlwaysOn != value)
                {
                    this.webWindowAlwaysOn = value;
                    this.RaisePropertyChanged("WebWindowAlwaysOn");
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the Web Window is User Modifiable.
        /// </summary>
        public bool WebWindowUserModifiable
        {
            get
            {
                return this.webWindowUserModifiable;
            }

            set
            {
                if (this.webWindowUserModifiable != value)
                {
                    this.webWindowUserModifiable = value;
                    this.RaisePropertyChanged("WebWindowUserModifiable");
                }
            }
        }

        /// <summary>
        /// Returns the live list. Adding or removing items raises no PropertyChanged; the private
        /// setter raises only when a different list instance is assigned.
        /// </summary>
        public List<DeviceIPDetails> DeviceIpDetailsList
        {
            get
            {
                return deviceIpDetailsList;
            }
            private set
            {
                if (!ReferenceEquals(deviceIpDetailsList, value))
                {
                    deviceIpDetailsList = value;
                    RaisePropertyChanged("DeviceIpDetailsList");
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether this <see cref="ClientAccountInfo"/> is the default profile.
        /// </summary>
        public bool IsDefaultProfile
        {
            get
            {
                return this.isDefaultProfile;
            }

            set
            {
                if (this.isDefaultProfile != value)
                {
                    this.isDefaultProfile = value;
                    this.RaisePropertyChanged("IsDefaultProfile");
                }
            }
        }

        public bool IsShowCompleteCallHistory
        {
            get { return this.isShowCompleteCallHistory; }
            set
            {
                if (this.isShowCompleteCallHistory != value)
                {
                    this.isShowCompleteCallHistory = value;
                    this.RaisePropertyChanged("IsShowCompleteCallHistory");
                }
            }
        }

        public bool IsVidyoServiceEnabled
        {
            get { return this.isVidyoServiceEnabled; }
            set
            {
                if (this.isVidyoServiceEnabled != value)
                {
                    this.isVidyoServiceEnabled = value;
                    this.RaisePropertyChanged("IsVidyoServiceEnabled");
                }
            }
        }

        /// <summary>
        /// Gets or sets the Vidyo portal URL.
        /// </summary>
        public string VidyoPortalURL
        {
            get
            {
                return this.vidyoPortalURL;
            }

            set
            {
                if (this.vidyoPortalURL != value)
                {
                    this.vidyoPortalURL = value;
                    this.RaisePropertyChanged("VidyoPortalURL");
                }
            }
        }

        public string VidyoUserRoomId
        {
            get
            {
                return this.vidyoUserRoomId;
            }

            set
            {
                if (this.vidyoUserRoomId != value)
                {
                    this.vidyoUserRoomId = value;
                    this.RaisePropertyChanged("VidyoUserRoomId");
                }
            }
        }

        public string VidyoUserMemberId
        {
            get
            {
                return this.vidyoUserMemberId;
            }

            set
            {
                if (this.vidyoUserMemberId != value)
                {
                    this.vidyoUserMemberId = value;
                    this.RaisePropertyChanged("VidyoUserMemberId");
                }
            }
        }

        /// <summary>
        /// Null is stored as given.
        /// </summary>
        public string TeleworkerIP
        {
            get { return teleworkerIP; }
            set
            {
                if (teleworkerIP != value)
                {
                    teleworkerIP = value;
                    this.RaisePropertyChanged("TeleworkerIP");
                }
            }

        }

        public string SIPConferenceFAC
        {
            get { return sipcoferenceFAC; }
            set
            {
                if (sipcoferenceFAC != value)
                {
                    sipcoferenceFAC = value;
                    this.RaisePropertyChanged("SIPConferenceFAC");
                }
            }
        }

        public string PbxPNI
        {
            get { return pbxPNI; }
            // Raises PropertyChanged on every assignment, even when the value is unchanged.
            set
            {
                pbxPNI = value;
                this.RaisePropertyChanged("PbxPNI");
            }
        }

		public bool SipTLSValidateCert
		{
			get { return sipTLSValidateCert; }
			// Raises PropertyChanged on every assignment, even when the value is unchanged.
			set
			{
				sipTLSValidateCert = value;
				this.RaisePropertyChanged("SipTLSValidateCert");
			}
		}

        /// <summary>
        /// Goes through the copy constructor, so the clone carries every field and gets its own
        /// device list.
        /// </summary>
        public object Clone()
        {
            return new ClientAccountInfo(this);
        }

        /// <summary>
        /// Value equality against any IClientAccountInfo, not only this class, over the properties
        /// listed below. DeviceIpDetailsList and the properties not listed take no part. Strings
        /// compare by ordinal content, with null equal only to null.
        /// </summary>
        public override bool Equals(object obj)
        {
            var other = obj as IClientAccountInfo;
            
            if (other != null)
            {
                if (other.AccountCodeLength != this.AccountCodeLength ||
                    other.AllowSecureConnectionFromLocator != this.AllowSecureConnectionFromLocator ||
                    other.AutoAnswer != this.AutoAnswer ||
                    other.AutoAttendantDID != this.AutoAttendantDID ||
                    other.AwcAudioIntegrationEnabled != this.AwcAudioIntegrationEnabled ||
                    other.CallForward != this.CallForward ||
                    other.CanConfigureUSBDevice != this.CanConfigureUSBDevice ||
                    other.CanUploadDisplayPicture != this.CanUploadDisplayPicture ||
                    other.CanUploadUSBConfiguration != this.CanUploadUSBConfiguration ||
                    other.CollabServerType != this.CollabServerType ||
                    other.CollabUsername != this.CollabUsername ||
                    other.ContactID != this.ContactID ||
                    other.CountryCode != this.CountryCode ||
                    other.DeskPhone != this.DeskPhone ||
                    other.DeskPhoneModel != this.DeskPhoneModel ||
                    other.DiallingPrefix != this.DiallingPrefix ||
                    other.DisplayName != this.DisplayName ||
                    other.FirstName != this.FirstName ||
                    other.DomainLogin != this.DomainLogin ||
                    other.DoNotDisturb != this.DoNotDisturb ||
                    other.ExtensionLength != this.ExtensionLength ||
                    other.HandOffFeatureCode != this.HandOffFeatureCode ||
                    other.Language != this.Language ||
                    other.LastName != this.LastName ||
                    other.MobileAdministrator != this.MobileAdministrator ||
                    other.MonitorUser != this.MonitorUser ||
                    other.MustChangePassword != this.MustChangePassword ||
                    other.OnDemandPresence != this.OnDemandPresence ||
                    other.PbxPublicIP != this.PbxPublicIP ||
                    other.OaiIP != this.OaiIP ||
                    other.OaiPublicIP != this.OaiPublicIP ||
                    other.RegistrationCode != this.RegistrationCode ||
                    other.SoftPhone != this.SoftPhone ||
                    other.SwitchIP != this.SwitchIP ||
                    other.SwitchType != this.SwitchType ||
                    other.TeamworkMode != this.teamworkMode ||
                    other.TenantName != this.TenantName ||
                    other.TimeZone != this.TimeZone ||
                    other.VoiceMailNumber != this.VoiceMailNumber ||
                    other.VoiceMailDID != this.VoiceMailDID ||
                    other.VoiceMailbox != this.VoiceMailbox ||
                    other.VoiceMailPassword != this.VoiceMailPassword ||
                    other.VoiceMailType != this.VoiceMailType ||
                    other.ValroVanID != this.ValroVanID ||
                    other.WebWindowAlwaysOn != this.WebWindowAlwaysOn ||
                    other.WebWindowURL != this.WebWindowURL ||
                    other.WebWindowUserModifiable != this.WebWindowUserModifiable)
                {
                    return false;
                }

                return true;
            }
            else
            {
                // Null or an unrelated type falls back to object.Equals, which is reference
                // equality and false for null.
                return base.Equals(obj);
            }
        }

        public override int GetHashCode()
        {
            // Hashes ContactID only. Equals compares it, so equal instances hash alike. Throws
            // NullReferenceException when ContactID is null. The hash changes when ContactID does,
            // so do not change it while the instance is a key in a hash-based collection.
            return this.ContactID.GetHashCode();
        }
        #endregion

        /// <summary>
        /// Helper method to assist with updating the property.
        /// </summary>
        /// <param name="propertyName">Value of the property.</param>
        protected void RaisePropertyChanged(string propertyName)
        {
            // Nothing is raised when no handler is attached.
            if (this.PropertyChanged != null)
            {
                this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }

}
