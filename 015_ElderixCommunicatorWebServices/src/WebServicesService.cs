/*
 * Gives the desktop client typed access to the communications server's web services through WCF
 * clients generated for each service. One UCS client, one collaboration client and one portal
 * client are kept in fields guarded by clientLock. The UCS and collaboration clients are built
 * together for the current host and credentials; the portal client is built lazily. The setters,
 * Reinitialize, UpdateCredentials and application-settings changes rebuild or drop these clients,
 * so calls made afterwards carry the new host or password. Most public members run through Ucs and
 * Call, where ToWebServiceException wraps WCF failures and replaces a faulted shared client.
 * TryUcs turns those failures into false, and Login caches the account features that
 * IsSupportingContactGrouping reads.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Net;
using System.Net.NetworkInformation;
using System.Runtime.Serialization;
using System.ServiceModel;
using System.ServiceModel.Description;
using System.ServiceModel.Security;
using Common.Logging;
using Elderix.Communicator.DataProviders;
using Elderix.Communicator.Licensing;
using Elderix.Communicator.Models;
using Elderix.Communicator.Services;
using Elderix.Communicator.WebServices.CollaborationService;
using Elderix.Communicator.WebServices.UCSWebService;
using Elderix.Communicator.WebServices.VidyoPortalGuestService;
using Elderix.Communicator.WebServices.VidyoPortalUserService;
using ApplicationSettings = Elderix.Communicator.Settings.ApplicationSettings;
using CallLog = Elderix.Communicator.Models.CallLog;
using ErrorValue = Elderix.Communicator.WebServices.UCSWebService.ErrorValue;
using ErrorCode = Elderix.Communicator.WebServices.UCSWebService.ErrorCode;
using Regex = Elderix.Communicator.WebServices.UCSWebService.Regex;

namespace Elderix.Communicator.WebServices
{
    /// <summary>
    /// The client's access to the communications server's web services: the UCS web service (account,
    /// destinations, statuses, contacts, call logs …), the collaboration service and the video portal.
    /// Every member goes to the server through the generated clients; failures of the UCS web service
    /// reach the caller as <see cref="WebServiceException"/> with the client's exception inside.
    /// </summary>
    public partial class WebServicesService : IWebServicesService
    {
        #region Private Data
        private readonly ILog logger = LogManager.GetLogger<WebServicesService>();

        private readonly IAccountProvider accountProvider;
        private readonly IEncryptionService encryptionService;
        /// <summary>
        /// Guards the three client fields and every swap of host or credentials. Monitor locks are
        /// reentrant, so the Reset methods can lock again while a caller already holds the lock.
        /// </summary>
        private readonly object clientLock = new object();

        /// <summary>
        /// Built together by ResetUcsClients; either one is null when building it failed.
        /// </summary>
        private UCSServiceClient ucs;
        private CollabClientServiceClient collab;
        /// <summary>
        /// Null until the first portal call builds it, and again after each ResetVidyoClient.
        /// </summary>
        private VidyoPortalUserServicePortTypeClient vidyo;

        private string hostname;
        private string vidyoHostname;
        /// <summary>
        /// Read only when a client is built, so a change takes effect after the clients are reset.
        /// </summary>
        private string userName;
        private string password;
        /// <summary>
        /// Set by TestCredentials and Login; a failure that is not an authentication failure leaves
        /// it unchanged.
        /// </summary>
        private bool areCredentialsValid;
        /// <summary>
        /// Set only by the settings-based constructor, the one that subscribes to settings changes.
        /// </summary>
        private bool isSubscribedToSettings;

        // What the servers said they support: the licensed features of the UCS account and the
        // capabilities of the collaboration server. Null until first asked.
        private IList<string> accountFeatures;
        private string[] collaborationFeatures;
        #endregion

        #region Constructors
        /// <summary>
        /// Takes the host and the credentials from the application settings, as <see cref="CstaWebService"/> does,
        /// and follows their changes.
        /// </summary>
        public WebServicesService(IAccountProvider accountProvider, IEncryptionService encryptionService)
        {
            // Construction never throws; a failure leaves the service without clients and is logged.
            try
            {
                // The credentials must be read before ServiceHostname is set, because that setter
                // builds the clients with them.
                this.accountProvider = accountProvider;
                this.encryptionService = encryptionService;
                ReadCredentialsFromSettings();
                ServiceHostname = ApplicationSettings.Default.WebServicesHost;
                // The subscription is made after the first build, so later changes rebuild the
                // clients.
                ApplicationSettings.Default.PropertyChanged += HandleApplicationSettingsChanged;
                isSubscribedToSettings = true;
                logger.Info("Web services service initialized");
            }
            catch (Exception ex)
            {
                logger.Error("Exception in constructor:", ex);
            }
        }

        /// <summary>
        /// Takes the host and the credentials as given; the application settings are not read.
        /// </summary>
        public WebServicesService(IAccountProvider accountProvider, IEncryptionService encryptionService, string hostname, string userName, string password)
        {
            this.accountProvider = accountProvider;
            this.encryptionService = encryptionService;
            // As in the other constructor, the credentials are stored before the host setter
            // builds the clients.
            this.userName = userName;
            this.password = password;
            ServiceHostname = hostname;
        }

        ~WebServicesService()
        {
            // Only the settings-based constructor subscribed, so only that instance unsubscribes.
            if (isSubscribedToSettings)
            {
                UnsubscribeFromSettings();
            }
        }
        #endregion

        #region Properties
        public string ServiceHostname
        {
            get { return hostname; }
            set
            {
                lock (clientLock)
                {
                    // The host and the clients change together under the lock, so Call never picks
                    // up a client halfway through the swap.
                    hostname = value;
                    // Rebuilds the UCS and collaboration clients; the portal client is left alone.
                    ResetUcsClients();
                    logger.InfoFormat("WebServicesService hostname set at: {0}", hostname);
                }
            }
        }

        public string ServiceVidyoHostname
        {
            get { return vidyoHostname; }
            set
            {
                lock (clientLock)
                {
                    vidyoHostname = value;
                    // The portal client is only dropped here; the next portal call builds it for
                    // the new host.
                    ResetVidyoClient();
                    logger.InfoFormat("WebServicesService video portal hostname set at: {0}", vidyoHostname);
                }
            }
        }

        public bool AreCredentialsValid
        {
            get { return areCredentialsValid; }
        }

        public bool IsNetworkAvilableOnMachine
        {
            get { return NetworkInterface.GetIsNetworkAvailable(); }
        }

        /// <summary>
        /// Contact groups are kept on the server when the account is licensed for corporate directory groups.
        /// </summary>
        public bool IsSupportingContactGrouping
        {
            get
            {
                try
                {
                    // The features are cached after the first successful read. A failure is not
                    // cached, so the next read asks the server again. Type 0 selects the first
                    // form of the request.
                    var features = accountFeatures ?? (accountFeatures = GetFeatures(0));
                    // Matched against the server's strings by the enum member's name.
                    return features.Contains(Feature.UserCorpDirGroup.ToString());
                }
                catch (Exception ex)
                {
                    logger.Error("IsSupportingContactGrouping: features could not be read.", ex);
                    return false;
                }
            }
        }

        public bool IsSupportingUrlInMessages
        {
            // May trigger one request for the collaboration server settings.
            get { return HasCollaborationFeature("UrlInMessages"); }
        }

        public bool IsSupportingWebSocketAuthentication
        {
            get { return HasCollaborationFeature("WebSocketAuthentication"); }
        }
        #endregion

        #region Account and log-in
        public bool TestCredentials()
        {
            try
            {
                // Account info is fetched only as a probe; the answer is discarded.
                Ucs("TestCredentials", c => c.GetAccountInfo());
                areCredentialsValid = true;
            }
            catch (WebServiceException ex)
            {
                // Only an authentication failure becomes false. Any other failure propagates and
                // leaves the flag as it was.
                if (ex.ExceptionType != WebServiceExceptionType.AuthenticationFailed)
                {
                    throw;
                }
                logger.InfoFormat("TestCredentials: credentials of {0} refused.", userName);
                areCredentialsValid = false;
            }
            return areCredentialsValid;
        }

        public ClientProfile Login(string clientID)
        {
            logger.InfoFormat("Login: user {0}, client {1}", userName, clientID);
            // If the account cannot be read, the exception leaves before the credentials are
            // marked valid.
            var accountInfo = GetAccountInfo();
            areCredentialsValid = true;
            if (accountInfo.IsVidyoServiceEnabled && !string.IsNullOrEmpty(accountInfo.VidyoPortalURL))
            {
                // Setting the portal host drops the portal client, so later portal calls go to the
                // account's portal.
                ServiceVidyoHostname = HostOf(accountInfo.VidyoPortalURL);
            }
            // Fetched with the account's collaboration type and cached for
            // IsSupportingContactGrouping.
            accountFeatures = GetFeatures(accountInfo.CollabServerType);
            return new ClientProfile(accountInfo, accountFeatures);
        }

        public IClientAccountInfo GetAccountInfo()
        {
            return ToClientAccountInfo(Ucs("GetAccountInfo", c => c.GetAccountInfo()));
        }

        public IList<string> GetFeatures(int collaborationServerType)
        {
            // Servers with a collaboration server list their features in the second form of the request.
            IEnumerable<string> features = collaborationServerType != 0
                ? (IEnumerable<string>)Ucs("GetFeatures_v2", c => c.GetFeatures_v2())
                : Ucs("GetFeatures", c => c.GetFeatures());
            // A null answer gives an empty list; the result is always a new list.
            return (features ?? Enumerable.Empty<string>()).ToList();
        }

        public Version GetVersion()
        {
            return Ucs("GetVersion", c => c.GetVersion(UCSWebService.ClientType.Desktop));
        }

        public void Reinitialize()
        {
            // The UCS and collaboration clients are rebuilt at once; the portal client is only
            // dropped and is rebuilt on its next use.
            lock (clientLock)
            {
                ResetUcsClients();
                ResetVidyoClient();
                logger.InfoFormat("WebServicesService reinitialized. hostname set at: {0}", hostname);
            }
        }

        public UpdateCredentialsResult UpdateCredentials(string userName, string newPassword, string currentPassword)
        {
            // Passed by ref, so the server can write back into the credential.
            var credential = new AccountCredential { userName = userName, password = newPassword, oldPassword = currentPassword };
            try
            {
                // The request goes out on the current client, which still authenticates with the
                // old password.
                Ucs("UpdateCredentials", c => c.EditAccountCredential(ref credential));
            }
            catch (WebServiceException ex)
            {
                var fault = ex.InnerException as FaultException<ErrorValue>;
                logger.InfoFormat("UpdateCredentials: {0} ({1})", ex.ExceptionType, fault != null ? fault.Detail.code.ToString() : ex.Message);
                // This test comes before the code switch, so faults coded AUTHENTICATION_FAILED or
                // UNAUTHORIZED_REQUEST give AuthenticationFailure.
                if (ex.ExceptionType == WebServiceExceptionType.AuthenticationFailed)
                {
                    return UpdateCredentialsResult.AuthenticationFailure;
                }
                // A failure without a UCS fault detail, such as a timeout, gives ErrorUnknown.
                if (fault == null)
                {
                    return UpdateCredentialsResult.ErrorUnknown;
                }
                // Maps the server's fault codes to results; any code not listed gives
                // ErrorUnknown.
                switch (fault.Detail.code)
                {
                    case ErrorCode.IDS_PASSWORD_CHANGE_DISABLED:
                    case ErrorCode.INSUFFICIENT_PRIVILEGE:
                        return UpdateCredentialsResult.ErrorPasswordChangeDisabled;
                    case ErrorCode.PASSWORD_TOO_SHORT:
                    case ErrorCode.PASSWORD_TOO_LONG:
                    case ErrorCode.INVALID_PASSWORD_IN_HISTORY:
                    case ErrorCode.INVALID_PARAM:
                        return UpdateCredentialsResult.ErrorPasswordDoesNotMeetRequriements;
                    default:
                        return UpdateCredentialsResult.ErrorUnknown;
                }
            }

            // The server now expects the new password from this user.
            lock (clientLock)
            {
                // The comparison ignores case. Changing another user's password leaves this
                // service's credentials and clients as they are.
                if (string.Equals(this.userName, userName, StringComparison.OrdinalIgnoreCase))
                {
                    password = newPassword;
                    // Rebuilds the clients so later requests send the new password.
                    ResetUcsClients();
                    ResetVidyoClient();
                }
            }
            return UpdateCredentialsResult.Success;
        }

        public PasswordStrengthDescriptor GetPasswordStrengthDetails()
        {
            return Ucs("GetPasswordStrengthDetails", c => c.GetPasswordStrengthDetails());
        }

        public IEnumerable<AccountCode> GetAccountCodes()
        {
            // A null answer becomes an empty collection here and in the other list getters below.
            return Ucs("GetAccountCodes", c => c.GetAccountCodes()) ?? new AccountCodes();
        }

        public IEnumerable<BusyReason> GetBusyReasons()
        {
            return Ucs("GetBusyReasons", c => c.GetBusyReasons()) ?? new BusyReasons();
        }

        public CalendarSettings GetCalendarSettings()
        {
            var info = Ucs("GetCalendarSettings", c => c.GetAccountInfo());
            // Missing calendar data gives default settings rather than null.
            return ToCalendarSettings(info.calendar);
        }

        public bool SetCalendarSettings(CalendarSettings settings, string password)
        {
            try
            {
                // Read-modify-write: the whole account is fetched so that the write sends back
                // every field except the calendar unchanged.
                var info = Ucs("SetCalendarSettings", c => c.GetAccountInfo());
                info.calendar = ToCalendarInfo(settings, password);
                Ucs("SetCalendarSettings", c => c.SetAccountInfo(ref info));
                return true;
            }
            catch (WebServiceException ex)
            {
                // Only WebServiceException gives false; any other exception propagates.
                logger.Error("SetCalendarSettings failed.", ex);
                return false;
            }
        }

        public string UpdateContactPicture(byte[] contactPictureBuffer)
        {
            return Ucs("UpdateContactPicture", c => c.SetAccountPicture(new AccountPicture { picture = contactPictureBuffer }));
        }

        public FileDataResponse UploadFile(string fileName, int totalSize, int currentOffset, int currentSize, ref string sessionID, string hash, byte[] data, out string uploadedFileURL)
        {
            var fileData = new FileData
            {
                fileName = fileName,
                totalSize = totalSize,
                currentOffset = currentOffset,
                currentSize = currentSize,
                sessionID = sessionID,
                hash = hash,
                data = data
            };
            // Called once per chunk; the offset and size describe the chunk within the whole file.
            var response = Ucs("UploadFile", c => c.UploadFile(fileData));
            // The server names the session on the first chunk; later chunks carry it back.
            if (response != null && !string.IsNullOrEmpty(response.sessionID))
            {
                sessionID = response.sessionID;
            }
            // A null response gives a null URL and leaves sessionID as passed.
            uploadedFileURL = response != null ? response.uploadedFileURL : null;
            return response;
        }

        public void SetPbxNATType(PbxNATType type)
        {
            // The NAT mode belongs to the user's softphone.
            var aliasId = accountProvider != null && accountProvider.AccountInfo != null ? accountProvider.AccountInfo.SoftPhone : string.Empty;
            // Without account info, the alias is an empty string.
            Ucs("SetPbxNATType", c => c.SetNATMode(ref type, aliasId));
        }

        public void SetActiveLocation(string macAddress)
        {
            Ucs("SetActiveLocation", c => c.SetActiveLocation(ref macAddress));
        }

        public CommonResponse SetAccountIsMCAVideoCapable(string username, bool isVideoCapable)
        {
            return Ucs("SetAccountIsMCAVideoCapable", c => c.SetAccountIsMCAVideoCapable(new AccountIsMCAVideoCapable { username = username, isVideoCapable = isVideoCapable }));
        }

        public bool SetVoicemailPIN(string newPIN)
        {
            try
            {
                // Uses the first voice-mail destination found. Both requests are logged under the
                // SetVoicemailPIN name.
                var voicemail = (Ucs("SetVoicemailPIN", c => c.GetDestinations()) ?? new Destinations()).FirstOrDefault(d => d.DestType == DestinationType.Voicemail);
                // With no voice-mail destination, false is returned and UpdatePin is never sent.
                if (voicemail == null)
                {
                    logger.Info("SetVoicemailPIN: the account has no voice mail destination.");
                    return false;
                }
                Ucs("SetVoicemailPIN", c => c.UpdatePin(newPIN, voicemail.Id));
                return true;
            }
            catch (WebServiceException ex)
            {
                logger.Error("SetVoicemailPIN failed.", ex);
                return false;
            }
        }
        #endregion

        #region Hot desk, SIP registration and feature codes
        public void HotDeskLogin(string userDn, string pin, string baseDn)
        {
            Ucs("HotDeskLogin", c => c.HotdeskLoginRequest(new LoginInfo { userDn = userDn, pin = pin, baseDn = baseDn }));
        }

        public void HotDeskLogout(string userDn, string baseDn)
        {
            Ucs("HotDeskLogout", c => c.HotdeskLogoutRequest(new LogoutInfo { userDn = userDn, baseDn = baseDn }));
        }

        public string MakeSipRegistrationClaim(SipRegistrationClaimType claimType, Destination dest, string regGuid)
        {
            // Only the destination's Id is sent.
            var claim = new SipRegistrationClaim { claimType = claimType, destinationId = dest.Id, registrationGuid = regGuid };
            return Ucs("MakeSipRegistrationClaim", c => c.MakeSipRegistrationClaim(claim));
        }

        public void SendFeatureCode(string deviceId, string featureCode)
        {
            Ucs("SendFeatureCode", c => c.SendFeatureCode(new FeatureCodeInfo { deviceId = deviceId, featureCode = featureCode }));
        }
        #endregion

        #region Destinations
        public void AddDestination(ref Destination newDestination)
        {
            // A ref parameter cannot be used inside a lambda, so it is copied to a local, passed
            // by ref to the client and copied back. The caller sees what the server wrote back
            // only when the call succeeds.
            var destination = newDestination;
            Ucs("AddDestination", c => c.AddDestination(ref destination));
            newDestination = destination;
        }

        public void EditDestination(ref Destination dest)
        {
            var destination = dest;
            // Same ref copy-in and copy-out as AddDestination.
            Ucs("EditDestination", c => c.EditDestination(ref destination));
            dest = destination;
        }

        public void RemoveDestination(Destination destination)
        {
            Ucs("RemoveDestination", c => c.RemoveDestination(destination.Id));
        }

        public Destination GetDestination(long destinationID)
        {
            return Ucs("GetDestination", c => c.GetDestination(destinationID));
        }

        public IList<Destination> GetDestinations()
        {
            return Ucs("GetDestinations", c => c.GetDestinations()) ?? new Destinations();
        }

        public DestInUseResponse SetDestinationInUseByMultipleClients(Destination dest, bool inUseByMultipleClients)
        {
            return Ucs("SetDestinationInUseByMultipleClients", c => c.SetDestinationInUseByMultipleClients(
                new DestinationInUseByMultipleClients { destinationId = dest.Id, inUseByMultipleClients = inUseByMultipleClients }));
        }

        public DestInUseResponse SetDestinationIsVideoCapable(Destination dest, bool isVideoCapable)
        {
            return Ucs("SetDestinationIsVideoCapable", c => c.SetDestinationIsVideoCapable(
                new DestinationIsVideoCapable { destinationId = dest.Id, isVideoCapable = isVideoCapable }));
        }
        #endregion

        #region Statuses and presence
        public void CreateDefaultAccountStatuses(Dictionary<string, string> translatedStatusNames)
        {
            var names = new nameValuePairsList();
            // Each dictionary entry becomes a name/value pair, in enumeration order.
            names.AddRange(translatedStatusNames.Select(p => new nameValuePair { name = p.Key, value = p.Value }));
            Ucs("CreateDefaultAccountStatuses", c => c.CreateDefaultAccountStatusesForUCAMobileUser(names));
        }

        public void AddStatus(ref Status newStatus)
        {
            var status = newStatus;
            // Same ref copy-in and copy-out as AddDestination.
            Ucs("AddStatus", c => c.AddStatus(ref status));
            newStatus = status;
        }

        public void EditStatus(ref Status status)
        {
            var edited = status;
            // Same ref copy-in and copy-out as AddDestination.
            Ucs("EditStatus", c => c.EditStatus(ref edited));
            status = edited;
        }

        public void RemoveStatus(Status status)
        {
            Ucs("RemoveStatus", c => c.RemoveStatus(status.Id));
        }

        public Status GetStatus(long statusID)
        {
            return Ucs("GetStatus", c => c.GetStatus(statusID));
        }

        public IList<Status> GetStatuses(string accountID)
        {
            return Ucs("GetStatuses", c => c.GetStatuses(accountID)) ?? new Statuses();
        }

        public StatusSnapShot GetStatusSnapShot(string accountID)
        {
            return Ucs("GetStatusSnapShot", c => c.GetStatusSnapShot(accountID));
        }

        public UserStatus GetCurrentStatus(string accountID)
        {
            return Ucs("GetCurrentStatus", c => c.GetCurrentStatus(accountID));
        }

        public bool SetCurrentStatus(UserStatus status, string accountID)
        {
            // Gives false on a WCF failure instead of throwing, unlike SetCurrentStatusID.
            return TryUcs("SetCurrentStatus", c => c.SetCurrentStatus(status, accountID));
        }

        public bool SetCurrentStatusID(long statusID, string accountID)
        {
            // A refused change reaches the callers as WebServiceException: their message boxes tell the user.
            Ucs("SetCurrentStatusID", c => c.SetCurrentStatusId(statusID, accountID));
            return true;
        }

        public bool SetIMStatus(IMStatuses imstatus, string accountID)
        {
            return TryUcs("SetIMStatus", c => c.SetCurrentStatusIMStatus(imstatus, accountID));
        }

        public bool SetInlineText(string inlineText, string accountID)
        {
            return TryUcs("SetInlineText", c => c.SetCurrentStatusIMInlineText(inlineText, accountID));
        }

        public bool SetCalendarAdvisoryMessage(string message, string accountID)
        {
            return TryUcs("SetCalendarAdvisoryMessage", c => c.SetCurrentStatusCalendarAdvisory(message, accountID));
        }
        #endregion

        #region E-mail and IM addresses
        public void AddEmailAddress(ref EmailDestination newEmail)
        {
            var email = newEmail;
            // Same ref copy-in and copy-out as AddDestination.
            Ucs("AddEmailAddress", c => c.AddEmail(ref email));
            newEmail = email;
        }

        public void EditEmailAddress(ref EmailDestination email)
        {
            var edited = email;
            Ucs("EditEmailAddress", c => c.EditEmail(ref edited));
            email = edited;
        }

        public void RemoveEmailAddress(EmailDestination email)
        {
            Ucs("RemoveEmailAddress", c => c.RemoveEmail(email.ID));
        }

        public EmailDestination GetEmailAddress(long emailID)
        {
            return Ucs("GetEmailAddress", c => c.GetEmail(emailID));
        }

        public IList<EmailDestination> GetEmailAddresses()
        {
            return Ucs("GetEmailAddresses", c => c.GetEmails()) ?? new Emails();
        }

        public void AddIMAddress(ref IMAddressDestination newIM)
        {
            var im = newIM;
            // Same ref copy-in and copy-out as AddDestination.
            Ucs("AddIMAddress", c => c.AddPresence(ref im));
            newIM = im;
        }

        public void EditIMAddress(ref IMAddressDestination im)
        {
            var edited = im;
            Ucs("EditIMAddress", c => c.EditPresence(ref edited));
            im = edited;
        }

        public void RemoveIMAddress(IMAddressDestination im)
        {
            Ucs("RemoveIMAddress", c => c.RemovePresence(im.ID));
        }

        public IMAddressDestination GetIMAddress(long imAddressID)
        {
            return Ucs("GetIMAddress", c => c.GetPresence(imAddressID));
        }

        public IList<IMAddressDestination> GetIMAddresses()
        {
            return Ucs("GetIMAddresses", c => c.GetPresences()) ?? new Presences();
        }
        #endregion

        #region Preferential routing rules
        public void AddPrefRoutingRule(ref PreferentialRoutingRule newRule)
        {
            var rule = newRule;
            // Same ref copy-in and copy-out as AddDestination.
            Ucs("AddPrefRoutingRule", c => c.AddRuleAction(ref rule));
            newRule = rule;
        }

        public void EditPrefRoutingRule(ref PreferentialRoutingRule rule)
        {
            var edited = rule;
            Ucs("EditPrefRoutingRule", c => c.EditRuleAction(ref edited));
            rule = edited;
        }

        public void RemovePrefRoutingRule(PreferentialRoutingRule rule)
        {
            // The rule goes by ref to the client, but whatever the server writes back stays in the
            // captured parameter.
            Ucs("RemovePrefRoutingRule", c => c.RemoveRuleAction(ref rule));
        }

        public PreferentialRoutingRule GetPrefRoutingRule(long ruleID)
        {
            return Ucs("GetPrefRoutingRule", c => c.GetRuleAction(ruleID));
        }

        public IList<PreferentialRoutingRule> GetPrefRoutingRules()
        {
            // The server keeps the rules per status.
            var rules = new List<PreferentialRoutingRule>();
            // One request per status. A failed request throws and drops the rules collected so
            // far.
            foreach (var status in GetStatuses(string.Empty))
            {
                rules.AddRange(Ucs("GetPrefRoutingRules", c => c.GetRuleActions(status.Id)) ?? new RuleActions());
            }
            return rules;
        }
        #endregion

        #region Contact groups and the corporate directory
        public bool AddContactGroup(IContactGroup group)
        {
            var corpGroup = new CorpContactGroup { name = group.Name, type = ToCorpContactGroupType(group.GroupType) };
            // On failure group.ID keeps its old value.
            if (!TryUcs("AddContactGroup", c => c.AddCorpContactGroup(ref corpGroup)))
            {
                return false;
            }
            // The server assigns the id through the ref argument, and it is stored on the group as
            // text.
            group.ID = corpGroup.id.ToString();
            return true;
        }

        public bool EditContactGroup(IContactGroup contactGroup)
        {
            // The conversion runs before TryUcs: a non-numeric ID throws FormatException to the
            // caller, and a null ID becomes 0.
            var corpGroup = new CorpContactGroup { id = Convert.ToInt64(contactGroup.ID), name = contactGroup.Name, type = ToCorpContactGroupType(contactGroup.GroupType) };
            return TryUcs("EditContactGroup", c => c.EditCorpContactGroup(ref corpGroup));
        }

        public bool RemoveContactGroup(IContactGroup group)
        {
            // Here the conversion runs inside the request lambda. A FormatException is not a WCF
            // failure, so Call rethrows it and TryUcs does not turn it into false.
            return TryUcs("RemoveContactGroup", c => c.RemoveCorpContactGroup(Convert.ToInt64(group.ID)));
        }

        public bool AddContactGroupMember(IContactGroup group, IContact member)
        {
            return TryUcs("AddContactGroupMember", c => c.AddCorpContactGroupMember(Convert.ToInt64(group.ID), new CorpContactGroupMember { id = member.UUID }));
        }

        public bool RemoveContactGroupMember(IContactGroup group, IContact contact)
        {
            return TryUcs("RemoveContactGroupMember", c => c.RemoveCorpContactGroupMember(Convert.ToInt64(group.ID), new CorpContactGroupMember { id = contact.UUID }));
        }

        public IList<IContactGroup> GetContactGroups()
        {
            // LOGIN_NOTIFY maps to LoginNotify and every other server type to Personal;
            // ToCorpContactGroupType sends Personal back as SUBSCRIBER.
            return (Ucs("GetContactGroups", c => c.GetCorpContactGroups()) ?? new CorpContactGroups())
                .Select(g => (IContactGroup)new ContactGroup(g.id.ToString(), g.name, g.type == CorpContactGroupType.LOGIN_NOTIFY ? GroupType.LoginNotify : GroupType.Personal))
                .ToList();
        }

        public IList<string> GetContactGroupMembers(long groupID)
        {
            // Only the member IDs are returned, in the server's order.
            return (Ucs("GetContactGroupMembers", c => c.GetCorpContactGroupMembers(groupID)) ?? new CorpContactGroupMembers()).Select(m => m.id).ToList();
        }

        public CorpContactGroupMembers EditCorpContactGroupMembership(long corpGroupId, CorpContactGroupMembers addMembers, CorpContactGroupMembers removeMembers)
        {
            return Ucs("EditCorpContactGroupMembership", c => c.EditCorpContactGroupMembership(corpGroupId, addMembers, removeMembers));
        }

        public Contacts GetDirectoryContacts(ContactIds contactIds)
        {
            return Ucs("GetDirectoryContacts", c => c.GetDirectoryContacts(contactIds));
        }

        public ContactSync SyncCorporateDirectory(DateTime lastUpdateTime)
        {
            return Ucs("SyncCorporateDirectory", c => c.SynchronizeDirectoryContacts(lastUpdateTime));
        }

        public ContactSync DownloadContactsZip(DateTime lastTimeSync, out bool IsDeltaBig)
        {
            var file = Ucs("DownloadContactsZip", c => c.GetDirectoryContactFile(lastTimeSync));
            ContactSync contactSync;
            // Without a prepared file, the same timestamp is used for a direct synchronization
            // request.
            if (file == null || string.IsNullOrEmpty(file.fileUrl))
            {
                // No file prepared: the changes come in the reply itself.
                contactSync = SyncCorporateDirectory(lastTimeSync);
            }
            else
            {
                // The changes come from the prepared archive instead of the reply.
                contactSync = DownloadContactFile(file.fileUrl);
            }
            // False when no sync data arrived.
            IsDeltaBig = contactSync != null && contactSync.isDeltaBig;
            return contactSync;
        }
        #endregion

        #region Call logs, dial rules, USB devices and launch pads
        public IList<CallLog> GetCallLogsSinceDateTime(CallLogType type, DateTimeOffset dateTime, ref DateTimeOffset serverResponseTime)
        {
            // The time is taken before the request and also used as the window's upper bound, so
            // the caller gets back exactly the end of the window it asked for.
            var requestTime = DateTimeOffset.Now;
            var logs = Ucs("GetCallLogsSinceDateTime", c => c.GetCallLogsByDate(type, dateTime.UtcDateTime, requestTime.UtcDateTime));
            // A failed request throws before this line, so the ref value stays unchanged.
            serverResponseTime = requestTime;
            return logs ?? new CallLogs();
        }

        public IList<Regex> GetDialDigitRegexes()
        {
            return Ucs("GetDialDigitRegexes", c => c.GetDialDigitRegex(RegexType.DOTNET)) ?? new Regexs();
        }

        public IDictionary<string, string> GetEnterprisePeerDialPrefixs()
        {
            var prefixes = new Dictionary<string, string>();
            foreach (var pair in Ucs("GetEnterprisePeerDialPrefixs", c => c.GetEnterprisePeerDialPrefixs()) ?? new contactNVPairsList())
            {
                // For a duplicate contact ID the last value wins; the indexer does not throw the
                // way Add would.
                prefixes[pair.contactId] = pair.value;
            }
            return prefixes;
        }

        public void AddUSBDevice(ref UsbDevice device)
        {
            var usbDevice = device;
            Ucs("AddUSBDevice", c => c.AddUsbDevice(ref usbDevice));
            device = usbDevice;
        }

        public void EditUSBDevice(ref UsbDevice device)
        {
            var usbDevice = device;
            Ucs("EditUSBDevice", c => c.EditUsbDevice(ref usbDevice));
            device = usbDevice;
        }

        public void RemoveUSBDevice(long deviceID)
        {
            Ucs("RemoveUSBDevice", c => c.RemoveUsbDevice(deviceID));
        }

        public UsbDevices GetUSBDevices()
        {
            return Ucs("GetUSBDevices", c => c.GetUsbDevices()) ?? new UsbDevices();
        }

        public LaunchPads GetLaunchpadInfo()
        {
            return Ucs("GetLaunchpadInfo", c => c.GetLaunchPads()) ?? new LaunchPads();
        }
        #endregion

        #region Private Methods - calls and faults
        /// <summary>
        /// Calls the UCS web service; a failure of the call comes out as <see cref="WebServiceException"/>.
        /// </summary>
        private T Ucs<T>(string operation, Func<UCSServiceClient, T> call)
        {
            // The lambda reads the ucs field inside Call, under the lock.
            return Call<UCSService, UCSServiceClient, T>(operation, () => ucs, "web service client", call);
        }

        /// <summary>
        /// Calls through the current client of one service (read under the client lock); a failure
        /// of the call comes out as <see cref="WebServiceException"/>.
        /// </summary>
        private T Call<TChannel, TClient, T>(string operation, Func<TClient> currentClient, string clientName, Func<TClient, T> call)
            where TChannel : class
            where TClient : ClientBase<TChannel>
        {
            TClient client;
            // The lock is held only while the field is read; the request runs outside it, so a
            // slow server does not block resets or other calls.
            lock (clientLock)
            {
                client = currentClient();
            }
            // Without a client (never built, or building it failed), ServerNotReachable is thrown
            // without an inner exception and nothing is sent.
            if (client == null)
            {
                throw new WebServiceException(WebServiceExceptionType.ServerNotReachable, operation + ": no " + clientName + ".", null);
            }
            try
            {
                return call(client);
            }
            catch (Exception ex)
            {
                // Non-WCF exceptions give null, and the bare throw then rethrows the original with
                // its stack.
                var wse = ToWebServiceException(operation, ex, client);
                if (wse == null)
                {
                    throw;
                }
                throw wse;
            }
        }

        private void Ucs(string operation, Action<UCSServiceClient> call)
        {
            // Adapter so that calls without a result share the typed path; the true value is
            // discarded.
            Ucs(operation, c => { call(c); return true; });
        }

        /// <summary>
        /// For the members that report success as a value: a failed call is logged and gives false.
        /// </summary>
        private bool TryUcs(string operation, Action<UCSServiceClient> call)
        {
            try
            {
                // Only WebServiceException is caught; any other exception still propagates.
                Ucs(operation, call);
                return true;
            }
            catch (WebServiceException ex)
            {
                logger.Error(operation + " failed.", ex);
                return false;
            }
        }

        /// <summary>
        /// The WCF failures as <see cref="WebServiceException"/>; null for any other exception.
        /// A client whose channel is faulted is replaced.
        /// </summary>
        private WebServiceException ToWebServiceException<TChannel>(string operation, Exception ex, ClientBase<TChannel> client) where TChannel : class
        {
            WebServiceExceptionType type;
            // Checked before the plain FaultException, because FaultException<ErrorValue> derives
            // from it.
            var ucsFault = ex as FaultException<ErrorValue>;
            if (ucsFault != null)
            {
                // A fault without detail counts as the generic code and therefore as ServerFault.
                var code = ucsFault.Detail != null ? ucsFault.Detail.code : ErrorCode.generic;
                // Example: a fault coded UNAUTHORIZED_REQUEST gives AuthenticationFailed; a fault
                // with any other code gives ServerFault.
                type = code == ErrorCode.AUTHENTICATION_FAILED || code == ErrorCode.UNAUTHORIZED_REQUEST
                    ? WebServiceExceptionType.AuthenticationFailed
                    : WebServiceExceptionType.ServerFault;
            }
            else if (ex is MessageSecurityException)
            {
                // HTTP 401: the server refused the credentials.
                type = WebServiceExceptionType.AuthenticationFailed;
            }
            else if (ex is FaultException)
            {
                type = WebServiceExceptionType.ServerFault;
            }
            else if (ex is EndpointNotFoundException || ex is ServerTooBusyException)
            {
                type = WebServiceExceptionType.ServerNotReachable;
            }
            else if (ex is TimeoutException)
            {
                type = WebServiceExceptionType.Timeout;
            }
            else if (ex is CommunicationException)
            {
                type = WebServiceExceptionType.CommunicationError;
            }
            else
            {
                // No log line and no client reset on this path; callers rethrow the original
                // exception.
                return null;
            }

            logger.InfoFormat("{0}: {1} {2}", operation, type, ex.Message);
            // A faulted channel cannot be used again, so the shared client is replaced.
            if (client.State == CommunicationState.Faulted)
            {
                lock (clientLock)
                {
                    // Compared by reference: only a client that is still current triggers a reset,
                    // so per-call clients and clients already replaced are left alone. A faulted
                    // UCS or collaboration client rebuilds both.
                    if (ReferenceEquals(client, ucs) || ReferenceEquals(client, collab))
                    {
                        ResetUcsClients();
                    }
                    else if (ReferenceEquals(client, vidyo))
                    {
                        ResetVidyoClient();
                    }
                }
            }
            // The message is prefixed with the operation name, and the original exception becomes
            // the inner exception.
            return new WebServiceException(type, operation + ": " + ex.Message, ex);
        }
        #endregion

        #region Private Methods - clients, host and credentials
        /// <summary>
        /// A generated client from the endpoint in the configuration, with the host replaced and the user's credentials.
        /// </summary>
        private TClient CreateClient<TClient, TChannel>(Func<TClient> create, string host, bool withCredentials)
            where TClient : ClientBase<TChannel>
            where TChannel : class
        {
            // The parameterless constructor takes its endpoint and binding from the application
            // configuration.
            var client = create();
            // An empty host keeps the configured address.
            if (!string.IsNullOrEmpty(host))
            {
                ReplaceHostname(client.Endpoint, host);
            }
            // Credentials are set only when asked for; guest clients go without them.
            if (withCredentials && client.ClientCredentials != null)
            {
                client.ClientCredentials.UserName.UserName = userName;
                client.ClientCredentials.UserName.Password = password;
            }
            return client;
        }

        private static void CloseClient(ICommunicationObject client)
        {
            if (client == null)
            {
                return;
            }
            // Close on a faulted channel throws; Abort then releases it without the closing
            // exchange.
            try { client.Close(); }
            catch (Exception) { client.Abort(); }
        }

        /// <summary>
        /// Creates the UCS and collaboration clients again for the current host and credentials.
        /// </summary>
        private void ResetUcsClients()
        {
            lock (clientLock)
            {
                CloseClient(ucs);
                CloseClient(collab);
                // Both fields are nulled before the rebuild, so if building throws, Call reports
                // ServerNotReachable instead of using a closed client. If only the collaboration
                // client fails, the new UCS client is kept.
                ucs = null;
                collab = null;
                try
                {
                    ucs = CreateClient<UCSServiceClient, UCSService>(() => new UCSServiceClient(), hostname, true);
                    collab = CreateClient<CollabClientServiceClient, CollabClientService>(() => new CollabClientServiceClient(), hostname, true);
                }
                catch (Exception ex)
                {
                    logger.Error("The web service clients could not be created.", ex);
                }
            }
        }

        private void ResetVidyoClient()
        {
            lock (clientLock)
            {
                CloseClient(vidyo);
                // Not rebuilt here; VidyoClient builds the next one on demand.
                vidyo = null;
            }
        }

        /// <summary>
        /// Creates a new endpoint address with the hostname replaced with a given value.
        /// </summary>
        private static void ReplaceHostname(ServiceEndpoint endpoint, string hostName)
        {
            // UriBuilder keeps the scheme, port, path and query; only the host is replaced.
            var address = new UriBuilder(endpoint.Address.Uri);
            address.Host = hostName;
            endpoint.Address = new EndpointAddress(address.ToString());
        }

        private static string HostOf(string url)
        {
            Uri uri;
            // A string that is not an absolute URL is returned as given, taken to be a host
            // already.
            return Uri.TryCreate(url, UriKind.Absolute, out uri) ? uri.Host : url;
        }

        private void ReadCredentialsFromSettings()
        {
            userName = ApplicationSettings.Default.UserName;
            // The settings hold the password encrypted; the clients need it in plain text.
            password = encryptionService.Decrypt(ApplicationSettings.Default.Password);
        }

        private void HandleApplicationSettingsChanged(object sender, PropertyChangedEventArgs e)
        {
            // A change of user name or password (or of all settings) rebuilds the clients with the new
            // credentials; a change of the host points them at the new server.
            if (string.IsNullOrEmpty(e.PropertyName) || e.PropertyName == "UserName" || e.PropertyName == "Password")
            {
                // Reading the credentials and rebuilding happen under one lock, so no call picks
                // up a client built with half-changed credentials.
                lock (clientLock)
                {
                    ReadCredentialsFromSettings();
                    ResetUcsClients();
                    ResetVidyoClient();
                }
            }
            if (string.IsNullOrEmpty(e.PropertyName) || e.PropertyName == "WebServicesHost")
            {
                // The host is reset only when it really changed. On an all-properties event with a
                // new host, the clients are built a second time.
                if (ApplicationSettings.Default.WebServicesHost != hostname)
                {
                    ServiceHostname = ApplicationSettings.Default.WebServicesHost;
                }
            }
        }

        private void UnsubscribeFromSettings()
        {
            ApplicationSettings.Default.PropertyChanged -= HandleApplicationSettingsChanged;
        }

        /// <summary>
        /// Reads the prepared directory file: a zip archive holding the contact sync document.
        /// </summary>
        private ContactSync DownloadContactFile(string fileUrl)
        {
            Uri address;
            lock (clientLock)
            {
                // The file URL is resolved against the UCS endpoint: a relative path lands on that
                // server, and an absolute URL is used as it is.
                address = new Uri(ucs.Endpoint.Address.Uri, fileUrl);
            }
            try
            {
                using (var webClient = new WebClient())
                {
                    // The download authenticates with the same credentials as the web service.
                    webClient.Credentials = new NetworkCredential(userName, password);
                    // The whole archive is held in memory while it is read.
                    using (var zip = new ZipArchive(new MemoryStream(webClient.DownloadData(address)), ZipArchiveMode.Read))
                    {
                        // Only the first entry is read. An archive with no entries makes First
                        // throw InvalidOperationException, which is not caught here.
                        var entry = zip.Entries.First();
                        using (var stream = entry.Open())
                        {
                            return (ContactSync)new DataContractSerializer(typeof(ContactSync)).ReadObject(stream);
                        }
                    }
                }
            }
            catch (WebException ex)
            {
                var response = ex.Response as HttpWebResponse;
                // A 401 answer gives AuthenticationFailed. Anything else, including a failure with
                // no HTTP response, gives CommunicationError.
                var type = response != null && response.StatusCode == HttpStatusCode.Unauthorized
                    ? WebServiceExceptionType.AuthenticationFailed
                    : WebServiceExceptionType.CommunicationError;
                throw new WebServiceException(type, "DownloadContactsZip: " + ex.Message, ex);
            }
        }
        #endregion

        #region Private Methods - mapping
        private static CorpContactGroupType ToCorpContactGroupType(GroupType groupType)
        {
            // Every group type other than LoginNotify is stored on the server as SUBSCRIBER.
            return groupType == GroupType.LoginNotify ? CorpContactGroupType.LOGIN_NOTIFY : CorpContactGroupType.SUBSCRIBER;
        }

        private static ClientAccountInfo ToClientAccountInfo(AccountInfo info)
        {
            if (info == null)
            {
                // A missing answer gives null instead of an empty account.
                return null;
            }
            // Copies the account field by field. The PBX flag is true for three PbxType values
            // only and false for every other value.
            return new ClientAccountInfo
            {
                ContactID = info.contactId,
                FirstName = info.firstName,
                LastName = info.lastName,
                DisplayName = info.displayName,
                DomainLogin = info.domainLogin,
                Language = info.language,
                TimeZone = info.timeZone,
                TenantName = info.tenantName,
                DeskPhone = info.deskPhone,
                SoftPhone = info.softPhone,
                VoiceMailNumber = info.voiceMailNumber,
                VoiceMailbox = info.voiceMailbox,
                MustChangePassword = info.mustChangePassword,
                CountryCode = info.countryCode,
                DiallingPrefix = info.diallingPrefix,
                ExtensionLength = info.extensionLength,
                AccountCodeLength = info.accountCodeLength,
                DeskPhoneModel = info.deskPhoneModel,
                SwitchIP = info.switchIP,
                SwitchType = info.switchType,
                PbxPublicIP = info.pbxPublicIP,
                OaiIP = info.oaiIP,
                OaiPublicIP = info.oaiPublicIP,
                TeleworkerIP = info.teleworkerIP,
                PbxPNI = info.pbxPNI,
                IsWelralinPBX = info.pbxType == PbxType.WELRALIN_A5000 || info.pbxType == PbxType.WELRALIN_MX_ONE || info.pbxType == PbxType.WELRALIN_A400,
                RegistrationCode = info.registrationCode,
                VoiceMailDID = info.voiceMailDID,
                VoiceMailType = info.voiceMailType,
                AutoAttendantDID = info.autoAttendantDID,
                HandOffFeatureCode = info.handOffFeatureCode,
                SIPConferenceFAC = info.sipConferenceFAC,
                CollabServerType = info.collabServerType,
                CollabUsername = info.collabUsername,
                AwcAudioIntegrationEnabled = info.awcAudioIntegrationEnabled,
                AutoAnswer = info.autoAnswer,
                CallForward = info.callForward,
                DoNotDisturb = info.doNotDisturb,
                MonitorUser = info.monitorUser,
                MobileAdministrator = info.mobileAdministrator,
                OnDemandPresence = info.onDemandPresence,
                TeamworkMode = info.teamworkMode,
                AllowSecureConnectionFromLocator = info.allowSecureConnectionFromLocator,
                CanUploadDisplayPicture = info.canUploadDisplayPicture,
                CanDownLoadContactsFile = info.canDownloadContactsFile,
                CanUploadUSBConfiguration = info.canUploadUsbConfiguration,
                CanConfigureUSBDevice = info.canConfigureUsbDevice,
                EnablePreferentialRoutingRules = info.enablePreferentialRoutingRules,
                E911Warning = info.e911Warning,
                SipTLSValidateCert = info.sipTlsValidateCert,
                IsDefaultProfile = info.isDefaultProfile,
                IsShowCompleteCallHistory = info.isShowCompleteCallHistory,
                WebWindowURL = info.webWindowUrl,
                WebWindowAlwaysOn = info.webWindowAlwaysOn,
                WebWindowUserModifiable = info.webWindowUserModifiable,
                IsVidyoServiceEnabled = info.isVidyoServiceEnabled,
                VidyoPortalURL = info.vidyoPortalUrl,
                VidyoUserRoomId = info.vidyoUserRoomId,
                VidyoUserMemberId = info.vidyoUserMemberId
            };
        }

        private static CalendarSettings ToCalendarSettings(CalendarInfo calendar)
        {
            var settings = new CalendarSettings();
            // Missing calendar data gives default settings.
            if (calendar == null)
            {
                return settings;
            }
            // The cast does not check the range, so an unknown number from the server becomes an
            // unnamed enum value.
            settings.CalendarType = (CalendarIntegrationType)calendar.calendarType;
            settings.IsCalStatusEnabled = calendar.statusEnabled;
            settings.IsAdvisoryEnabled = calendar.advisoryEnabled;
            settings.IsImpersonated = calendar.impersonated;
            settings.IsCredentialsValid = calendar.credentialsValid;
            settings.BusyStatusId = calendar.busyStatusId;
            settings.AfterBusyStatusId = calendar.afterBusyStatusId;
            settings.OutOfOfficeStatusId = calendar.outOfOfficeStatusId;
            settings.AfterOutOfOfficeStatusId = calendar.afterOutOfOfficeStatusId;
            settings.PrimaryEmailAddress = calendar.primaryEmailAddress;
            settings.Username = calendar.userName;
            settings.IsServerCalendarAvailable = calendar.serverCalendarAvailable;
            settings.IsGoogleAvailable = calendar.googleAvailable;
            settings.GoogleCalendarId = calendar.googleCalendarId;
            settings.IsUserActive = calendar.userActive;
            settings.InactiveReason = calendar.inactiveReason;
            return settings;
        }

        private static CalendarInfo ToCalendarInfo(CalendarSettings settings, string password)
        {
            // The inverse of ToCalendarSettings, with the password passed alongside because the
            // settings do not hold it.
            return new CalendarInfo
            {
                calendarType = (int)settings.CalendarType,
                statusEnabled = settings.IsCalStatusEnabled,
                advisoryEnabled = settings.IsAdvisoryEnabled,
                impersonated = settings.IsImpersonated,
                credentialsValid = settings.IsCredentialsValid,
                busyStatusId = settings.BusyStatusId,
                afterBusyStatusId = settings.AfterBusyStatusId,
                outOfOfficeStatusId = settings.OutOfOfficeStatusId,
                afterOutOfOfficeStatusId = settings.AfterOutOfOfficeStatusId,
                primaryEmailAddress = settings.PrimaryEmailAddress,
                userName = settings.Username,
                // No password keeps the one the server has.
                password = password,
                serverCalendarAvailable = settings.IsServerCalendarAvailable,
                googleAvailable = settings.IsGoogleAvailable,
                googleCalendarId = settings.GoogleCalendarId,
                userActive = settings.IsUserActive,
                inactiveReason = settings.InactiveReason
            };
        }
        #endregion
    }
}
