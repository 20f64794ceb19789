using System;
using System.Collections.Specialized;
using System.Configuration;
using System.ComponentModel;
using System.Windows;
using Elderix.Standard;

namespace Elderix.Communicator.Settings
{
    /// <summary>
    /// Chat is 0, so Call is 1 and ShowInfo is 2; reordering or inserting members changes those
    /// numbers.
    /// </summary>
    public enum DoubleClickAction
    {
        Chat = 0,
        Call,
        ShowInfo,
        ShowInformation = ShowInfo,
        DoubleClickToChat = Chat,
        DoubleClickToCall = Call,
        DoubleClickToShowInfo = ShowInfo
    }

    /// <summary>
    /// DisplayNameMethod
    /// </summary>
    public enum DisplayNameMethod
    {
        /// <summary>
        /// FirstMiddleLast is 0 and the rest follow as 1, 2 and 3 in declaration order; reordering
        /// changes the numbers.
        /// </summary>
        FirstMiddleLast = 0,
        LastFirstMiddle,
        FirstLast,
        LastFirst
    }


    /// <summary>
    /// Implementations raise PropertyChanged on change and SettingsLoaded or SettingsSaving around
    /// Reload and Save.
    /// </summary>
    public interface IApplicationSettings : INotifyPropertyChanged
    {        
        /// <summary>
        /// Uses the System.Configuration delegate types, so handlers receive the same arguments as
        /// ApplicationSettingsBase events.
        /// </summary>
        event SettingsLoadedEventHandler SettingsLoaded;
        event SettingsSavingEventHandler SettingsSaving;

        /// <summary> A password that will be used to logon to the server. This 
        /// can be optionally stored, and used after next application start.
        /// </summary>
        string Password { get; set; }

        /// <summary> The RememberPassword property determines if the password 
        /// should be saved to the next session or not. Should only be 
        /// available if UsernameReadOnly is true.
        /// </summary>
        bool RememberPassword { get; set; }

        /// <summary> The RememberUserName property determines if the user name 
        /// should be saved to the next session or not.
        /// </summary>
        bool RememberUserName { get; set; }

        /// <summary> A user name that will be used to logon to the server. This 
        /// can be optionally stored, and used after next application start.
        /// </summary>
        string UserName { get; set; }

        /// <summary>Call history data file path</summary>
        string CallHistoryDataFilePath { get; }


        /// <summary>
        /// Read-only, so only the implementation decides where chat history is stored.
        /// </summary>
        string ChatHistoryDirectory { get; }

        /// <summary>The ClientRecord Directory Path of Data File</summary>
        string CallRecordingDirectory { get; }

        /// <summary> Contacts data file path </summary>
        string ContactDataFilePath { get; }

        /// <summary> Contact groups data file path </summary>
        string ContactGroupDataFilePath { get; }

        ///  <summary>The number of contact per request to retrieve from server.</summary>
        int ContactRetrievalBlockSize { get; set; }

        /// <summary>The Information of db file which is stored all about Contact</summary>
        string DatabasePath { get; set; }

        /// <summary>KMAssociations Data File Path</summary>
        string KmAssociationsDataFilePath { get; }

        /// <summary>LaunchPadItems Data File Path</summary>
        string LaunchPadItemsDataFilePath { get; }

        /// <summary>QuickTransferItems Data File Path</summary>
        string QuickTransferItemsDataFilePath { get; }

        /// <summary>
        /// Read-only path for agent data, supplied by the implementation like the other data file
        /// paths.
        /// </summary>
        string AgentsDataFilePath { get; }

        /// <summary> Last call history clear performed </summary>
        DateTimeOffset LastCallHistoryClearPerformed { get; set; }

        /// <summary>
        /// DateTimeOffset keeps the UTC offset with the time, unlike the DateTime contact sync
        /// stamp below.
        /// </summary>
        DateTimeOffset LastCallHistorySyncPerformed { get; set; }

        /// <summary>
        /// Kept next to the sync time so the two describe the same server.
        /// </summary>
        String LastCallHistorySyncServer { get; set; }

        /// <summary> Last Contact Sync performed </summary>
        DateTime LastContactSyncPerformed { get; set; }

        /// <summary> Last Contact server used to sinc performed </summary>
        String LastContactSyncServer { get; set; }

        /// <summary>
        /// Read-only path for the mapped numbers data file.
        /// </summary>
        string MappedNumbersDataFilePath { get; }

        /// <summary> Path to xml file containing phone config</summary>
        string PhoneConfigDataFilePath { get; }

        /// <summary> The UserPath property stores the substituted UserData path
        /// when alternate path is used.
        /// </summary>
        string UserPath { get; set; }

        /// <summary> The ApplicationPath property stores the folder where the 
        /// CommunicatorViaCC.exe is running from.
        /// </summary>
        string ApplicationPath { get; }

        /// <summary> This display the cancelled of booting</summary>
        bool BootingCancelled { get; set; }

        /// <summary> this display the Client Installation URI</summary>
        Uri ClientInstallationUri { get; set; }

        /// <summary> This display the Client version </summary>
        Version ClientVersion { get; set; }


        /// <summary>
        /// Read and written as a plain string; this contract sets no format for the prefix.
        /// </summary>
        String CollaborationServerDialingPrefix { get; set; }


        /// <summary>IsUpgradeAvailable</summary>
        bool IsUpgradeAvailable { get; }


        /// <summary> Determines if the available upgrade is skipped </summary>
        bool SkipUpgrade { get; set; }


        /// <summary> This method will return the local application data folder 
        /// that is intended for storing roaming configuration data. The 
        /// returned path is always ended with backslash. If the data folder
        /// does not exist, it will be created automatically.
        /// </summary>
        string RoamingConfigDirectory { get; }

        /// <summary> The RunInCitrixMode property can be used to determine
        /// if the client is running in citrix mode and override some of its 
        /// settings. In citrix mode some user interface related fucntions are 
        /// disabled. The setting is off by default. The exe must be stopped 
        /// before the setting is changed and the application(s) restarted for 
        /// changes to take effect.
        /// </summary>
        bool RunInCitrixMode { get; set; }


        /// <summary> The RunInCitrixModeExt property can be used to determine
        /// if the client is running in citrix mode and override some of its 
        /// settings. This implementation is different than citrix mode, this 
        /// is citrix mode external.
        /// </summary>
        bool RunInCitrixModeExt { get; set; }

        /// <summary> The ShowSplashScreen property can be used to enable or 
        /// disable the display of the CommVia Welcome splash screen. The 
        /// splash screen is shown during user login. The setting is on by 
        /// default. The exe must be stopped before the setting is changed 
        /// and the application(s) restarted for changes to take effect.
        /// </summary>
        bool ShowSplashScreen { get; set; }

        /// <summary> The StartInTray property can be used to set the 
        /// application to appear in the Windows System Tray when the 
        /// application is started from the Windows Start menu.
        /// </summary>
        bool StartInTray { get; set; }

        /// <summary>Display the action of device selection window</summary>
        bool ShowDeviceSelectionWindow { get; set; }

        /// <summary> The UserConfigFilePath property stores the path to where 
        /// the user config file should be and/or is. Normally the address 
        /// should be UserConfigFilePath/{AppConfig.Company}/{AppConfig.Product)}/user.config.
        /// </summary>
        string UserConfigFilePath { get; }

        /// <summary> The UserDataDirectory stores the path to where 
        /// the user data  is located. Normally the address 
        /// should be the UserConfigFilePath without the user.config file at the end of path.
        /// </summary>
        string UserDataDirectory { get; }

        /// <summary> The Tones Directory Path</summary>
        string TonesDirectory { get; }

        /// <summary> The UsernameReadOnly property determines if the user name 
        /// field should be editable or not on the logon screen. By default 
        /// unless Citrix mode is enabled with RememberPassword and/or 
        /// RememberUserName settings, this is set to false.
        /// </summary>
        bool UsernameReadOnly { get; set; }

        /// <summary> This will determine whether Communicator should launch on windows startup </summary>
        bool AppAutoStartOnWindowsStart { get; set; }

        /// <summary> The DoubleClickOp property determines the double-click action of a contact.</summary>
        DoubleClickAction DoubleClickOp { get; set; }

        /// <summary>
        /// Outlook ClickToCall indentifier.
        /// </summary>
        bool OutlookClickToCallEnabled { get; set; }

        /// <summary> The SelectedContactMatches property that contains the locally held 
        /// contact matches that are already found when originating a call. The 
        /// collection is cleared when the application program exits. Until 
        /// then this is possible race condition when access from multiple 
        /// thread is possible, when a matches is already found and the contact
        /// no longer exists locally... The framework does not provide any 
        /// multi thread access support at the moment.
        /// </summary>
        ContactMatchesCollection SelectedContactMatches { get; }

        /// <summary> This will specfiy position of horizontal splitter</summary>
        GridLength ConsoleHorizontalContactListSplitterPosition { get; set; }

        /// <summary> This will hold the default transfer action. As this string is different for
        /// various languages it will be hard to compare it... because CZ or hard langauge is not
        /// supported.
        /// </summary>
        string ConsoleWindowDefaultTransferAction { get; set; }

        /// <summary> This will hold the placement of console window</summary>
        WINDOWPLACEMENT ConsoleWindowPlacement { get; set; }

        /// <summary> This will hold the search result type in Console window</summary>
        int ConsoleWindowResultType { get; set; }

        /// <summary> store last selected contact group in Console window</summary>
        string ConsoleWindowSelectedGroupID { get; set; }

        /// <summary> This will hold the toolbar button order of console window</summary>
        string ConsoleWindowToolbarButtonOrder { get; set; }

        /// <summary> This will specfiy positions of vertical splitter</summary>
        GridLength ConsoleVerticalTransferWindowSplitterPosition { get; set; }
        /// <summary>
        /// A WPF GridLength, so it can hold an absolute, star or auto size, not only pixels.
        /// </summary>
        GridLength ConsoleVerticalQuickLaunchSplitterPosition { get; set; }

        /// <summary> This will specfiy quick launch area is collapsed status</summary>
        bool IsConsoleQuickLanuchCollapsed { get; set; }

        /// <summary> This will specfiy if the console window has opened</summary>
        bool IsConsoleWindowOpened { get; set; }

        /// <summary> This will specfiy if can search across all contact groups in console</summary>
        bool IsSearchingAcrossAllContactGroupsInConsole { get; set; }

        /// <summary>The number of call history to keep</summary>
        int CallHistoryMaxNumber { get; set; }

        /// <summary>To identify the client is connected to server</summary>
        bool ConnectedToServer { get; set; }

        /// <summary>first run for  guide user with MACD experience </summary>
        bool FirstRun { get; set; }

        /// <summary>
        /// Read-only string; this contract gives no format, so readers must parse it as the
        /// implementation writes it.
        /// </summary>
        string NetworkReconnectionIntervals { get; }

        /// <summary>The Hostname referenced by the fully qualified domain name to the SIP server. (mandatory)</summary>
        String SipServerFqdn { get; set; }

        /// <summary>The transport protocol used to connect to the SIP server.</summary>
        String SipTransport { get; set; }

        /// <summary>The PBX type</summary>
        int SwitchType { get; set; }

        /// <summary> Config data for Presence. Max time in milliseconds the client will delay subscribing presence to the server. </summary>
        int PresenceSubscriptionDelay { get; set; }

        /// <summary>The Telephony Server Host property determines the PDB's host.</summary>
        string TelephonyServerHost { get; set; }

        /// <summary>The Telephony Server Port property determines the PDB's port we are using.</summary>
        int TelephonyServerPort { get; set; }

        /// <summary> The WebServicesHost property determines the web service's host.</summary>
        string WebServicesHost { get; set; }

        /// <summary> The WebServicesPort property determines the web service's port.</summary>
        int WebServicesPort { get; set; }

        /// <summary>The server host running ValroVan Server. </summary>
        string ValroVanServerHost { get; set; }

        /// <summary>Last PIM sync time stamp</summary>
        DateTime LastPimSync { get; set; }

        /// <summary>Contact Import Framework settings</summary>
        ContactImportSettings ContactImportSettings { get; set; }

        /// <summary>Contact indexing settings, records which providers are indexed and supports resurrection (new provider added while client is idle)</summary>
        ContactIndexingSettingsData ContactIndexingSettingsData { get; set; }

        /// <summary>KM index settings</summary>
        KMIndexSettings KMSettings { get; set; }

        /// <summary>NotesIntegrationDateTicks</summary>
        Int64 NotesIntegrationDateTicks { get; set; }

        /// <summary>Settings for PIM API integration, records what is monitored to detect presence</summary>
        PIMSourceList PIMSources { get; set; }

        /// <summary>Determines if calendar is updated</summary>
        bool CalendarUpdated { get; set; }

        /// <summary>CurrentCalendar</summary>
        string CurrentCalendar { get; set; }

        /// <summary> Exchange server's password </summary>
        string ExchangePassword { get; set; }

        /// <summary>Determine Credential is updated</summary>
        bool UpdateCredntial { get; set; }

        /// <summary>The Microphone to use in the soft phone.</summary>
        string SoundMicrophone { get; set; }

        /// <summary>The Speaker to use in the soft phone.</summary>
        string SoundSpeaker { get; set; }

        /// <summary>
        /// The Alert to use in the soft phone.
        /// </summary>
        string SoundAlert { get; set; }

        /// <summary>The Ringtone to use in the soft phone.</summary>
        string SoundRingtone { get; set; }

        /// <summary>Marks if the default ringtone should be used </summary>
        bool IsDefaultSoundRingtone { get; set; }

        /// <summary>The Camera to use in the soft phone.</summary>
        string SoundCamera { get; set; }

        /// <summary> This determines the maximum outbound video call bit rate.</summary>
        int VideoBitrate { get; set; }

        /// <summary>Add Welralin Header to Invite</summary>
        bool IsAddWelralinHeader { get; set; }

        /// <summary>This is MACAddress for Welralin Header</summary>
        string MACAddressForWelralinHeader { get; set; }

        ///  <summary>Setting For Plantronics HeadSetPreferred</summary>
        Tuple<string, string> HeadsetPreferred { get; set; }

        /// <summary>Setting for Plantronics or JabraHeadSetPreferred</summary>
        string HeadsetButtonMappings { get; set; }


        /// <summary>Enable/Disable soft phone</summary>
        bool IsSipSoftPhoneEnabled { get; set; }

        /// <summary>The SoftPhone DN needed to enable Soft phone.</summary>
        string SipSoftPhoneDn { get; set; }

        /// <summary>Indentify usage of telewokerforsoftphone</summary>
        bool UseTeleworkerForSoftPhone { get; set; }

        /// <summary>When Telewokerusage is true</summary>
        bool SoftPhoneLockTeleworker { get; set; }

        /// <summary>Username for SIP Proxy.</summary>
        string SipSoftPhoneUsername { get; set; }

        /// <summary>Password for SIP Proxy.</summary>
        string SipSoftPhonePassword { get; set; }

        /// <summary>Teleworker Username for SIP Proxy.</summary>
        string SipSoftPhoneTeleworkerUsername { get; set; }

        /// <summary>Teleworker Password for SIP Proxy.</summary>
        string SipSoftPhoneTeleworkerPassword { get; set; }

        /// <summary> The client GUID will make it possible to authenticate
        /// without username and password even if device is changed or client
        /// changed IP address.</summary>
        String SipSoftPhoneClientGuid { get; set; }

        /// <summary>The transport protocol used to connect to the SIP server for soft phone.</summary>
        String SipSoftPhoneTransport { get; set; }

        /// <summary>STUN server for Soft phone.</summary>
        string SipSoftPhoneSTUNServer { get; set; }

        /// <summary>TURN server for Soft phone.</summary>
        string SipSoftPhoneTURNServer { get; set; }

        /// <summary>Enable or disable RTP Media encryption while calling a destination. Ranges 0(no encyption) &amp; 2 (RTP_MEDIA_ENCRYPT_ENABLED) </summary>
        int SoftPhoneEnableMediaEncryption { get; set; }

        /// <summary> Enable or disable Auto Gain Control at a cost of performance.</summary>
        bool SipSoftphoneAgcEnabled { get; set; }


        /// <summary>Max Auto Gain Setting for Audio. Range is 0 to 20</summary>
        int SipSoftphoneAgcMaxGain { get; set; }

        ///<summary> Auto Gain Control Level for Audio. Range is 0 to 6</summary>
        int SipSoftphoneAgcLevel { get; set; }

        /// <summary> The FAC to use when escalating to an conference.</summary>
        String SIPConferenceFAC { get; set; }

        /// <summary> RTP port to be used for Audio Calls.</summary>
        int SipSoftphoneAudioPort { get; set; }

        /// <summary> The Public Network Identifier of the PBX </summary>
        string PbxPNI { get; set; }

        /// <summary>Threshold value of AVQ indicator for Audio Quality</summary>
        Double SoftPhoneAudioLossThreshold { get; set; }

        /// <summary>Threshold value of AVQ indicator for Video Quality</summary>
        Double SoftPhoneVideoLossThreshold { get; set; }

        /// <summary>Threshold value of AVQ indicator for RTT</summary>
        int SofPhoneRttThreshold { get; set; }

        /// <summary>
        /// The RunInTeleworkerMode is for roaming user, the settings should point internal collab server.
        /// </summary>
        bool RunInTeleworkerMode { get; set; }

        ///<summary> The collaboration server port for teleworker.</summary>
        Int32 TeleWorkerCollabServerPort { get; set; }

        /// <summary> The DN of station to associate teleworkering with. Only numbers.</summary>
        String TeleWorkerDN { get; set; }

        /// <summary> Determines if the performance server is teleworker enabled.</summary>
        Boolean TeleWorkerEnabled { get; set; }

        /// <summary>This will be gateway for teleworker DN Info</summary>
        string TeleWorkerGatewayIP { get; set; }

        /// <summary> This will be gateway for teleworker DN Info</summary>
        string TeleWorkerGatewayFQDN { get; set; }

        /// <summary> Controls whether or not access to the intranet from a remote client device is restricted or not.</summary>
        Boolean TeleWorkerIsolated { get; set; }

        /// <summary>Teleworker DN Mac address</summary>
        String TeleWorkerMAC { get; set; }

        /// <summary> The presence server port for Teleworker </summary>
        Int32 TeleWorkerPresenceServerPort { get; set; }

        ///<summary> This is the SIP Registrar port.</summary>
        Int32 TeleWorkerServerPort { get; set; }

        ///<summary>The teleworker voice mail server port</summary>
        Int32 TeleWorkerVmServerPort { get; set; }

        /// <summary> The number of last call destination to voice mail.</summary>
        string ActiveDestinationDN { get; set; }

        /// <summary> The Location to store  Contact's images path  .</summary>
        String ContactPicturesPath { get; set; }

        /// <summary> The ID of Content Provider to use as contact source.</summary>
        string DefaultContentProviderID { get; set; }

        /// <summary> Order of all stack panels (including quick launch panel that is created inside client session) </summary>
        string StackPanelOrderList { get; set; }

        /// <summary> This will specify Display name method </summary>
        DisplayNameMethod DisplayNameOrder { get; set; }

        /// <summary> Messages that should not be show in Windows Message Boxes anymore.</summary>
        StringCollection MessageBoxIgnoreList { get; }

        /// <summary> The NumberComparisonLength property determines what length contact 
        /// matches should be compared to know when to request server side 
        /// search for contact matches or not. If contact match length
        /// exceeds or is below this number, no attempt to retrieve matches from 
        /// server is done.
        /// </summary>
        int NumberComparisonLength { get; set; }

        /// <summary> Used to determine if user will be given option to edit outbound number</summary>
        bool PromptToEditOutboundNumbers { get; set; }

        /// <summary> RSS Feed Url </summary>
        Uri RssFeedUrl { get; set; }

        /// <summary> Display  contact images </summary>
        bool ShowContactImages { get; set; }

        /// <summary> Display rss feed</summary>
        bool ShowRssFeed { get; set; }

        /// <summary> Always Show Rss Feed</summary>
        bool AlwaysShowRssFeed { get; set; }

        /// <summary> RSS Feed Modifiable by user</summary>
        bool RssUserModifiable { get; set; }

        /// <summary> System User Name</summary>
        string SystemUserName { get; }

        /// <summary> Stores a dictionary of ContentID and TearoffWindows, to be used later to reopen the window as TearingoffWindow during startup</summary>
        TearOffWindowCollection TearOffWindows { get; }

        /// <summary>
        /// Separate from TearOffWindows: that collection maps ContentID to stored window positions,
        /// and this one is a plain StringCollection.
        /// </summary>
        StringCollection TearOffWindowsDocked { get; }

        ///<summary> The ShowAwayStatus property determines whether the client should automatically 
        /// go to away present status when the computer has been idle for some time. 
        /// This is only available in client working in Telephony mode and when 
        /// connected to server and login only.
        /// </summary>
        bool ShowAwayStatus { get; set; }

        /// <summary>The number of seconds before current user is considered idle or away from computer.</summary>
        int UserInactivityPeriod { get; set; }

        ///<summary> The ShowChatPopup property determine should or should not show chat bobble. 
        /// </summary>
        bool ShowChatPopup { get; set; }

        /// <summary>Indentifies Recording history</summary>
        bool RecordChatHistory { get; set; }

        /// <summary>Path where file transfers to us are stored.</summary>
        String ChatReceivedFilesPath { get; set; }

        /// <summary>Whether to notify with beeps when new chat message arrives?</summary>
        bool ChatBeepEnabled { get; set; }

        /// <summary> Signals if Call logs will also be displayed from Server  </summary>
        bool GetCallLogsFromServer { get; set; }

        /// <summary>Destination Call Notifications </summary>
        DestinationNotificationSettingsCollection DestinationCallNotifications { get; }

        /// <summary>User selected language code, could be empty, if no override provided.</summary>
        string LanguageCode { get; set; }

        /// <summary> A flag whether full or incemental download needs to be performed</summary>
        bool IsFullDownload { get; set; }

        /// <summary> Indentifier whether to show main ext missed call message.  </summary>
        bool ShowMainExtMissedCalls { get; set; }

        /// <summary>
        /// This flag and the one for the tear-off window below are set separately, so the main view
        /// and the detached view can differ.
        /// </summary>
        bool IsShowingCorporateDirectory { get; set; }

        bool IsShowingCorporateDirectoryTearOffWindow { get; set; }

        /// <summary>
        /// Corporate folders also have separate flags for the main view and the tear-off window.
        /// </summary>
        bool IsShowingCorporateFolders { get; set; }

        bool IsShowingCorporateFoldersTearOffWindow { get; set; }

        /// <summary>Call Filter Settings For Call log</summary>
        string CallHistoryFilter { get; set; }

        /// <summary>Call Filter Settings For Call log in tear off window</summary>
        string CallHistoryFilterTearOffWindow { get; set; }

        /// <summary>Filter Settings For Messages</summary>
        string MessagesFilter { get; set; }

        /// <summary>Filter Settings For Messages in tear off window</summary>
        string MessagesFilterTearOffWindow { get; set; }

        /// <summary>SupportEmoticons </summary>
        bool IsEmoticonEnabled { get; set; }

        /// <summary>SupportChatImage</summary>
        bool IsShowChatImageEnabled { get; set; }

        /// <summary>SessionID for WebSocket</summary>
        string WebSocketSessionID { get; set; }

        /// <summary>Id of Acd Destination.</summary>
        Int64 AcdDestinationId { get; set; }

        /// <summary> ClickToCall Settings. </summary>
        string ClickToCallSettings { get; set; }

        /// <summary> ClickToCall Settings Enabled. </summary>
        bool IsClickToCallSettingsEnabled { get; set; }

        /// <summary> Show or Hide Busy Number(webclient, smartclient) </summary>
        bool ShowCallToBusyNumberInCallHistory { get; set; }

        /// <summary>The Countdown time to exit the client </summary>
        int AppExitTimerInterval { get; set; }

        /// <summary> Focus on the new call in console</summary>
        bool FocusOnNewCallInConsole { get; set; }

        /// <summary>The delay interval to get call history(millisecond) </summary>
        int DelayIntervalInGettingCallHistory { get; set; }

        /// <summary>
        /// The speaker volme in Teleworker/Softphone mode
        /// </summary>
        int SpeakerVolume { get; set; }

        /// <summary>
        /// Save contacts in database or in .dat file.
        /// </summary>
        bool SaveContactInDB { get; set; }
        /// <summary>
        /// The provider contact file path
        /// </summary>
        string ContactDBPath { get; set; }
        /// <summary>
        /// Name of database table, which also refers to provider name.
        /// </summary>
        string ContactTable { get; set; }
        /// <summary>
        /// database name, which contains all provider.
        /// </summary>
        string ContactDBName { get; set; }

        /// <summary>
        /// Minimum contact on a specific provider before saving it in the database.
        /// </summary>
        int ServerContactLimitForDatFile { get; set; }

        /// <summary>
        /// Voice Mail Destination  
        /// The interval of per request from client to app side for getting Notify state.
        /// </summary>
        int VoiceMailCallStatePollInterval { get; set; }

        /// <summary>
        /// Voice Mail Destination  
        /// Delay time from client to app side  and from app side to pbx.
        /// </summary>
        int VoiceMailDialingDelayInterval { get; set; }

        ///<summary>
        /// Voice Mail Destination
        /// The interval of a whole session.  
        /// </summary>
        int VoiceMailSessionTimeoutInterval { get; set; }

        /// <summary>The prefix before a number like *99#****# </summary>
        string VoicemailDialingPrefixNupoint { get; set; }

        /// <summary>The prefix before a number like *99****# </summary>
        string VoicemailDialingPrefixEmbedded { get; set; }

        /// <summary>The prefix before a number like *99****# for embedded voicemail on 5000 </summary>
        string VoicemailDialingPrefixEmbeddedElderix5000 { get; set; }

        /// <summary>
        /// Vidyo means video desktop sharing
        /// This parameter save the address of  Vidyo Client path</summary>
        string VidyoDesktop { get; set; }

        ///<summary> This will hold the last call window placement  </summary>
        WINDOWPLACEMENT CallWindowPlacement { get; set; }

        ///<summary> This will hold the last compact window placement  </summary>
        WINDOWPLACEMENT CompactWindowPlacement { get; set; }

        ///<summary> This will hold the last compact top most  </summary>
        bool CompactWindowTopMost { get; set; }

        ///<summary> This will hold the last main window placement  </summary>
        WINDOWPLACEMENT MainWindowPlacement { get; set; }

        ///<summary> Determines if compact window is last used. is used in next app open</summary>
        bool UseCompactMode { get; set; }

        /// <summary>Determines if soft phone incoming ring tone is enabled or not.</summary>
        bool SoftPhoneIncomingRingingToneEnabled { get; set; }

        /// <summary> 
        /// Save modified settings to storage. Derived object may ignore this 
        /// call completelly.
        /// </summary>
        void Save();

        /// <summary> 
        /// Reload settings from storage. Derived object may ignore this call 
        /// completelly.
        /// </summary>
        void Reload();

        /// <summary>
        /// No comment says Upgrade may be ignored, unlike Save and Reload.
        /// </summary>
        void Upgrade();
    }
}
