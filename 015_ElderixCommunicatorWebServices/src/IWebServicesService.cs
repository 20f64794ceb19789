namespace Elderix.Communicator.WebServices
{
    using System;
    using System.Collections.Generic;
    using Licensing;
    using Models;
    using WebServices.UCSWebService;
    using Elderix.Communicator.WebServices.VidyoPortalUserService;

    /// <summary>
    /// Outcome of a credentials update. The members have no explicit values, so they take 0 to 4 in
    /// declaration order, and Success is 0. As a result, default(UpdateCredentialsResult) and any
    /// uninitialised field of this type read as Success, not as a failure. Code that declares a
    /// result variable and fills it only on some paths would therefore report success on the paths
    /// that skip assignment. Reordering members, or inserting one before the end, changes the
    /// numeric value of every member after it. That breaks any caller that stores, casts or
    /// compares the underlying integer. Appending new members after ErrorUnknown keeps the existing
    /// values stable. Callers that switch on this type should treat unrecognised values like
    /// ErrorUnknown, because a value outside the declared range can still be produced by casting an
    /// int.
    /// </summary>
    public enum UpdateCredentialsResult
    {
        /// <summary>
        /// Indicates that the credentials update succeeded. 
        /// </summary>
        Success,

        /// <summary>
        /// Indicates failure because management of passwords through CDS is disabled.
        /// </summary>
        ErrorPasswordChangeDisabled,

        /// <summary>
        /// Indicates failure because the specified password did not meet the password requirements.
        /// </summary>
        ErrorPasswordDoesNotMeetRequriements,

        /// <summary>
        /// Indicates failure because the credentials verification failed.
        /// </summary>
        AuthenticationFailure,

        /// <summary>
        /// Indicates failure because of an internal error in BCWS or CDS.
        /// </summary>
        ErrorUnknown,

        // The names the change-password dialog (021) uses, with the values of the members above.
        ServerError = ErrorUnknown,
        NotAllowed = ErrorPasswordChangeDisabled,
        BadPassword = ErrorPasswordDoesNotMeetRequriements,
        InvalidCredentials = AuthenticationFailure
    }

    /// <summary>
    /// Status of a video-portal request. The members carry implicit values 0 to 11 in declaration
    /// order, with OK as 0, so default(VidyoResult) reads as OK. A result variable that is declared
    /// but not assigned on an error path would wrongly look successful, so implementations should
    /// set an explicit failure value before any early return. Inserting a member anywhere but at
    /// the end shifts the numeric value of every later member. For example, adding one after
    /// TimedOut would turn GenericError from 2 into 3 and CalledPartyNotOnline from 11 into 12,
    /// breaking any caller that casts to or from int or persists the number. Only OK means success;
    /// every other member is some kind of failure. TimedOut, UnableToConnectToServer and
    /// UnableToProcessRequest describe conditions on the server or the connection, while
    /// Unauthorized, InvalidDestination, InvalidPIN and RoomLocked describe the request or the
    /// credentials. A caller can use this split when deciding whether to retry the same request
    /// unchanged.
    /// </summary>
    public enum VidyoResult
    {
        /// <summary>
        /// Indicates that the request succeeded.
        /// </summary>
        OK,

        /// <summary>
        /// Indicates that the request timed out.
        /// </summary>
        TimedOut,

        /// <summary>
        /// Indicates a generic error.
        /// </summary>
        GenericError,

        /// <summary>
        /// Indicates that current credentials are invalid.
        /// </summary>
        Unauthorized,

        /// <summary>
        /// Indicates that the specified destination is invalid.
        /// </summary>
        InvalidDestination,

        /// <summary>
        /// Indicates that the specified room is locked (can not be joined).
        /// </summary>
        RoomLocked,

        /// <summary>
        /// Indicates that the application tried joining a call while in an existing call.
        /// </summary>
        AlreadyInConference,

        /// <summary>
        /// Indicates that the room invitation contained incorrect PIN.
        /// </summary>
        InvalidPIN,

        /// <summary>
        /// Indicates that the application could not connect to Vidyo server.
        /// </summary>
        UnableToConnectToServer,

        /// <summary>
        /// Indicates that the application could not connect to desktop client.
        /// </summary>
        UnableToConnectToDesktop,

        /// <summary>
        /// Indicates that the server is busy (not able to process requests).
        /// </summary>
        UnableToProcessRequest,

        /// <summary>
        /// Indicates that the called party is not online.
        /// </summary>
        CalledPartyNotOnline
    }

    public interface IWebServicesService
    {
        /// <summary>
        /// Gets or sets the vidyo server hostname.
        /// </summary>
        /// <value>
        /// The vidyo server hostname.
        /// </value>
        string ServiceVidyoHostname { get; set; }

        /// <summary>
        /// Gets a value indicating whether the user has valid credentials for CSTA commands.
        /// </summary>
        /// <value>
        /// <c>true</c> if this instance has valid credentials for CSTA commands; otherwise, <c>false</c>.
        /// </value>
        bool AreCredentialsValid { get; }

        /// <summary>
        /// Indicates whether the client credential is valid.
        /// </summary>
        /// <returns>
        ///   <c>True</c> if the client credentials are valid. Otherwise,  <c>False</c>.
        /// </returns>
		bool TestCredentials();

        /// <summary>
        /// Gets a value indicating whether the collaboration server supports Contact Grouping.
        /// </summary>
        bool IsSupportingContactGrouping { get; }

        /// <summary>
        /// Gets a value indicating whether the collaboration server supports URLs in message function.
        /// </summary>
        bool IsSupportingUrlInMessages { get; }

        /// <summary>
        /// Gets or sets the server hostname.
        /// </summary>
        /// <value>
        /// The server hostname.
        /// </value>
        string ServiceHostname { get; set; }

        /// <summary>
        /// Gets a value indicating whether internet connection is avilable
        /// </summary>
        /// <value>
        /// <c>true</c> if a network connection is available; otherwise, <c>false</c>.
        /// </value>
        bool IsNetworkAvilableOnMachine { get; }

        /// <summary>
        /// Gets a value indicating whether the collaboration server supports web socket authentication.
        /// </summary>
        bool IsSupportingWebSocketAuthentication { get; }

        /// <summary>
        /// Adds the contact group.
        /// </summary>
        /// <param name="group">The group.</param>
        /// <returns><c>true</c> if the call is successful; otherwise, <c>false</c>.</returns>
        bool AddContactGroup(IContactGroup group);

        /// <summary>
        /// Adds the contact group member.
        /// </summary>
        /// <param name="group">The group.</param>
        /// <param name="member">The member.</param>
        /// <returns><c>true</c> if the call is successful; otherwise, <c>false</c>.</returns>
        bool AddContactGroupMember(IContactGroup group, IContact member);

        /// <summary>
        /// Adds the destination.
        /// </summary>
        /// <param name="newDestination">The new destination.</param>
        void AddDestination(ref Destination newDestination);

        /// <summary>
        /// Adds the email address.     
        /// </summary>
        /// <param name="newEmail">The new email.</param>
        void AddEmailAddress(ref EmailDestination newEmail);

        /// <summary>
        /// Adds the IM address.
        /// </summary>
        /// <param name="newIM">The new IM.</param>
        void AddIMAddress(ref IMAddressDestination newIM);

        /// <summary>
        /// Adds the preferential routing rule.
        /// </summary>
        /// <param name="newRule">The new rule.</param>
        void AddPrefRoutingRule(ref PreferentialRoutingRule newRule);

        /// <summary>
        /// Adds the status.
        /// </summary>
        /// <param name="newStatus">The new status.</param>
        void AddStatus(ref Status newStatus);

        /// <summary>
        /// Adds the USB device.
        /// </summary>
        /// <param name="device">The device.</param>
        void AddUSBDevice(ref UsbDevice device);

        /// <summary>
        /// Creates the default account statuses.
        /// </summary>
        /// <param name="translatedStatusNames">Translated names for "In session" and "Do not disturb".</param>
        void CreateDefaultAccountStatuses(Dictionary<string, string> translatedStatusNames);

        /// <summary>
        /// Edits the contact group.
        /// </summary>
        /// <param name="contactGroup">The contact group.</param>
        /// <returns><c>true</c> if the call is successful; otherwise, <c>false</c>.</returns>
        bool EditContactGroup(IContactGroup contactGroup);

        /// <summary>
        /// Adds and/or removes the contact as a member of a corporate group.
        /// </summary>
        /// <param name="corpGroupId">Corporate group's Id.</param>
        /// <param name="addMembers">The add members.</param>
        /// <param name="removeMembers">The remove members.</param>
        /// <returns></returns>
        CorpContactGroupMembers EditCorpContactGroupMembership(long corpGroupId, CorpContactGroupMembers addMembers, CorpContactGroupMembers removeMembers);

        /// <summary>
        /// Edits the destination.
        /// </summary>
        /// <param name="dest">The dest.</param>
        void EditDestination(ref Destination dest);

        /// <summary>
        /// Edits the email address.
        /// </summary>
        /// <param name="email">The email.</param>
        void EditEmailAddress(ref EmailDestination email);

        /// <summary>
        /// Edits the IM address.
        /// </summary>
        /// <param name="im">The im.</param>
        void EditIMAddress(ref IMAddressDestination im);

        /// <summary>
        /// Edits the preferential rounting rule.
        /// </summary>
        /// <param name="rule">The rule.</param>
        void EditPrefRoutingRule(ref PreferentialRoutingRule rule);

        /// <summary>
        /// Edits the status.
        /// </summary>
        /// <param name="status">The status.</param>
        void EditStatus(ref Status status);

        /// <summary>
        /// Edits the USB device.
        /// </summary>
        /// <param name="device">The device.</param>
        void EditUSBDevice(ref UsbDevice device);

        /// <summary>
        /// Gets the account codes.
        /// </summary>
        /// <returns>List of account codes</returns>
        IEnumerable<AccountCode> GetAccountCodes();

        /// <summary>
        /// Gets the account info.
        /// </summary>
        /// <returns>The account info object.</returns>
        IClientAccountInfo GetAccountInfo();

        /// <summary>
        /// Gets the available status IDs.
        /// </summary>
        /// <returns>Busy reasons</returns>
        IEnumerable<BusyReason> GetBusyReasons();

        /// <summary>
        /// Gets the calendar settings.
        /// </summary>
        /// <returns>Calendar settings</returns>
        CalendarSettings GetCalendarSettings();

        /// <summary>
        /// Gets the call logs.
        /// </summary>
        /// <param name="type">The type of call log to get.</param>
        /// <param name="dateTime">The time of the most recent call log.</param>
        /// <param name="serverResponseTime">The server response time.</param>
        /// <returns>List of call logs</returns>
        IList<CallLog> GetCallLogsSinceDateTime(CallLogType type, DateTimeOffset dateTime, ref DateTimeOffset serverResponseTime);

        /// <summary>
        /// Gets the collaboration server settings.
        /// </summary>
        /// <returns>The collaboration server info object.</returns>
        CollaborationServerInfo GetCollaborationServerSettings();

        /// <summary>
        /// Gets the collaboration user configs.
        /// </summary>
        /// <returns>The collaboration user configuration object.</returns>
        CollaborationUserConfiguration GetCollaborationUserConfiguration();

        /// <summary>
        /// Gets the collaboration html string from given xml and html files.
        /// </summary>
        /// <param name="hostname">The collaboration server hostname.</param>
        /// <param name="userName">The user name.</param>
        /// <param name="xml">The XML.</param>
        /// <param name="settings">The settings.</param>
        /// <param name="xsl">The XSL.</param>
        /// <param name="htmlFileName">Name of the HTML file.</param>
        /// <returns>Collaboration html string</returns>
        string GetCollaborationHtml(string hostname, string userName, string xml, string settings, string xsl, string htmlFileName);

        /// <summary>
        /// Gets the contact groups.
        /// </summary>
        /// <returns>List of Contact group information</returns>
        IList<IContactGroup> GetContactGroups();

        /// <summary>
        /// Gets the contact group members.
        /// </summary>
        /// <param name="groupID">The group ID.</param>
        /// <returns>List of member uris.</returns>
        IList<string> GetContactGroupMembers(long groupID);

        /// <summary>
        /// Gets the current status of the user.
        /// </summary>
        /// <param name="accountID">The account ID.</param>
        /// <returns>The <see cref="UserStatus"/> object for the active status.</returns>
        UserStatus GetCurrentStatus(string accountID);

        /// <summary>
        /// Gets the destinations.
        /// </summary>
        /// <returns>A list of <see cref="Destination"/> objects.</returns>
        IList<Destination> GetDestinations();

        /// <summary>
        /// Gets the destination corresponding to the specified destination ID.
        /// </summary>
        /// <param name="destinationID">The destination ID of the destination to get.</param>
        /// <returns>The destination with the given ID, or null if no matching destination could be found.</returns>
        Destination GetDestination(long destinationID);

        /// <summary>
        /// Gets the dial digit regexes.
        /// </summary>
        /// <returns>List of regexes</returns>
        IList<Regex> GetDialDigitRegexes();

        /// <summary>
        /// Gets the enterprise peer dial prefixs.
        /// </summary>
        /// <returns>The dictionary containing the name/value pairs of enterprise peer dial prefixes.</returns>
        IDictionary<string, string> GetEnterprisePeerDialPrefixs();

        /// <summary>
        /// Gets the directory contacts.
        /// </summary>
        /// <param name="contactIds">The contact ids.</param>
        /// <returns>List of contacts</returns>
        Contacts GetDirectoryContacts(ContactIds contactIds);

        /// <summary>
        /// Gets the email addresses.
        /// </summary>
        /// <returns>A list of <see cref="EmailDestination"/> objects.</returns>
        IList<EmailDestination> GetEmailAddresses();

        /// <summary>
        /// Gets the email address corresponding to the specified email ID.
        /// </summary>
        /// <param name="emailID">The email ID of the email to get.</param>
        /// <returns>The email destination with the given ID, or null if no matching email could be found.</returns>
        EmailDestination GetEmailAddress(long emailID);

        /// <summary>
        /// Gets the features.
        /// </summary>
        /// <param name="collaborationServerType">Type of the collaboration server.</param>
        /// <returns>Feature list</returns>
        IList<string> GetFeatures(int collaborationServerType);

        /// <summary>
        /// Gets the IM addresses.
        /// </summary>
        /// <returns>A list of <see cref="IMAddressDestination"/> objects.</returns>
        IList<IMAddressDestination> GetIMAddresses();

        /// <summary>
        /// Gets the IM address corresponding to the specified IM address ID.
        /// </summary>
        /// <param name="imAddressID">The IM ID of the IM to get.</param>
        /// <returns>The IM destination with the given ID, or null if no matching IM could be found.</returns>
        IMAddressDestination GetIMAddress(long imAddressID);


        /// <summary>
        /// Gets the launchpad info.
        /// </summary>
        /// <returns>The information about launchpad URLs</returns>
        LaunchPads GetLaunchpadInfo();

        /// <summary>
        /// Gets the password strength details.
        /// </summary>
        /// <returns></returns>
        PasswordStrengthDescriptor GetPasswordStrengthDetails();

        /// <summary>
        /// Gets the preferential routing rule corresponding to a specific ID.
        /// </summary>
        /// <param name="ruleID">The account ID.</param>
        /// <returns>A <see cref="PreferentialRoutingRule"/> object.</returns>
        PreferentialRoutingRule GetPrefRoutingRule(long ruleID);

        /// <summary>
        /// Gets the preferential routing rules.
        /// </summary>
        /// <returns>A list of <see cref="PreferentialRoutingRule"/> objects.</returns>
        IList<PreferentialRoutingRule> GetPrefRoutingRules();

        /// <summary>
        /// Gets the status corresponding to the specified status ID.
        /// </summary>
        /// <param name="statusID">The status ID of the status to get.</param>
        /// <returns>The status with the given ID, or null if no matching status could be found.</returns>
        Status GetStatus(long statusID);

        /// <summary>
        /// Gets the statuses.
        /// </summary>
        /// <param name="accountID">The account ID.</param>
        /// <returns>The statuses for a user.</returns>
        IList<Status> GetStatuses(string accountID);

        /// <summary>
        /// Gets the status snap shot.
        /// </summary>
        /// <param name="accountID">The account ID.</param>
        /// <returns>The status snap shot for a user.</returns>
        StatusSnapShot GetStatusSnapShot(string accountID);

        /// <summary>
        /// Gets the usb devices.
        /// </summary>
        /// <returns>The list of USB devices.</returns>
        UsbDevices GetUSBDevices();

        /// <summary>
        /// Gets the iDP version.
        /// </summary>
        /// <returns>The version information for iDP and HTTP host; <c>null</c> if an error occurred.</returns>
        System.Version GetVersion();

        /// <summary>
        /// Logins as the specified user.
        /// </summary>
        /// <param name="clientID">The client ID.</param>
        /// <returns>The Client profile of successful login else ClientProfile object with valid ClientProfile.ResponseCode.
        /// </returns>
        ClientProfile Login(string clientID);

        /// <summary>
        /// Hot desk logins the specified user.
        /// </summary>
        /// <param name="userDn">The user dn.</param>
        /// <param name="pin">The pin.</param>
        /// <param name="baseDn">The base dn.</param>
        void HotDeskLogin(string userDn, string pin, string baseDn);

        /// <summary>
        /// Hot desk logs out the specified user.
        /// </summary>
        /// <param name="userDn">The user dn.</param>
        /// <param name="baseDn">The base dn.</param>
        void HotDeskLogout(string userDn, string baseDn);

		/// <summary>
		/// Makes the SIP registration claim.
		/// </summary>
		/// <param name="claimType">Type of the claim.</param>
		/// <param name="dest">The dest.</param>
		/// <param name="regGuid">The reg GUID.</param>
		string MakeSipRegistrationClaim(SipRegistrationClaimType claimType, Destination dest, string regGuid);

        /// <summary>
        /// Calls CSS to reinitialize the DR/DRBC service from service strings.
        /// </summary>
        void Reinitialize();

        /// <summary>
        /// Removes the contact group.
        /// </summary>
        /// <param name="group">The group.</param>
        /// <returns><c>true</c> if the call is successful; otherwise, <c>false</c>.</returns>
        bool RemoveContactGroup(IContactGroup group);

        /// <summary>
        /// Removes the contact group member.
        /// </summary>
        /// <param name="group">The group.</param>
        /// <param name="contact">The contact.</param>
        /// <returns><c>true</c> if the call is successful; otherwise, <c>false</c>.</returns>
        bool RemoveContactGroupMember(IContactGroup group, IContact contact);

        /// <summary>
        /// Removes the destination.
        /// </summary>
        /// <param name="destination">The destination.</param>
        void RemoveDestination(Destination destination);

        /// <summary>
        /// Removes the email address.
        /// </summary>
        /// <param name="email">The email.</param>
        void RemoveEmailAddress(EmailDestination email);

        /// <summary>
        /// Removes the IM address.
        /// </summary>
        /// <param name="im">The im.</param>
        void RemoveIMAddress(IMAddressDestination im);

        /// <summary>
        /// Removes the preferential routing rule.
        /// </summary>
        /// <param name="rule">The rule.</param>
        void RemovePrefRoutingRule(PreferentialRoutingRule rule);

        /// <summary>
        /// Removes the status.
        /// </summary>
        /// <param name="status">The status.</param>
        void RemoveStatus(Status status);

        /// <summary>
        /// Removes the USB device.
        /// </summary>
        /// <param name="deviceID">The device ID.</param>
        void RemoveUSBDevice(long deviceID);

        /// <summary>
        /// Sends the feature code.
        /// </summary>
        /// <param name="deviceId">The device id.</param>
        /// <param name="featureCode">The feature code.</param>
        void SendFeatureCode(string deviceId, string featureCode);

        /// <summary>
        /// Sets the active location based on the specified Mac address.
        /// </summary>
        /// <param name="macAddress">The Mac address.</param>
        void SetActiveLocation(string macAddress);

        /// <summary>
        /// Sets the calendar settings.
        /// </summary>
        /// <param name="settings">Calendar settings</param>
        /// <param name="password">Password</param>
        /// <returns><c>true</c> if calendar settings change is successful; otherwise, <c>false</c></returns>
        bool SetCalendarSettings(CalendarSettings settings, string password);

        /// <summary>
        /// Sets the calendar advisory message.
        /// </summary>
        /// <param name="message">The message.</param>
        /// <param name="accountID">The account ID.</param>
        /// <returns>True if success; otherwise, false.</returns>
        bool SetCalendarAdvisoryMessage(string message, string accountID);

        /// <summary>
        /// Sets the current status.
        /// </summary>
        /// <param name="status">The status.</param>
        /// <param name="accountID">The account ID.</param>
        /// <returns>True if success; otherwise false.</returns>
        bool SetCurrentStatus(UserStatus status, string accountID);

        /// <summary>
        /// Sets the current status ID.
        /// </summary>
        /// <param name="statusID">The status ID.</param>
        /// <param name="accountID">The account ID.</param>
        /// <returns>True if success; otherwise, false.</returns>
        bool SetCurrentStatusID(long statusID, string accountID);

        /// <summary>
        /// Sets the IM status.
        /// </summary>
        /// <param name="imstatus">The im status.</param>
        /// <param name="accountID">The account id.</param>
        /// <returns>True if success; otherwise, false.</returns>
        bool SetIMStatus(IMStatuses imstatus, string accountID);

        /// <summary>
        /// Sets the inline text.
        /// </summary>
        /// <param name="inlineText">The inline text.</param>
        /// <param name="accountID">The account ID.</param>
        /// <returns>True if success; otherwise false.</returns>
        bool SetInlineText(string inlineText, string accountID);

        /// <summary>
        /// Sets the type of the pbx nat.
        /// </summary>
        /// <param name="type">The type.</param>
        void SetPbxNATType(PbxNATType type);

        /// <summary>
        /// Sets the destination in use by multiple clients.
        /// </summary>
        /// <param name="dest">The dest.</param>
        /// <param name="inUseByMultipleClients">if set to <c>true</c> [in use by multiple clients].</param>
        DestInUseResponse SetDestinationInUseByMultipleClients(Destination dest, bool inUseByMultipleClients);

        /// <summary>
        /// Sets the account video capability.
        /// </summary>
        /// <param name="username">The username.</param>
        /// <param name="isVideoCapable">if set to <c>true</c> [is video capable].</param>
        /// <returns>CommonResponse.</returns>
        CommonResponse SetAccountIsMCAVideoCapable(string username, bool isVideoCapable);

        /// <summary>
        /// Sets the destination is video capable.
        /// </summary>
        /// <param name="dest">The dest.</param>
        /// <param name="isVideoCapable">if set to <c>true</c> [is video capable].</param>
        /// <returns>DestInUseResponse.</returns>
        DestInUseResponse SetDestinationIsVideoCapable(Destination dest, bool isVideoCapable);

        /// <summary>
        /// Sets the voicemail pin.
        /// </summary>
        /// <param name="newPIN">The new PIN.</param>
        /// <returns><c>true</c> if the call is successful; otherwise false.</returns>
        bool SetVoicemailPIN(string newPIN);

        /// <summary>
        /// Starts up conference.
        /// </summary>
        /// <param name="initiatingContact">The initiating contact.</param>
        /// <param name="participants">The participants.</param>
        /// <param name="topic">The topic.</param>
        /// <param name="isAudioConference">if set to <c>true</c> [is audio conference].</param>
        /// <param name="isVideoConference">if set to <c>true</c> [is video conference].</param>
        /// <param name="isWebConference">if set to <c>true</c> [is web conference].</param>
        /// <param name="departmentCode">The department code.</param>
        /// <param name="projectCode">The project code.</param>
        /// <param name="callID">The call id.</param>
        /// <param name="callback">The callback when create conference finished.</param>
        /// <returns><c>true</c> if the call is successful; otherwise, <c>false</c>.</returns>
        bool StartConference(IContact initiatingContact, IEnumerable<IContact> participants, string topic,
            bool isAudioConference, bool isVideoConference, bool isWebConference, string departmentCode,
            string projectCode, string callID, Action<CollaborationService.CreateConferenceInfo, IEnumerable<IContact>, string, CollaborationService.CreateConferenceResult, Exception> callback);

        /// <summary>
        /// Starts the conference.
        /// </summary>
        /// <param name="details">The details.</param>
        /// <param name="participants">The participants.</param>
        /// <param name="callID">The call id.</param>
        /// <param name="callback">The callback called when create conference response returned.</param>
        /// <returns><c>true</c> if the call is successful; otherwise, <c>false</c>.</returns>
        bool StartConference(CollaborationService.CreateConferenceInfo details, IEnumerable<IContact> participants, string callID, Action<CollaborationService.CreateConferenceInfo, IEnumerable<IContact>, string, CollaborationService.CreateConferenceResult, Exception> callback);

        /// <summary>
        /// Starts the private video conference.
        /// </summary>
        /// <param name="initiatingContact">The initiating contact.</param>
        /// <param name="contact">The contact.</param>
        /// <param name="phone">The phone.</param>
        /// <param name="topic">The topic.</param>
        /// <param name="isHighPriority">if set to <c>true</c> [is high priority].</param>
        /// <param name="callback">The callback called when create conference response returned.</param>
        /// <returns><c>true</c> if the call is successful; otherwise, <c>false</c>.</returns>
        bool StartPrivateVideoConference(IContact initiatingContact, IContact contact, IPhone phone, string topic, bool isHighPriority,
            Action<CollaborationService.CreateConferenceInfo, IContact, IPhone, string, bool, CollaborationService.CreateConferenceResult, Exception> callback);

        /// <summary>
        /// Starts the private video conference.
        /// </summary>
        /// <param name="details">The details.</param>
        /// <param name="contact">The contact.</param>
        /// <param name="phone">The phone.</param>
        /// <param name="topic">The topic.</param>
        /// <param name="isHighPriority">if set to <c>true</c> [is high priority].</param>
        /// <param name="callback">The callback called when create conference response returned.</param>
        /// <returns><c>true</c> if the call is successful; otherwise, <c>false</c>.</returns>
        bool StartPrivateVideoConference(CollaborationService.CreateConferenceInfo details, IContact contact, IPhone phone, string topic, bool isHighPriority,
            Action<CollaborationService.CreateConferenceInfo, IContact, IPhone, string, bool, CollaborationService.CreateConferenceResult, Exception> callback);

        /// <summary>
        /// Start to update the collaboration credentials.
        /// </summary>
        /// <param name="credentials">The collaboration credentials.</param>
        /// <param name="callback">The callback called when update collabration credentials.</param>
        /// <returns><c>true</c> if the call is successful; otherwise, <c>false</c>.</returns>
        bool StartUpdateCollabCredentials(CollaborationService.AWCCredentials credentials, Action<CollaborationService.AWCCredentials, int> callback);

        /// <summary>
        /// Syncs the the corporate directory.
        /// </summary>
        /// <param name="lastUpdateTime">The last update time.</param>
        /// <returns>The list of corporate contacts</returns>
        ContactSync SyncCorporateDirectory(DateTime lastUpdateTime);

        /// <summary>
        /// Updates the contact picture.
        /// </summary>
        /// <param name="contactPictureBuffer">The contact picture buffer.</param>
        /// <returns>The URL of the contact picture.</returns>
        string UpdateContactPicture(byte[] contactPictureBuffer);

        /// <summary>
        /// Updates the credentials.
        /// </summary>
        /// <param name="userName">Name of the user.</param>
        /// <param name="newPassword">The new password.</param>
        /// <param name="currentPassword">The current password.</param>
        UpdateCredentialsResult UpdateCredentials(string userName, string newPassword, string currentPassword);

        /// <summary>
        /// Uploads the file.
        /// </summary>  
        /// <param name="fileName">The file's name.</param>
        /// <param name="totalSize">The file's size.</param>
        /// <param name="currentOffset">The data offset of the current chunk of data.</param>
        /// <param name="currentSize">The chunk's size.</param>
        /// <param name="sessionID">The session ID is used to combine file chunks.</param>
        /// <param name="hash">The base64 encoded SHA-1 hash of the entire file.</param>
        /// <param name="data">The file chunk's data.</param>
        /// <param name="uploadedFileURL">URL for a recently uploaded file.</param>
        /// <returns>FileDataResponse.</returns>
        FileDataResponse UploadFile(string fileName, int totalSize, int currentOffset, int currentSize,
            ref string sessionID, string hash, byte[] data, out string uploadedFileURL);

        /// <summary>
        /// Retrieves the list of accounts for the specified in the specified entity group
        /// </summary>
        /// <returns><c>null</c> if there are no such accounts available.</returns>
        Entity[] GetVidyoAccounts();

		/// <summary>
		/// Syncs the corporate directory.
		/// </summary>
		/// <param name="lastTimeSync">The last sync time.</param>
		/// <param name="IsDeltaBig">out param IsDeltaBig</param>
		/// <returns></returns>
		ContactSync DownloadContactsZip(DateTime lastTimeSync, out bool IsDeltaBig);

        /// <summary>
        /// Gets the current number of participants in the service.
        /// </summary>
		Entity[] VidyoGetParticipants();

        /// <summary>
        /// Joins in the call with self--> account associated with the cuurent credentials.
        /// </summary>
		/// <param name="entityID">specifies the account with which Direct Call is to be done</param>
        /// <returns><see cref="VidyoResult"/>Indicates status of the request.</returns>
		VidyoResult VidyoDirectCall(string entityID);

        /// <summary>
        /// Disconnects from the specified call session with the specified participant ID.
        /// </summary>
        /// See <see>VidyoGetParticipants</see>  for obtaining partipant.id
        /// <param name="participantID">ID of participant.</param>
		VidyoResult VidyoDropParticipant(string participantID);

        /// <summary>
        /// Attempts to login to the VidyoPortal using the current Vidyo credentials.
        /// </summary>
        /// <returns><see cref="VidyoResult"/>Indicates status of the request.</returns>
		VidyoResult VidyoLogin();

        /// <summary>
        /// Attempts to logout to the VidyoPortal using the current Vidyo credentials.
        /// </summary>
        /// <returns><see cref="VidyoResult"/>Indicates status of the request.</returns>
        VidyoResult VidyoLogout();

        /// <summary>
        /// Retrieves the current status of VidyoPortal account associated with the current credentials.
        /// </summary>
        /// <returns></returns>
        MemberStatus VidyoMyEndpointStatus();

        /// <summary>
        /// Invites the specified contact to the "my conference".
        /// </summary>
        /// <returns><see cref="VidyoResult"/>Indicates status of the request.</returns>
		VidyoResult VidyoInviteToConference(IContact contact);

        /// <summary>
        /// Attempts to enter the conference to the specified conference.
        /// </summary>
        /// <returns><see cref="VidyoResult"/>Indicates status of the request.</returns>
        VidyoResult VidyoJoinRoom(string conferenceID, string pin = null);

        /// <summary>
        /// Attempts to join to the VidyoConference as the guest user using given participant link
        /// </summary>
        /// <returns><see cref="VidyoResult"/>Indicates status of the request.</returns>
		VidyoResult VidyoJoinRoomAsGuest(string participantLink);

        /// <summary>
        /// Method to Lock My Vidyo Room
        /// </summary>
        /// <returns><see cref="VidyoResult"/>Indicates status of the request.</returns>
        VidyoResult VidyoLockMyRoom();

        /// <summary>
        /// Method to Unlock My Vidyo Room
        /// </summary>
        /// <returns><see cref="VidyoResult"/>Indicates status of the request.</returns>
        VidyoResult VidyoUnlockMyRoom();

        /// <summary>
        /// Attempts to mute the specified participant.
        /// </summary>
        /// <returns><see cref="VidyoResult"/>Indicates status of the request.</returns>
        VidyoResult VidyoMuteParticipant(string participantID);

        /// <summary>
        /// Attempts to unmute the specified participant.
        /// </summary>
        /// <returns><see cref="VidyoResult"/>Indicates status of the request.</returns>
        VidyoResult VidyoUnmuteParticipant(string participantID);

        /// <summary>
        /// Retrieves the vidyo account of the current user.
        /// </summary>
        Entity VidyoMyAccount();

        /// <summary>
        /// Sets the vidyo PIN of the current user.
        /// </summary>
        /// <returns><see cref="VidyoResult"/>Indicates status of the request.</returns>
        VidyoResult VidyoSetPIN(string pin);

        /// <summary>
        /// Attempts to verify the vidyo account associated with the current Vidyo credentials.
        /// </summary>
        /// <returns><see cref="VidyoResult"/>Indicates status of the request.</returns>
        VidyoResult VidyoTestAccount();

        /// <summary>
        /// Sends the current VidyoDesktop credentials to VMS in order for the desktop client account (if any)
        /// to be associated with the current Vidyo entity.
        /// </summary>
        void UpdateVidyoCredentials();

        /// <summary>
        /// Gets the version number of the VidyoDesktop client. Returns an empty string if the Vidyo client is not installed.
        /// </summary>
        /// <returns>Vidyo client version information.</returns>
        string GetVidyoClientVersion();

		/// <summary>
		/// Sets the vidyo language.
		/// </summary>
		/// <param name="language">The current language.</param>
        void VidyoSetLanguage(string language);

		/// <summary>
		/// Gets the vidyo room moderator URL.
		/// </summary>
		string VidyoMyRoomModeratorURL();

        /// <summary>
        /// Gets or sets the vidyo desktop installation URI. The installation URI is retrieved from the message received from VMS.
        /// </summary>
        string VidyoDesktopInstallationUri { get; set; }

        /// <summary>
        /// Gets the vidyo desktop client installed version. The vidyo desktop client version is retrieved from the message received from VMS.
        /// </summary>
        string VidyoDesktopClientInstalledVersion { get; }
    }
}
