/*
 * Holds the communicator's user-scoped settings as one shared ApplicationSettingsBase instance,
 * reached through Default. Each property reads and writes the base indexer under a key equal to
 * its own name, so that name is also the key the stored value is filed under. A setting with a
 * DefaultSettingValue gets its default by converting that text with the property type's converter;
 * a setting marked SettingsSerializeAs.Xml is written as an XML fragment instead. The static
 * constructor registers a string converter for Version before the instance exists. Path helpers
 * give the provider's user.config path, its folder and the executable's folder, and ContactDBPath
 * falls back on the folder helper when unset.
 */
namespace Elderix.Communicator.Settings.Properties
{
    using System;
    using System.Collections.Specialized;
    using System.ComponentModel;
    using System.Configuration;
    using System.Globalization;
    using System.IO;
    using System.Reflection;
    using System.Windows;
    using Elderix.Standard;

    /// <summary>
    /// The user-scoped settings behind ApplicationSettings, stored by CustomLocalFileSettingsProvider
    /// in user.config. The provider keeps every value as text, so complex settings are stored as
    /// XML and simple ones through their type converters.
    /// </summary>
    [SettingsProvider(typeof(CustomLocalFileSettingsProvider))]
    internal sealed class Settings : ApplicationSettingsBase
    {
        /// <summary>
        /// The single shared instance. It is readonly and assigned only in the static constructor,
        /// so Default returns the same object for the life of the process, and every caller shares
        /// its loaded and unsaved values.
        /// </summary>
        private static readonly Settings defaultInstance;

        /// <summary>
        /// Runs once, before the first use of Settings. AddAttributes attaches VersionConverter to
        /// the Version type for the whole process, so any other
        /// TypeDescriptor.GetConverter(typeof(Version)) call also gets it. The provider that
        /// AddAttributes returns is dropped, so the registration is never removed.
        /// </summary>
        static Settings()
        {
            // Version has no string converter of its own; without one it would be stored as an
            // empty XML element and read back as 0.0.
            TypeDescriptor.AddAttributes(typeof(Version), new TypeConverterAttribute(typeof(VersionConverter)));
            // Created only after the converter registration above, so nothing can reach the
            // instance before Version has a string converter. Synchronized makes the base class
            // guard access to the property values across threads. The cast relies on Synchronized
            // handing back the Settings object it was given.
            defaultInstance = (Settings)Synchronized(new Settings());
        }

        /// <summary>
        /// The entry point used for every setting. The class still has its implicit constructor, so
        /// code in this assembly could create a second instance. That instance would load and save
        /// its own copy of the values, independent of this one.
        /// </summary>
        public static Settings Default
        {
            get { return defaultInstance; }
        }

        /// <summary>
        /// The user.config path the provider writes to: roaming config folder, UserPath, user.config.
        /// </summary>
        public string GetUserConfigFilePath()
        {
            // Providers is keyed by provider Name, so this lookup needs the provider to be
            // registered under CurrentApplicationName. With no such entry the indexer yields null
            // and the next line throws NullReferenceException. The cast needs the entry to be the
            // CustomLocalFileSettingsProvider named in the class attribute.
            var provider = (CustomLocalFileSettingsProvider)this.Providers[CustomLocalFileSettingsProvider.CurrentApplicationName];
            // The path is read from the provider itself, not rebuilt here, so it is always the
            // file that provider actually saves to.
            return provider.UserConfigFilePath;
        }

        /// <summary>
        /// The per-user data folder (the folder of user.config), created when missing. Empty while
        /// no UserPath is known, so the data file paths fall back to bare file names.
        /// </summary>
        public string GetUserConfigFileFolder()
        {
            // The UserPath check on the separate ApplicationSettings object comes first. While
            // UserPath is null or empty, the method returns without touching the file system.
            // Callers then get an empty folder; ContactDBPath, for one, turns that into ".".
            if (string.IsNullOrEmpty(ApplicationSettings.Default.UserPath))
            {
                return string.Empty;
            }

            string folder = Path.GetDirectoryName(this.GetUserConfigFilePath());
            // CreateDirectory does nothing when the folder already exists, and otherwise creates
            // every missing level. Repeated calls are therefore harmless, and callers can write
            // into the returned folder at once.
            Directory.CreateDirectory(folder);
            return folder;
        }

        /// <summary>
        /// The folder the running executable was started from.
        /// </summary>
        public string GetExecutionPath()
        {
            // GetEntryAssembly returns null when the process was not started from a managed
            // executable, for example when called from unmanaged code. The fallback then yields
            // the folder of this settings assembly rather than the program's.
            Assembly assembly = Assembly.GetEntryAssembly() ?? Assembly.GetExecutingAssembly();
            // Location is empty for an assembly loaded from a byte array. In that case the empty
            // string is returned instead of asking GetDirectoryName for the folder of an empty
            // path.
            return string.IsNullOrEmpty(assembly.Location) ? string.Empty : Path.GetDirectoryName(assembly.Location);
        }

        /// <summary>
        /// Every setting from here down reads and writes the indexer under a key that must equal
        /// the property name. ApplicationSettingsBase builds its property list from those names, so
        /// a mismatched key throws SettingsPropertyNotFoundException. Renaming a property also
        /// leaves values saved under the old name unread. When nothing is saved, the attribute text
        /// is converted by the property's type converter; here "0" becomes the long 0.
        /// </summary>
        [UserScopedSetting, DefaultSettingValue("0")]
        public long AcdDestinationId { get { return (long)this["AcdDestinationId"]; } set { this["AcdDestinationId"] = value; } }

        [UserScopedSetting, DefaultSettingValue("")]
        public string ActiveDestinationDN { get { return (string)this["ActiveDestinationDN"]; } set { this["ActiveDestinationDN"] = value; } }

        [UserScopedSetting, DefaultSettingValue("False")]
        public bool AlwaysShowRssFeed { get { return (bool)this["AlwaysShowRssFeed"]; } set { this["AlwaysShowRssFeed"] = value; } }

        [UserScopedSetting, DefaultSettingValue("False")]
        public bool AppAutoStartOnWindowsStart { get { return (bool)this["AppAutoStartOnWindowsStart"]; } set { this["AppAutoStartOnWindowsStart"] = value; } }

        /// <summary>
        /// The getter unboxes straight to int, which works because the int converter turns the
        /// default text "10" into a boxed int. Changing the property type without changing the
        /// stored type would make this cast throw InvalidCastException.
        /// </summary>
        [UserScopedSetting, DefaultSettingValue("10")]
        public int AppExitTimerInterval { get { return (int)this["AppExitTimerInterval"]; } set { this["AppExitTimerInterval"] = value; } }

        [UserScopedSetting, DefaultSettingValue("False")]
        public bool CalendarUpdated { get { return (bool)this["CalendarUpdated"]; } set { this["CalendarUpdated"] = value; } }

        /// <summary>
        /// Filter values are free text. Nothing here checks them against a fixed set, and the main
        /// and tear-off variants are separate keys that can hold different values.
        /// </summary>
        [UserScopedSetting, DefaultSettingValue("All")]
        public string CallHistoryFilter { get { return (string)this["CallHistoryFilter"]; } set { this["CallHistoryFilter"] = value; } }

        [UserScopedSetting, DefaultSettingValue("All")]
        public string CallHistoryFilterTearOffWindow { get { return (string)this["CallHistoryFilterTearOffWindow"]; } set { this["CallHistoryFilterTearOffWindow"] = value; } }

        [UserScopedSetting, DefaultSettingValue("100")]
        public int CallHistoryMaxNumber { get { return (int)this["CallHistoryMaxNumber"]; } set { this["CallHistoryMaxNumber"] = value; } }

        /// <summary>
        /// With SettingsSerializeAs.Xml the whole value is written as an XML fragment by
        /// XmlSerializer. Only the members XmlSerializer handles survive a save and reload. No
        /// default text is given, so there is nothing to convert before the first save.
        /// </summary>
        [UserScopedSetting, SettingsSerializeAs(SettingsSerializeAs.Xml)]
        public WINDOWPLACEMENT CallWindowPlacement { get { return (WINDOWPLACEMENT)this["CallWindowPlacement"]; } set { this["CallWindowPlacement"] = value; } }

        [UserScopedSetting, DefaultSettingValue("True")]
        public bool ChatBeepEnabled { get { return (bool)this["ChatBeepEnabled"]; } set { this["ChatBeepEnabled"] = value; } }

        [UserScopedSetting, DefaultSettingValue("")]
        public string ChatReceivedFilesPath { get { return (string)this["ChatReceivedFilesPath"]; } set { this["ChatReceivedFilesPath"] = value; } }

        [UserScopedSetting, DefaultSettingValue("")]
        public string ClickToCallSettings { get { return (string)this["ClickToCallSettings"]; } set { this["ClickToCallSettings"] = value; } }

        [UserScopedSetting, DefaultSettingValue("False")]
        public bool ClickToCallSettingsEnabled { get { return (bool)this["ClickToCallSettingsEnabled"]; } set { this["ClickToCallSettingsEnabled"] = value; } }

        /// <summary>
        /// No default text. Uri has a string converter, so once saved, the value is kept as its URI
        /// text.
        /// </summary>
        [UserScopedSetting]
        public Uri ClientInstallationUri { get { return (Uri)this["ClientInstallationUri"]; } set { this["ClientInstallationUri"] = value; } }

        /// <summary>
        /// Stored through the VersionConverter registered in the static constructor. A Version such
        /// as 2.1 is written as "2.1", and an empty stored text comes back as null rather than
        /// throwing.
        /// </summary>
        [UserScopedSetting]
        public Version ClientVersion { get { return (Version)this["ClientVersion"]; } set { this["ClientVersion"] = value; } }

        [UserScopedSetting, DefaultSettingValue("")]
        public string CollaborationServerDialingPrefix { get { return (string)this["CollaborationServerDialingPrefix"]; } set { this["CollaborationServerDialingPrefix"] = value; } }

        [UserScopedSetting, SettingsSerializeAs(SettingsSerializeAs.Xml)]
        public WINDOWPLACEMENT CompactWindowPlacement { get { return (WINDOWPLACEMENT)this["CompactWindowPlacement"]; } set { this["CompactWindowPlacement"] = value; } }

        [UserScopedSetting, DefaultSettingValue("False")]
        public bool CompactWindowTopMost { get { return (bool)this["CompactWindowTopMost"]; } set { this["CompactWindowTopMost"] = value; } }

        /// <summary>
        /// The default "*" goes through WPF's GridLengthConverter, where it means one star, a
        /// proportional share of the remaining space. A saved fixed splitter length of 250 is
        /// written back as "250" by the same converter, and a two-star share as "2*".
        /// </summary>
        [UserScopedSetting, DefaultSettingValue("*")]
        public GridLength ConsoleHorizontalContactListSplitterPosition { get { return (GridLength)this["ConsoleHorizontalContactListSplitterPosition"]; } set { this["ConsoleHorizontalContactListSplitterPosition"] = value; } }

        [UserScopedSetting, DefaultSettingValue("*")]
        public GridLength ConsoleVerticalQuickLaunchSplitterPosition { get { return (GridLength)this["ConsoleVerticalQuickLaunchSplitterPosition"]; } set { this["ConsoleVerticalQuickLaunchSplitterPosition"] = value; } }

        [UserScopedSetting, DefaultSettingValue("*")]
        public GridLength ConsoleVerticalTransferWindowSplitterPosition { get { return (GridLength)this["ConsoleVerticalTransferWindowSplitterPosition"]; } set { this["ConsoleVerticalTransferWindowSplitterPosition"] = value; } }

        [UserScopedSetting, DefaultSettingValue("")]
        public string ConsoleWindowDefaultTransferAction { get { return (string)this["ConsoleWindowDefaultTransferAction"]; } set { this["ConsoleWindowDefaultTransferAction"] = value; } }

        [UserScopedSetting, SettingsSerializeAs(SettingsSerializeAs.Xml)]
        public WINDOWPLACEMENT ConsoleWindowPlacement { get { return (WINDOWPLACEMENT)this["ConsoleWindowPlacement"]; } set { this["ConsoleWindowPlacement"] = value; } }

        [UserScopedSetting, DefaultSettingValue("0")]
        public int ConsoleWindowResultType { get { return (int)this["ConsoleWindowResultType"]; } set { this["ConsoleWindowResultType"] = value; } }

        [UserScopedSetting, DefaultSettingValue("")]
        public string ConsoleWindowSelectedGroupID { get { return (string)this["ConsoleWindowSelectedGroupID"]; } set { this["ConsoleWindowSelectedGroupID"] = value; } }

        /// <summary>
        /// Holds the button order as one string. Nothing here splits or validates it; it is stored
        /// and returned exactly as set.
        /// </summary>
        [UserScopedSetting, DefaultSettingValue("")]
        public string ConsoleWindowToolbarButtonOrder { get { return (string)this["ConsoleWindowToolbarButtonOrder"]; } set { this["ConsoleWindowToolbarButtonOrder"] = value; } }

        /// <summary>
        /// Only a file name. This class keeps it separate from the folder in ContactDBPath and does
        /// not combine the two itself.
        /// </summary>
        [UserScopedSetting, DefaultSettingValue("contacts.db")]
        public string ContactDBName { get { return (string)this["ContactDBName"]; } set { this["ContactDBName"] = value; } }

        /// <summary>
        /// Unset, the contact store lies in the per-user data folder, or in the working folder while
        /// that is unknown (the rule of CallHistoryDataFilePath).
        /// </summary>
        [UserScopedSetting, DefaultSettingValue("")]
        public string ContactDBPath
        {
            get
            {
                // The raw stored text, read directly from the indexer before any fallback. Only
                // here is the unresolved value visible; every caller of the getter sees the
                // resolved folder.
                string path = (string)this["ContactDBPath"];
                // An unset value, null or empty, is replaced by the per-user data folder, and that
                // call also creates the folder. A stored value is used as is, without checking
                // that it exists.
                string folder = string.IsNullOrEmpty(path) ? this.GetUserConfigFileFolder() : path;
                // If the folder helper also returns empty because no UserPath is known, "." makes
                // the path relative to the process's current directory. Traced: stored "" with a
                // UserPath gives the user.config folder; stored "" without one gives "."; any
                // stored folder text comes back unchanged.
                return string.IsNullOrEmpty(folder) ? "." : folder;
            }

            // The setter stores the raw value with no fallback. Reading the property and assigning
            // the result back therefore turns an unset value into a fixed folder, which stops
            // following UserPath afterwards.
            set { this["ContactDBPath"] = value; }
        }

        [UserScopedSetting, SettingsSerializeAs(SettingsSerializeAs.Xml)]
        public ContactImportSettings ContactImportSettings { get { return (ContactImportSettings)this["ContactImportSettings"]; } set { this["ContactImportSettings"] = value; } }

        [UserScopedSetting, SettingsSerializeAs(SettingsSerializeAs.Xml)]
        public ContactIndexingSettingsData ContactIndexingSettings { get { return (ContactIndexingSettingsData)this["ContactIndexingSettings"]; } set { this["ContactIndexingSettings"] = value; } }

        [UserScopedSetting, SettingsSerializeAs(SettingsSerializeAs.Xml)]
        public ContactMatchesCollection ContactMatches { get { return (ContactMatchesCollection)this["ContactMatches"]; } set { this["ContactMatches"] = value; } }

        /// <summary>
        /// Unlike ContactDBPath, this has no getter fallback. The relative name "DisplayPictures"
        /// is returned exactly as stored, and the property itself never resolves it against a
        /// folder.
        /// </summary>
        [UserScopedSetting, DefaultSettingValue("DisplayPictures")]
        public string ContactPicturesPath { get { return (string)this["ContactPicturesPath"]; } set { this["ContactPicturesPath"] = value; } }

        [UserScopedSetting, DefaultSettingValue("100")]
        public int ContactRetrievalBlockSize { get { return (int)this["ContactRetrievalBlockSize"]; } set { this["ContactRetrievalBlockSize"] = value; } }

        [UserScopedSetting, DefaultSettingValue("Contacts")]
        public string ContactTable { get { return (string)this["ContactTable"]; } set { this["ContactTable"] = value; } }

        [UserScopedSetting, DefaultSettingValue("")]
        public string CurrentCalendar { get { return (string)this["CurrentCalendar"]; } set { this["CurrentCalendar"] = value; } }

        /// <summary>
        /// A plain string with no fallback. An empty value stays empty here rather than resolving
        /// to a folder the way ContactDBPath does.
        /// </summary>
        [UserScopedSetting, DefaultSettingValue("")]
        public string DatabasePath { get { return (string)this["DatabasePath"]; } set { this["DatabasePath"] = value; } }

        [UserScopedSetting, DefaultSettingValue("")]
        public string DefaultContentProviderID { get { return (string)this["DefaultContentProviderID"]; } set { this["DefaultContentProviderID"] = value; } }

        [UserScopedSetting, DefaultSettingValue("0")]
        public int DelayIntervalInGettingCallHistory { get { return (int)this["DelayIntervalInGettingCallHistory"]; } set { this["DelayIntervalInGettingCallHistory"] = value; } }

        [UserScopedSetting, SettingsSerializeAs(SettingsSerializeAs.Xml)]
        public DestinationNotificationSettingsCollection DestinationCallNotifications { get { return (DestinationNotificationSettingsCollection)this["DestinationCallNotifications"]; } set { this["DestinationCallNotifications"] = value; } }

        /// <summary>
        /// The default text is converted by the converter of DisplayNameMethod. It must therefore
        /// stay a value that converter accepts, or loading the default fails; the same holds for
        /// "Chat" in DoubleClickOp below.
        /// </summary>
        [UserScopedSetting, DefaultSettingValue("FirstMiddleLast")]
        public DisplayNameMethod DisplayNameOrder { get { return (DisplayNameMethod)this["DisplayNameOrder"]; } set { this["DisplayNameOrder"] = value; } }

        [UserScopedSetting, DefaultSettingValue("Chat")]
        public DoubleClickAction DoubleClickOp { get { return (DoubleClickAction)this["DoubleClickOp"]; } set { this["DoubleClickOp"] = value; } }

        [UserScopedSetting, DefaultSettingValue("")]
        public string ExchangePassword { get { return (string)this["ExchangePassword"]; } set { this["ExchangePassword"] = value; } }

        /// <summary>
        /// Defaults to True until something writes False, so a user with no saved value reads as a
        /// first run.
        /// </summary>
        [UserScopedSetting, DefaultSettingValue("True")]
        public bool FirstRun { get { return (bool)this["FirstRun"]; } set { this["FirstRun"] = value; } }

        [UserScopedSetting, DefaultSettingValue("True")]
        public bool FocusOnNewCallInConsole { get { return (bool)this["FocusOnNewCallInConsole"]; } set { this["FocusOnNewCallInConsole"] = value; } }

        [UserScopedSetting, DefaultSettingValue("True")]
        public bool GetCallLogsFromServer { get { return (bool)this["GetCallLogsFromServer"]; } set { this["GetCallLogsFromServer"] = value; } }

        [UserScopedSetting, DefaultSettingValue("")]
        public string HeadsetButtonMappings { get { return (string)this["HeadsetButtonMappings"]; } set { this["HeadsetButtonMappings"] = value; } }

        [UserScopedSetting, DefaultSettingValue("")]
        public string HeadsetPreferredPath { get { return (string)this["HeadsetPreferredPath"]; } set { this["HeadsetPreferredPath"] = value; } }

        [UserScopedSetting, DefaultSettingValue("False")]
        public bool IsAddWelralinHeader { get { return (bool)this["IsAddWelralinHeader"]; } set { this["IsAddWelralinHeader"] = value; } }

        [UserScopedSetting, DefaultSettingValue("False")]
        public bool IsConsoleQuickLanuchCollapsed { get { return (bool)this["IsConsoleQuickLanuchCollapsed"]; } set { this["IsConsoleQuickLanuchCollapsed"] = value; } }

        [UserScopedSetting, DefaultSettingValue("False")]
        public bool IsConsoleWindowOpened { get { return (bool)this["IsConsoleWindowOpened"]; } set { this["IsConsoleWindowOpened"] = value; } }

        [UserScopedSetting, DefaultSettingValue("True")]
        public bool IsDefaultSoundRingtone { get { return (bool)this["IsDefaultSoundRingtone"]; } set { this["IsDefaultSoundRingtone"] = value; } }

        [UserScopedSetting, DefaultSettingValue("True")]
        public bool IsEmoticonEnabled { get { return (bool)this["IsEmoticonEnabled"]; } set { this["IsEmoticonEnabled"] = value; } }

        [UserScopedSetting, DefaultSettingValue("True")]
        public bool IsFullDownload { get { return (bool)this["IsFullDownload"]; } set { this["IsFullDownload"] = value; } }

        [UserScopedSetting, DefaultSettingValue("False")]
        public bool IsSearchingAcrossAllContactGroupsInConsole { get { return (bool)this["IsSearchingAcrossAllContactGroupsInConsole"]; } set { this["IsSearchingAcrossAllContactGroupsInConsole"] = value; } }

        [UserScopedSetting, DefaultSettingValue("True")]
        public bool IsShowChatImageEnabled { get { return (bool)this["IsShowChatImageEnabled"]; } set { this["IsShowChatImageEnabled"] = value; } }

        [UserScopedSetting, DefaultSettingValue("True")]
        public bool IsShowingCorporateDirectory { get { return (bool)this["IsShowingCorporateDirectory"]; } set { this["IsShowingCorporateDirectory"] = value; } }

        [UserScopedSetting, DefaultSettingValue("True")]
        public bool IsShowingCorporateDirectoryTearOffWindow { get { return (bool)this["IsShowingCorporateDirectoryTearOffWindow"]; } set { this["IsShowingCorporateDirectoryTearOffWindow"] = value; } }

        [UserScopedSetting, DefaultSettingValue("True")]
        public bool IsShowingCorporateFolders { get { return (bool)this["IsShowingCorporateFolders"]; } set { this["IsShowingCorporateFolders"] = value; } }

        [UserScopedSetting, DefaultSettingValue("True")]
        public bool IsShowingCorporateFoldersTearOffWindow { get { return (bool)this["IsShowingCorporateFoldersTearOffWindow"]; } set { this["IsShowingCorporateFoldersTearOffWindow"] = value; } }

        [UserScopedSetting, SettingsSerializeAs(SettingsSerializeAs.Xml)]
        public KMIndexSettings KMSettings { get { return (KMIndexSettings)this["KMSettings"]; } set { this["KMSettings"] = value; } }

        [UserScopedSetting, DefaultSettingValue("")]
        public string LanguageCode { get { return (string)this["LanguageCode"]; } set { this["LanguageCode"] = value; } }

        /// <summary>
        /// These value-type settings have no default text, and the getter unboxes without a null
        /// check. They rely on the base supplying a value of exactly this type.
        /// </summary>
        [UserScopedSetting]
        public DateTimeOffset LastCallHistoryClearPerformed { get { return (DateTimeOffset)this["LastCallHistoryClearPerformed"]; } set { this["LastCallHistoryClearPerformed"] = value; } }

        [UserScopedSetting]
        public DateTimeOffset LastCallHistorySyncPerformed { get { return (DateTimeOffset)this["LastCallHistorySyncPerformed"]; } set { this["LastCallHistorySyncPerformed"] = value; } }

        [UserScopedSetting, DefaultSettingValue("")]
        public string LastCallHistorySyncServer { get { return (string)this["LastCallHistorySyncServer"]; } set { this["LastCallHistorySyncServer"] = value; } }

        /// <summary>
        /// Unlike the call history stamps above, the contact and PIM sync stamps are DateTime
        /// without an offset. Comparing the two kinds needs an explicit conversion.
        /// </summary>
        [UserScopedSetting]
        public DateTime LastContactSyncPerformed { get { return (DateTime)this["LastContactSyncPerformed"]; } set { this["LastContactSyncPerformed"] = value; } }

        [UserScopedSetting, DefaultSettingValue("")]
        public string LastContactSyncServer { get { return (string)this["LastContactSyncServer"]; } set { this["LastContactSyncServer"] = value; } }

        [UserScopedSetting]
        public DateTime LastPimSync { get { return (DateTime)this["LastPimSync"]; } set { this["LastPimSync"] = value; } }

        [UserScopedSetting, DefaultSettingValue("")]
        public string MACAddressForWelralinHeader { get { return (string)this["MACAddressForWelralinHeader"]; } set { this["MACAddressForWelralinHeader"] = value; } }

        [UserScopedSetting, SettingsSerializeAs(SettingsSerializeAs.Xml)]
        public WINDOWPLACEMENT MainWindowPlacement { get { return (WINDOWPLACEMENT)this["MainWindowPlacement"]; } set { this["MainWindowPlacement"] = value; } }

        /// <summary>
        /// StringCollection is a reference type. Calling Add or Remove on the returned collection
        /// changes the in-memory setting without going through the setter.
        /// </summary>
        [UserScopedSetting, SettingsSerializeAs(SettingsSerializeAs.Xml)]
        public StringCollection MessageBoxIgnoreList { get { return (StringCollection)this["MessageBoxIgnoreList"]; } set { this["MessageBoxIgnoreList"] = value; } }

        [UserScopedSetting, DefaultSettingValue("All")]
        public string MessagesFilter { get { return (string)this["MessagesFilter"]; } set { this["MessagesFilter"] = value; } }

        [UserScopedSetting, DefaultSettingValue("All")]
        public string MessagesFilterTearOffWindow { get { return (string)this["MessagesFilterTearOffWindow"]; } set { this["MessagesFilterTearOffWindow"] = value; } }

        /// <summary>
        /// The comma-separated default is kept as one string. Nothing in this class splits or
        /// parses it, so any text can be stored.
        /// </summary>
        [UserScopedSetting, DefaultSettingValue("5,10,30,60")]
        public string NetworkReconnectionIntervals { get { return (string)this["NetworkReconnectionIntervals"]; } set { this["NetworkReconnectionIntervals"] = value; } }

        [UserScopedSetting, DefaultSettingValue("0")]
        public long NotesIntegrationDateTicks { get { return (long)this["NotesIntegrationDateTicks"]; } set { this["NotesIntegrationDateTicks"] = value; } }

        [UserScopedSetting, DefaultSettingValue("7")]
        public int NumberComparisonLength { get { return (int)this["NumberComparisonLength"]; } set { this["NumberComparisonLength"] = value; } }

        [UserScopedSetting, DefaultSettingValue("True")]
        public bool OutlookClickToCallEnabled { get { return (bool)this["OutlookClickToCallEnabled"]; } set { this["OutlookClickToCallEnabled"] = value; } }

        [UserScopedSetting, DefaultSettingValue("")]
        public string Password { get { return (string)this["Password"]; } set { this["Password"] = value; } }

        [UserScopedSetting, DefaultSettingValue("")]
        public string PbxPNI { get { return (string)this["PbxPNI"]; } set { this["PbxPNI"] = value; } }

        /// <summary>
        /// PIMSourceList is a List of PIMViewSourceData and is written by XmlSerializer, with
        /// entries restored in saved order. Rebuilding each entry uses PIMViewSourceData's
        /// parameterless constructor and public setters, so those must stay, and its PIMConfig must
        /// be XML-serializable too.
        /// </summary>
        [UserScopedSetting, SettingsSerializeAs(SettingsSerializeAs.Xml)]
        public PIMSourceList PIMSources { get { return (PIMSourceList)this["PIMSources"]; } set { this["PIMSources"] = value; } }

        [UserScopedSetting, DefaultSettingValue("0")]
        public int PresenceSubscriptionDelay { get { return (int)this["PresenceSubscriptionDelay"]; } set { this["PresenceSubscriptionDelay"] = value; } }

        [UserScopedSetting, DefaultSettingValue("False")]
        public bool PromptToEditOutboundNumbers { get { return (bool)this["PromptToEditOutboundNumbers"]; } set { this["PromptToEditOutboundNumbers"] = value; } }

        [UserScopedSetting, DefaultSettingValue("True")]
        public bool RecordChatHistory { get { return (bool)this["RecordChatHistory"]; } set { this["RecordChatHistory"] = value; } }

        [UserScopedSetting, DefaultSettingValue("False")]
        public bool RememberPassword { get { return (bool)this["RememberPassword"]; } set { this["RememberPassword"] = value; } }

        [UserScopedSetting, DefaultSettingValue("False")]
        public bool RememberUserName { get { return (bool)this["RememberUserName"]; } set { this["RememberUserName"] = value; } }

        [UserScopedSetting, DefaultSettingValue("")]
        public string RssFeedUrl { get { return (string)this["RssFeedUrl"]; } set { this["RssFeedUrl"] = value; } }

        [UserScopedSetting, DefaultSettingValue("True")]
        public bool RssUserModifiable { get { return (bool)this["RssUserModifiable"]; } set { this["RssUserModifiable"] = value; } }

        [UserScopedSetting, DefaultSettingValue("False")]
        public bool SaveContactInDB { get { return (bool)this["SaveContactInDB"]; } set { this["SaveContactInDB"] = value; } }

        [UserScopedSetting, DefaultSettingValue("1000")]
        public int ServerContactLimitForDatFile { get { return (int)this["ServerContactLimitForDatFile"]; } set { this["ServerContactLimitForDatFile"] = value; } }

        [UserScopedSetting, DefaultSettingValue("True")]
        public bool ShowAwayStatus { get { return (bool)this["ShowAwayStatus"]; } set { this["ShowAwayStatus"] = value; } }

        [UserScopedSetting, DefaultSettingValue("True")]
        public bool ShowCallToBusyNumberInCallHistory { get { return (bool)this["ShowCallToBusyNumberInCallHistory"]; } set { this["ShowCallToBusyNumberInCallHistory"] = value; } }

        [UserScopedSetting, DefaultSettingValue("True")]
        public bool ShowChatPopup { get { return (bool)this["ShowChatPopup"]; } set { this["ShowChatPopup"] = value; } }

        [UserScopedSetting, DefaultSettingValue("True")]
        public bool ShowContactImages { get { return (bool)this["ShowContactImages"]; } set { this["ShowContactImages"] = value; } }

        [UserScopedSetting, DefaultSettingValue("True")]
        public bool ShowDeviceSelectionWindow { get { return (bool)this["ShowDeviceSelectionWindow"]; } set { this["ShowDeviceSelectionWindow"] = value; } }

        [UserScopedSetting, DefaultSettingValue("True")]
        public bool ShowMainExtMissedCalls { get { return (bool)this["ShowMainExtMissedCalls"]; } set { this["ShowMainExtMissedCalls"] = value; } }

        [UserScopedSetting, DefaultSettingValue("False")]
        public bool ShowRssFeed { get { return (bool)this["ShowRssFeed"]; } set { this["ShowRssFeed"] = value; } }

        [UserScopedSetting, DefaultSettingValue("")]
        public string SipServerFqdn { get { return (string)this["SipServerFqdn"]; } set { this["SipServerFqdn"] = value; } }

        [UserScopedSetting, DefaultSettingValue("")]
        public string SIPConferenceFAC { get { return (string)this["SIPConferenceFAC"]; } set { this["SIPConferenceFAC"] = value; } }

        [UserScopedSetting, DefaultSettingValue("")]
        public string SipSoftPhoneClientGuid { get { return (string)this["SipSoftPhoneClientGuid"]; } set { this["SipSoftPhoneClientGuid"] = value; } }

        [UserScopedSetting, DefaultSettingValue("")]
        public string SipSoftPhoneDn { get { return (string)this["SipSoftPhoneDn"]; } set { this["SipSoftPhoneDn"] = value; } }

        [UserScopedSetting, DefaultSettingValue("False")]
        public bool SipSoftPhoneEnabled { get { return (bool)this["SipSoftPhoneEnabled"]; } set { this["SipSoftPhoneEnabled"] = value; } }

        [UserScopedSetting, DefaultSettingValue("")]
        public string SipSoftPhonePassword { get { return (string)this["SipSoftPhonePassword"]; } set { this["SipSoftPhonePassword"] = value; } }

        [UserScopedSetting, DefaultSettingValue("")]
        public string SipSoftPhoneSTUNServer { get { return (string)this["SipSoftPhoneSTUNServer"]; } set { this["SipSoftPhoneSTUNServer"] = value; } }

        [UserScopedSetting, DefaultSettingValue("")]
        public string SipSoftPhoneTeleworkerPassword { get { return (string)this["SipSoftPhoneTeleworkerPassword"]; } set { this["SipSoftPhoneTeleworkerPassword"] = value; } }

        [UserScopedSetting, DefaultSettingValue("")]
        public string SipSoftPhoneTeleworkerUsername { get { return (string)this["SipSoftPhoneTeleworkerUsername"]; } set { this["SipSoftPhoneTeleworkerUsername"] = value; } }

        /// <summary>
        /// The transport is a plain string, not an enum, so any text is accepted and stored as
        /// written. The same holds for SipTransport below.
        /// </summary>
        [UserScopedSetting, DefaultSettingValue("UDP")]
        public string SipSoftPhoneTransport { get { return (string)this["SipSoftPhoneTransport"]; } set { this["SipSoftPhoneTransport"] = value; } }

        [UserScopedSetting, DefaultSettingValue("")]
        public string SipSoftPhoneTURNServer { get { return (string)this["SipSoftPhoneTURNServer"]; } set { this["SipSoftPhoneTURNServer"] = value; } }

        [UserScopedSetting, DefaultSettingValue("")]
        public string SipSoftPhoneUsername { get { return (string)this["SipSoftPhoneUsername"]; } set { this["SipSoftPhoneUsername"] = value; } }

        [UserScopedSetting, DefaultSettingValue("False")]
        public bool SipSoftphoneAgcEnabled { get { return (bool)this["SipSoftphoneAgcEnabled"]; } set { this["SipSoftphoneAgcEnabled"] = value; } }

        [UserScopedSetting, DefaultSettingValue("0")]
        public int SipSoftphoneAgcLevel { get { return (int)this["SipSoftphoneAgcLevel"]; } set { this["SipSoftphoneAgcLevel"] = value; } }

        [UserScopedSetting, DefaultSettingValue("0")]
        public int SipSoftphoneAgcMaxGain { get { return (int)this["SipSoftphoneAgcMaxGain"]; } set { this["SipSoftphoneAgcMaxGain"] = value; } }

        [UserScopedSetting, DefaultSettingValue("0")]
        public int SipSoftphoneAudioPort { get { return (int)this["SipSoftphoneAudioPort"]; } set { this["SipSoftphoneAudioPort"] = value; } }

        [UserScopedSetting, DefaultSettingValue("UDP")]
        public string SipTransport { get { return (string)this["SipTransport"]; } set { this["SipTransport"] = value; } }

        [UserScopedSetting, DefaultSettingValue("False")]
        public bool SkipUpgrade { get { return (bool)this["SkipUpgrade"]; } set { this["SkipUpgrade"] = value; } }

        [UserScopedSetting, DefaultSettingValue("300")]
        public int SofPhoneRttThreshold { get { return (int)this["SofPhoneRttThreshold"]; } set { this["SofPhoneRttThreshold"] = value; } }

        /// <summary>
        /// The default text "5" becomes the double 5.0. The getter unboxes to double exactly, so a
        /// stored value of any other numeric type would fail the cast.
        /// </summary>
        [UserScopedSetting, DefaultSettingValue("5")]
        public double SoftPhoneAudioLossThreshold { get { return (double)this["SoftPhoneAudioLossThreshold"]; } set { this["SoftPhoneAudioLossThreshold"] = value; } }

        [UserScopedSetting, DefaultSettingValue("True")]
        public bool SoftPhoneIncomingRingingToneEnabled { get { return (bool)this["SoftPhoneIncomingRingingToneEnabled"]; } set { this["SoftPhoneIncomingRingingToneEnabled"] = value; } }

        [UserScopedSetting, DefaultSettingValue("False")]
        public bool SoftPhoneLockTeleworker { get { return (bool)this["SoftPhoneLockTeleworker"]; } set { this["SoftPhoneLockTeleworker"] = value; } }

        [UserScopedSetting, DefaultSettingValue("False")]
        public bool SoftPhoneUseTeleworker { get { return (bool)this["SoftPhoneUseTeleworker"]; } set { this["SoftPhoneUseTeleworker"] = value; } }

        [UserScopedSetting, DefaultSettingValue("5")]
        public double SoftPhoneVideoLossThreshold { get { return (double)this["SoftPhoneVideoLossThreshold"]; } set { this["SoftPhoneVideoLossThreshold"] = value; } }

        [UserScopedSetting, DefaultSettingValue("")]
        public string SoundAlert { get { return (string)this["SoundAlert"]; } set { this["SoundAlert"] = value; } }

        [UserScopedSetting, DefaultSettingValue("")]
        public string SoundCallControl { get { return (string)this["SoundCallControl"]; } set { this["SoundCallControl"] = value; } }

        [UserScopedSetting, DefaultSettingValue("")]
        public string SoundCamera { get { return (string)this["SoundCamera"]; } set { this["SoundCamera"] = value; } }

        [UserScopedSetting, DefaultSettingValue("")]
        public string SoundMicrophone { get { return (string)this["SoundMicrophone"]; } set { this["SoundMicrophone"] = value; } }

        [UserScopedSetting, DefaultSettingValue("")]
        public string SoundRingtone { get { return (string)this["SoundRingtone"]; } set { this["SoundRingtone"] = value; } }

        [UserScopedSetting, DefaultSettingValue("")]
        public string SoundSpeaker { get { return (string)this["SoundSpeaker"]; } set { this["SoundSpeaker"] = value; } }

        /// <summary>
        /// The setter stores any int. No range is enforced here, so a volume outside whatever range
        /// callers expect is saved unchanged.
        /// </summary>
        [UserScopedSetting, DefaultSettingValue("50")]
        public int SpeakerVolume { get { return (int)this["SpeakerVolume"]; } set { this["SpeakerVolume"] = value; } }

        [UserScopedSetting, DefaultSettingValue("")]
        public string StackPanelOrderList { get { return (string)this["StackPanelOrderList"]; } set { this["StackPanelOrderList"] = value; } }

        [UserScopedSetting, DefaultSettingValue("0")]
        public int SwitchType { get { return (int)this["SwitchType"]; } set { this["SwitchType"] = value; } }

        /// <summary>
        /// Written as an XML fragment like the other collection settings. The docked list below is
        /// a separate StringCollection key, so the two are saved independently and nothing here
        /// keeps them consistent.
        /// </summary>
        [UserScopedSetting, SettingsSerializeAs(SettingsSerializeAs.Xml)]
        public TearOffWindowCollection TearOffWindows { get { return (TearOffWindowCollection)this["TearOffWindows"]; } set { this["TearOffWindows"] = value; } }

        [UserScopedSetting, SettingsSerializeAs(SettingsSerializeAs.Xml)]
        public StringCollection TearOffWindowsDocked { get { return (StringCollection)this["TearOffWindowsDocked"]; } set { this["TearOffWindowsDocked"] = value; } }

        /// <summary>
        /// Host and port for the telephony server are separate keys. The port is a plain int with
        /// no range check, so a value above 65535 is stored as is.
        /// </summary>
        [UserScopedSetting, DefaultSettingValue("localhost")]
        public string TelephonyServerHost { get { return (string)this["TelephonyServerHost"]; } set { this["TelephonyServerHost"] = value; } }

        [UserScopedSetting, DefaultSettingValue("80")]
        public int TelephonyServerPort { get { return (int)this["TelephonyServerPort"]; } set { this["TelephonyServerPort"] = value; } }

        [UserScopedSetting, DefaultSettingValue("0")]
        public int TeleWorkerCollabServerPort { get { return (int)this["TeleWorkerCollabServerPort"]; } set { this["TeleWorkerCollabServerPort"] = value; } }

        [UserScopedSetting, DefaultSettingValue("")]
        public string TeleWorkerDN { get { return (string)this["TeleWorkerDN"]; } set { this["TeleWorkerDN"] = value; } }

        [UserScopedSetting, DefaultSettingValue("False")]
        public bool TeleWorkerEnabled { get { return (bool)this["TeleWorkerEnabled"]; } set { this["TeleWorkerEnabled"] = value; } }

        [UserScopedSetting, DefaultSettingValue("")]
        public string TeleWorkerGatewayFQDN { get { return (string)this["TeleWorkerGatewayFQDN"]; } set { this["TeleWorkerGatewayFQDN"] = value; } }

        [UserScopedSetting, DefaultSettingValue("")]
        public string TeleWorkerGatewayIP { get { return (string)this["TeleWorkerGatewayIP"]; } set { this["TeleWorkerGatewayIP"] = value; } }

        [UserScopedSetting, DefaultSettingValue("False")]
        public bool TeleworkerIsolated { get { return (bool)this["TeleworkerIsolated"]; } set { this["TeleworkerIsolated"] = value; } }

        [UserScopedSetting, DefaultSettingValue("")]
        public string TeleWorkerMAC { get { return (string)this["TeleWorkerMAC"]; } set { this["TeleWorkerMAC"] = value; } }

        [UserScopedSetting, DefaultSettingValue("0")]
        public int TeleWorkerPresenceServerPort { get { return (int)this["TeleWorkerPresenceServerPort"]; } set { this["TeleWorkerPresenceServerPort"] = value; } }

        [UserScopedSetting, DefaultSettingValue("5060")]
        public int TeleWorkerServerPort { get { return (int)this["TeleWorkerServerPort"]; } set { this["TeleWorkerServerPort"] = value; } }

        [UserScopedSetting, DefaultSettingValue("0")]
        public int TeleWorkerVmServerPort { get { return (int)this["TeleWorkerVmServerPort"]; } set { this["TeleWorkerVmServerPort"] = value; } }

        [UserScopedSetting, DefaultSettingValue("False")]
        public bool UpdateCredntial { get { return (bool)this["UpdateCredntial"]; } set { this["UpdateCredntial"] = value; } }

        [UserScopedSetting, DefaultSettingValue("False")]
        public bool UseCompactMode { get { return (bool)this["UseCompactMode"]; } set { this["UseCompactMode"] = value; } }

        [UserScopedSetting, DefaultSettingValue("300")]
        public int UserInactivityPeriod { get { return (int)this["UserInactivityPeriod"]; } set { this["UserInactivityPeriod"] = value; } }

        [UserScopedSetting, DefaultSettingValue("")]
        public string UserName { get { return (string)this["UserName"]; } set { this["UserName"] = value; } }

        [UserScopedSetting, DefaultSettingValue("")]
        public string ValroVanServerHost { get { return (string)this["ValroVanServerHost"]; } set { this["ValroVanServerHost"] = value; } }

        [UserScopedSetting, DefaultSettingValue("512")]
        public int VideoBitrate { get { return (int)this["VideoBitrate"]; } set { this["VideoBitrate"] = value; } }

        [UserScopedSetting, DefaultSettingValue("")]
        public string VidyoDesktop { get { return (string)this["VidyoDesktop"]; } set { this["VidyoDesktop"] = value; } }

        [UserScopedSetting, DefaultSettingValue("1000")]
        public int VoiceMailCallStatePollInterval { get { return (int)this["VoiceMailCallStatePollInterval"]; } set { this["VoiceMailCallStatePollInterval"] = value; } }

        [UserScopedSetting, DefaultSettingValue("1000")]
        public int VoiceMailDialingDelayInterval { get { return (int)this["VoiceMailDialingDelayInterval"]; } set { this["VoiceMailDialingDelayInterval"] = value; } }

        [UserScopedSetting, DefaultSettingValue("60000")]
        public int VoiceMailSessionTimeoutInterval { get { return (int)this["VoiceMailSessionTimeoutInterval"]; } set { this["VoiceMailSessionTimeoutInterval"] = value; } }

        [UserScopedSetting, DefaultSettingValue("")]
        public string VoicemailDialingPrefixEmbedded { get { return (string)this["VoicemailDialingPrefixEmbedded"]; } set { this["VoicemailDialingPrefixEmbedded"] = value; } }

        [UserScopedSetting, DefaultSettingValue("")]
        public string VoicemailDialingPrefixEmbeddedElderix5000 { get { return (string)this["VoicemailDialingPrefixEmbeddedElderix5000"]; } set { this["VoicemailDialingPrefixEmbeddedElderix5000"] = value; } }

        [UserScopedSetting, DefaultSettingValue("")]
        public string VoicemailDialingPrefixNupoint { get { return (string)this["VoicemailDialingPrefixNupoint"]; } set { this["VoicemailDialingPrefixNupoint"] = value; } }

        /// <summary>
        /// Defaults to the same host and port pair as the telephony server, but these are separate
        /// keys, so changing one does not change the other.
        /// </summary>
        [UserScopedSetting, DefaultSettingValue("localhost")]
        public string WebServicesHost { get { return (string)this["WebServicesHost"]; } set { this["WebServicesHost"] = value; } }

        [UserScopedSetting, DefaultSettingValue("80")]
        public int WebServicesPort { get { return (int)this["WebServicesPort"]; } set { this["WebServicesPort"] = value; } }

        /// <summary>
        /// The last setting follows the same rule as the rest: the indexer key must match the
        /// property name exactly.
        /// </summary>
        [UserScopedSetting, DefaultSettingValue("")]
        public string WebSocketSessionID { get { return (string)this["WebSocketSessionID"]; } set { this["WebSocketSessionID"] = value; } }
        /// <summary>
        /// Lets Version round-trip through text. The static constructor attaches it to the Version
        /// type, and its methods map between a Version and its dotted string, with empty text
        /// standing for null.
        /// </summary>
        private sealed class VersionConverter : TypeConverter
        {
            /// <summary>
            /// Reporting string as a source is what lets the settings machinery keep Version as
            /// text. Any other source type is left to the base class.
            /// </summary>
            public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
            {
                return sourceType == typeof(string) || base.CanConvertFrom(context, sourceType);
            }

            /// <summary>
            /// Conversion must be reported in both directions; a converter that could only read
            /// strings would not let settings be saved as text.
            /// </summary>
            public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
            {
                return destinationType == typeof(string) || base.CanConvertTo(context, destinationType);
            }

            public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
            {
                // The as-cast separates string input from everything else. Non-string values go to
                // the base ConvertFrom, which throws NotSupportedException for types it cannot
                // handle.
                var text = value as string;
                // Empty text gives null, since new Version("") would throw. Traced: "2.1.0" gives
                // Version 2.1.0, while "2" throws ArgumentException, because Version needs at
                // least major and minor. Text that is not numeric throws from the Version
                // constructor too.
                return text != null ? (string.IsNullOrEmpty(text) ? null : new Version(text)) : base.ConvertFrom(context, culture, value);
            }

            public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
            {
                // Version.ToString prints only the components that were set, so Version(2,1)
                // becomes "2.1" and Version(2,1,0) becomes "2.1.0". A null value is not a Version,
                // so it reaches the base, which returns an empty string for null. ConvertFrom maps
                // that back to null, closing the round trip.
                return destinationType == typeof(string) && value is Version ? value.ToString() : base.ConvertTo(context, culture, value, destinationType);
            }
        }
    }
}
