/*
 * Wraps the generated Settings.Default store behind IApplicationSettings as a lazily created
 * singleton, so the rest of the program reads and writes settings through one object that raises
 * PropertyChanged. Most properties pass straight through to the store, usually writing only when
 * the value differs and then raising a change event. A few keep session-only state in fields, and
 * the console and window layout setters also save the whole store at once. Construction sets field
 * defaults and then calls Reload, which reloads the store, overlays values from optional named
 * configuration sections, applies first-run defaults once and restores remembered credentials.
 * Changes made through most setters stay in memory until a save runs.
 */
namespace Elderix.Communicator.Settings
{
    using Elderix.Communicator.Settings.Properties;
    using System;
    using System.Collections.Specialized;
    using System.ComponentModel;
    using System.Configuration;
    using System.Diagnostics.CodeAnalysis;
    using System.IO;
    using System.Reflection;
    using System.Security.Principal;
    using System.Windows;
    using System.Xml;
    using Elderix.Standard;

    /// <summary>
    /// Stores application settings which are persisted between executions.
    /// </summary>
    public class ApplicationSettings : IApplicationSettings, INotifyPropertyChanged
    {
        /// <summary>
        /// Singleton instance.
        /// </summary>
        private static IApplicationSettings instance;

        /// <summary>
        /// A flag indicating if application booting has been cancelled.
        /// </summary>
        private bool bootingCancelled;

        /// <summary>
        /// A flag indicating connected to server.
        /// </summary>
        private bool connectedToServer;

        /// <summary>
        /// Password stored in memory (only persisted if told to).
        /// </summary>
        private string password;

        /// <summary>
        /// The roaming config directory
        /// </summary>
        private string roamingConfigDirectory;

        /// <summary>
        /// RSS feed Url.
        /// </summary>
        private Uri rssFeedUrl;

        /// <summary>
        /// Flag whether normal Dual Mode or CTI Mode isselected.
        /// False = Dual Mode
        /// True = CTI mode
        /// </summary>
        private bool runInCitrixMode;

        /// <summary>
        /// When a new version is detected by the configfle parser add
        /// new settings like runInCitrixMOdeExt here so that backward settings
        /// like UCServer.exe.config files are not overwriting the matching Settings.setting
        /// settings by disabling.
        /// </summary>
        private bool runInCitrixModeExt;

        /// <summary>
        /// Flag whether to run in Teleworker mode.
        /// </summary>
        private bool runInTeleworkerMode;

        /// <summary>
        /// Should show spalsh screen or not on application start.
        /// </summary>
        private bool showSplashScreen;

        /// <summary>
        /// A flag indicating if application should start in the system tray.
        /// </summary>
        private bool startInTray;

        /// <summary>
        /// Username stored in memory (only persisted if told to).
        /// </summary>
        private string userName;

        /// <summary>
        /// Username readonly flag.
        /// </summary>
        private bool usernameReadOnly;

        /// <summary>
        /// Per user unique directory path
        /// </summary>
        private string userPath;

        /// <summary>
        /// Cached video desktop setting.
        /// </summary>
        private string vidyoDesktop;

        /// <summary>
        /// Enables / Disables the CTC feature
        /// </summary>
        private bool isOutlookClickToCallEnabled;

        /// <summary>
        /// Singleton implementation.
        /// </summary>
        private ApplicationSettings()
        {
            // Defaults
            this.bootingCancelled = false;
            // Reload runs right after these assignments and sets none of these fields, so these
            // are the values every new instance starts with. runInCitrixModeExt gets no assignment
            // and so starts at false, the default for a bool field.
            this.connectedToServer = false;
            this.runInCitrixMode = false;
            this.runInTeleworkerMode = false;
            this.showSplashScreen = true;
            this.startInTray = false;
            this.usernameReadOnly = false;
            // UserPath starts empty, which leaves RoamingConfigDirectory at its base directory
            // until a non-empty path is assigned. A null UserPath would make that getter throw, so
            // empty is the neutral value.
            this.userPath = string.Empty;
            this.isOutlookClickToCallEnabled = false;

            // Now attempt to load actual values from persistent storage
            this.Reload();

            // Read only after Reload, so the cache reflects the freshly reloaded store. Reload
            // never touches this field, so later Reload calls leave the cached value as it is.
            // While the constructor runs, no PropertyChanged handler can be attached yet, so the
            // setters Reload calls raise nothing.
            this.vidyoDesktop = Settings.Default.VidyoDesktop;
        }

        /// <summary>
        /// Event handler for property changes.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Fires when settings are loaded.
        /// </summary>
        public event SettingsLoadedEventHandler SettingsLoaded
        {
            // Forwarding event through to the internal settings object
            add
            {
                // Handlers are attached to the Settings.Default store itself, not to this wrapper.
                // They therefore stay attached even if Default is later replaced with another
                // IApplicationSettings.
                Settings.Default.SettingsLoaded += value;
            }

            remove
            {
                // Removal goes to the same store event, so it must pass the delegate that was
                // added through SettingsLoaded.
                Settings.Default.SettingsLoaded -= value;
            }
        }

        /// <summary>
        /// Fires when settings are saved.
        /// </summary>
        public event SettingsSavingEventHandler SettingsSaving
        {
            // Forwarding event through to the internal settings object
            add
            {
                // As with SettingsLoaded, handlers subscribe to the store's event. It fires from
                // Settings.Default.Save, which Save, the console and window setters and the
                // ContactPicturesPath getter all reach. SettingsSavingEventArgs is a
                // CancelEventArgs, so a handler that sets Cancel stops that save.
                Settings.Default.SettingsSaving += value;
            }

            remove
            {
                Settings.Default.SettingsSaving -= value;
            }
        }

        /// <summary>
        /// Gets the default singleton instance.
        /// </summary>
        [SuppressMessage("Microsoft.Naming", "CA1720:IdentifiersShouldNotContainTypeNames", MessageId = "long", Justification = "This is the name it must have to override the base/interface definition.")]
        [SuppressMessage("Microsoft.Design", "CA1044:PropertiesShouldNotBeWriteOnly", Justification = "This is desired, there is no sensible default value.")]
        public static IApplicationSettings Default
        {
            // The first read creates the instance, which runs the constructor and therefore a full
            // Reload; every later read returns that same object.
            get
            {
                // Instantiate if not already
                if (instance == null)
                {
                    instance = new ApplicationSettings();
                }

                return instance;
            }

            // Assigning replaces the object that every later read returns, for example with
            // another IApplicationSettings implementation. Assigning null makes the next read
            // build a fresh ApplicationSettings, with a new Reload.
            set
            {
                instance = value;
            }
        }

        /// <summary>
        /// Gets or sets any password supplied to the application.
        /// </summary>
        public string Password
        {
            // Reads always come from the in-memory field, never from the store. Reload fills the
            // field from the store only when RememberPassword is set.
            get
            {
                return this.password;
            }

            set
            {
                // An equal value returns early, so no event is raised and the stored copy is not
                // touched. String comparison is by value, so an equal string in a different
                // instance counts as unchanged.
                if (this.password != value)
                {
                    this.password = value;

                    // If set to remember the password in Settings, then update the stored password as well
                    if (Settings.Default.RememberPassword)
                    {
                        // The stored copy follows the in-memory value only while the remember flag
                        // is on, null included. It reaches disk only when the store is next saved.
                        Settings.Default.Password = value;
                    }

                    // Raise change events
                    this.RaisePropertyChanged("Password");
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether password will be remembered
        /// between executions.
        /// </summary>
        public bool RememberPassword
        {
            get
            {
                return Settings.Default.RememberPassword;
            }

            set
            {
                // The event is raised before the stored password is written, so handlers see the
                // new flag while the store still holds the previous password. For example, with an
                // in-memory password of abc, turning the flag on copies abc into the store, and
                // turning it off writes null there, while the in-memory field keeps abc.
                if (Settings.Default.RememberPassword != value)
                {
                    // Update the setting
                    Settings.Default.RememberPassword = value;

                    // Raise change events
                    this.RaisePropertyChanged("RememberPassword");

                    // If enabled, then write the current password to the setting
                    // Otherwise set the stored password to nothing
                    Settings.Default.Password = value ? this.password : null;
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether username will be remembered
        /// between executions.
        /// </summary>
        public bool RememberUserName
        {
            get
            {
                return Settings.Default.RememberUserName;
            }

            // Unlike RememberPassword, this setter has no equality check. Every assignment raises
            // the event and rewrites the stored user name, even when the flag is unchanged.
            // Turning the flag off writes null to the store but keeps the in-memory userName.
            set
            {
                // Update the setting
                Settings.Default.RememberUserName = value;

                // Raise change events
                this.RaisePropertyChanged("RememberUserName");

                // If enabled, then write the current username to the setting
                // Otherwise set the stored username to nothing
                Settings.Default.UserName = value ? this.userName : null;
            }
        }

        /// <summary>
        /// Gets or sets any username supplied to the application.
        /// </summary>
        [SuppressMessage("Microsoft.Naming", "CA1720:IdentifiersShouldNotContainTypeNames", MessageId = "long", Justification = "This is the name it must have to meet the methodology specification.")]
        public string UserName
        {
            get
            {
                return this.userName;
            }

            set
            {
                // Same pattern as Password: the in-memory name is authoritative, and the stored
                // copy tracks it only while RememberUserName is true.
                if (this.userName != value)
                {
                    this.userName = value;

                    // If set to remember the username in Settings, then update the stored username as well
                    if (Settings.Default.RememberUserName)
                    {
                        Settings.Default.UserName = value;
                    }

                    // Raise change events
                    this.RaisePropertyChanged("UserName");
                    // The remember flag itself has not changed here. Its event is still raised, so
                    // listeners of either name hear about the new user name.
                    this.RaisePropertyChanged("RememberUserName");
                }
            }
        }
        #region Implementation of IApplicationSettings

        /// <summary>
        /// Builds the path on every read from the folder that GetUserConfigFileFolder returns; for
        /// example, a folder of D:\data gives D:\data\callhistory.dat. When that folder is null or
        /// empty, the bare file name is returned, and file APIs resolve it against the process's
        /// current directory. Nothing is cached, so a different folder result shows up on the next
        /// read.
        /// </summary>
        public string CallHistoryDataFilePath
        {
            get
            {
                string filePath = string.Empty;

                filePath = Settings.Default.GetUserConfigFileFolder();

                if (!string.IsNullOrEmpty(filePath))
                {
                    return Path.Combine(filePath, @"callhistory.dat");
                }

                return "callhistory.dat";
            }
        }

        /// <summary>
        /// Only computes a path; nothing here creates the ChatHistory directory, so whoever writes
        /// into it must make sure it exists. An empty folder lookup gives the relative name
        /// ChatHistory.
        /// </summary>
        public string ChatHistoryDirectory
        {
            get
            {
                string chatPath = string.Empty;

                chatPath = Settings.Default.GetUserConfigFileFolder();

                if (!string.IsNullOrEmpty(chatPath))
                {
                    return Path.Combine(chatPath, @"ChatHistory");
                }

                return "ChatHistory";
            }
        }

        /// <summary>
        /// Same rule as ChatHistoryDirectory: returns folder\RecordedCalls or the relative
        /// RecordedCalls, and never creates the directory.
        /// </summary>
        public string CallRecordingDirectory
        {
            get
            {
                string callRecordingPath = string.Empty;

                callRecordingPath = Settings.Default.GetUserConfigFileFolder();

                if (!string.IsNullOrEmpty(callRecordingPath))
                {
                    return Path.Combine(callRecordingPath, @"RecordedCalls");
                }

                return "RecordedCalls";
            }
        }

        /// <summary>
        /// Same fallback rule as CallHistoryDataFilePath. Because the path is recomputed each time,
        /// two reads can give different results if the folder lookup changes between them.
        /// </summary>
        public string ContactDataFilePath
        {
            get
            {
                string contactPath = string.Empty;

                contactPath = Settings.Default.GetUserConfigFileFolder();

                if (!string.IsNullOrEmpty(contactPath))
                {
                    return Path.Combine(contactPath, @"contacts.dat");
                }

                return "contacts.dat";
            }
        }

        /// <summary>
        /// Contact groups live beside contacts.dat in the same folder, with the same relative-name
        /// fallback.
        /// </summary>
        public string ContactGroupDataFilePath
        {
            get
            {
                string contactGroupPath = string.Empty;

                contactGroupPath = Settings.Default.GetUserConfigFileFolder();

                if (!string.IsNullOrEmpty(contactGroupPath))
                {
                    return Path.Combine(contactGroupPath, @"contactgroups.dat");
                }

                return "contactgroups.dat";
            }
        }

        /// <summary>
        /// No range check is made; any int, including zero or a negative number, is stored as
        /// given. The event fires only on an actual change.
        /// </summary>
        public int ContactRetrievalBlockSize
        {
            get
            {
                return Settings.Default.ContactRetrievalBlockSize;
            }

            set
            {
                if (Settings.Default.ContactRetrievalBlockSize != value)
                {
                    Settings.Default.ContactRetrievalBlockSize = value;
                    this.RaisePropertyChanged("ContactRetrievalBlockSize");
                }
            }
        }

        /// <summary>
        /// A plain pass-through to the store. Unlike the .dat properties, it is stored as a value
        /// rather than derived from the user folder, so it is not rebuilt on read.
        /// </summary>
        public string DatabasePath
        {
            get
            {
                return Settings.Default.DatabasePath;
            }

            set
            {
                if (Settings.Default.DatabasePath != value)
                {
                    Settings.Default.DatabasePath = value;
                    this.RaisePropertyChanged("DatabasePath");
                }
            }
        }

        /// <summary>
        /// Another derived path with no caching and no directory creation. The result is a file
        /// path, not a folder.
        /// </summary>
        public string KmAssociationsDataFilePath
        {
            get
            {
                string kmAssociationsPath = string.Empty;

                kmAssociationsPath = Settings.Default.GetUserConfigFileFolder();

                if (!string.IsNullOrEmpty(kmAssociationsPath))
                {
                    return Path.Combine(kmAssociationsPath, @"kmassociations.dat");
                }

                return "kmassociations.dat";
            }
        }

        /// <summary>
        /// Derived the same way as the other .dat paths. An empty folder lookup gives the relative
        /// launchpaditems.dat.
        /// </summary>
        public string LaunchPadItemsDataFilePath
        {
            get
            {
                string launchPadItemsPath = string.Empty;

                launchPadItemsPath = Settings.Default.GetUserConfigFileFolder();

                if (!string.IsNullOrEmpty(launchPadItemsPath))
                {
                    return Path.Combine(launchPadItemsPath, @"launchpaditems.dat");
                }

                return "launchpaditems.dat";
            }
        }

        /// <summary>
        /// Same derivation and the same relative fallback as the other data file paths.
        /// </summary>
        public string QuickTransferItemsDataFilePath
        {
            get
            {
                string datafilePath = string.Empty;

                datafilePath = Settings.Default.GetUserConfigFileFolder();

                if (!string.IsNullOrEmpty(datafilePath))
                {
                    return Path.Combine(datafilePath, @"quicktransferitems.dat");
                }

                return "quicktransferitems.dat";
            }
        }

        /// <summary>
        /// Same derivation; the agents file sits in the folder that GetUserConfigFileFolder
        /// reports.
        /// </summary>
        public string AgentsDataFilePath
        {
            get
            {
                string agentsPath = string.Empty;

                agentsPath = Settings.Default.GetUserConfigFileFolder();

                if (!string.IsNullOrEmpty(agentsPath))
                {
                    return Path.Combine(agentsPath, @"agents.dat");
                }

                return "agents.dat";
            }
        }

        /// <summary>
        /// Stored as a long. No value is treated as special here; zero is written and announced
        /// like any other change.
        /// </summary>
        public long AcdDestinationId
        {
            get
            {
                return Settings.Default.AcdDestinationId;
            }

            set
            {
                if (Settings.Default.AcdDestinationId != value)
                {
                    Settings.Default.AcdDestinationId = value;
                    this.RaisePropertyChanged("AcdDestinationId");
                }
            }
        }

        /// <summary>
        /// DateTimeOffset equality compares the UTC instant. The same moment given with a different
        /// offset counts as unchanged, so the stored offset is kept and no event is raised.
        /// </summary>
        public DateTimeOffset LastCallHistoryClearPerformed
        {
            get
            {
                return Settings.Default.LastCallHistoryClearPerformed;
            }

            set
            {
                if (Settings.Default.LastCallHistoryClearPerformed != value)
                {
                    Settings.Default.LastCallHistoryClearPerformed = value;
                    this.RaisePropertyChanged("LastCallHistoryClearPerformed");
                }
            }
        }

        /// <summary>
        /// The same UTC-instant comparison as LastCallHistoryClearPerformed applies to this value.
        /// </summary>
        public DateTimeOffset LastCallHistorySyncPerformed
        {
            get
            {
                return Settings.Default.LastCallHistorySyncPerformed;
            }

            set
            {
                if (Settings.Default.LastCallHistorySyncPerformed != value)
                {
                    Settings.Default.LastCallHistorySyncPerformed = value;
                    this.RaisePropertyChanged("LastCallHistorySyncPerformed");
                }
            }
        }

        public string LastCallHistorySyncServer
        {
            get
            {
                return Settings.Default.LastCallHistorySyncServer;
            }

            set
            {
                if (Settings.Default.LastCallHistorySyncServer != value)
                {
                    Settings.Default.LastCallHistorySyncServer = value;
                    this.RaisePropertyChanged("LastCallHistorySyncServer");
                }
            }
        }

        /// <summary>
        /// DateTime equality compares ticks only and ignores Kind. A local value and a UTC value
        /// with the same ticks count as equal, so the stored Kind is kept.
        /// </summary>
        public DateTime LastContactSyncPerformed
        {
            get
            {
                return Settings.Default.LastContactSyncPerformed;
            }

            set
            {
                if (Settings.Default.LastContactSyncPerformed != value)
                {
                    Settings.Default.LastContactSyncPerformed = value;
                    this.RaisePropertyChanged("LastContactSyncPerformed");
                }
            }
        }

        /// <summary>
        /// Stored as given, with ordinal string comparison deciding whether the event fires.
        /// </summary>
        public string LastContactSyncServer
        {
            get
            {
                return Settings.Default.LastContactSyncServer;
            }

            set
            {
                if (Settings.Default.LastContactSyncServer != value)
                {
                    Settings.Default.LastContactSyncServer = value;
                    this.RaisePropertyChanged("LastContactSyncServer");
                }
            }
        }

        /// <summary>
        /// Same derivation and relative fallback as the other .dat path properties.
        /// </summary>
        public string MappedNumbersDataFilePath
        {
            get
            {
                string mappedNumbersDataPath = string.Empty;

                mappedNumbersDataPath = Settings.Default.GetUserConfigFileFolder();

                if (!string.IsNullOrEmpty(mappedNumbersDataPath))
                {
                    return Path.Combine(mappedNumbersDataPath, @"mappednumbers.dat");
                }

                return "mappednumbers.dat";
            }
        }

        /// <summary>
        /// Same derivation; nothing here checks whether the file exists.
        /// </summary>
        public string PhoneConfigDataFilePath
        {
            get
            {
                string phoneConfigDataPath = string.Empty;

                phoneConfigDataPath = Settings.Default.GetUserConfigFileFolder();

                if (!string.IsNullOrEmpty(phoneConfigDataPath))
                {
                    return Path.Combine(phoneConfigDataPath, @"phoneconfig.dat");
                }

                return "phoneconfig.dat";
            }
        }

        /// <summary>
        /// Reads come from the field cached in the constructor. Writes update both the field and
        /// the store, so a change written straight to Settings.Default.VidyoDesktop after
        /// construction is not seen here.
        /// </summary>
        public string VidyoDesktop
        {
            get
            {
                return this.vidyoDesktop;
            }

            set
            {
                if (this.vidyoDesktop != value)
                {
                    this.vidyoDesktop = value;
                    Settings.Default.VidyoDesktop = value;
                    this.RaisePropertyChanged("VidyoDesktop");
                }
            }
        }

        /// <summary>
        /// Held only in memory and empty for each new instance; it is never written to the store.
        /// RoamingConfigDirectory appends it on its next read.
        /// </summary>
        public string UserPath
        {
            get
            {
                return this.userPath;
            }

            set
            {
                if (this.userPath != value)
                {
                    this.userPath = value;
                    this.RaisePropertyChanged("UserPath");
                }
            }
        }

        /// <summary>
        /// Returns the folder of the process's entry assembly. GetEntryAssembly can return null,
        /// for example when managed code is hosted from unmanaged code, and Location is empty for
        /// assemblies loaded from bytes. Both cases yield an empty string instead of throwing.
        /// </summary>
        public string ApplicationPath
        {
            get
            {
                Assembly assembly = Assembly.GetEntryAssembly();
                if (assembly != null && !string.IsNullOrEmpty(assembly.Location))
                {
                    return Path.GetDirectoryName(assembly.Location);
                }

                return string.Empty;
            }
        }

        /// <summary>
        /// Session-only flag, false for each new instance and never persisted.
        /// </summary>
        public bool BootingCancelled
        {
            get
            {
                return this.bootingCancelled;
            }

            set
            {
                if (this.bootingCancelled != value)
                {
                    this.bootingCancelled = value;
                    this.RaisePropertyChanged("BootingCancelled");
                }
            }
        }

        /// <summary>
        /// Uri provides its own equality operators, so two Uri objects for the same address count
        /// as unchanged.
        /// </summary>
        public Uri ClientInstallationUri
        {
            get
            {
                return Settings.Default.ClientInstallationUri;
            }

            set
            {
                if (Settings.Default.ClientInstallationUri != value)
                {
                    Settings.Default.ClientInstallationUri = value;
                    this.RaisePropertyChanged("ClientInstallationUri");
                }
            }
        }

        /// <summary>
        /// The stored version drives IsUpgradeAvailable.
        /// </summary>
        public Version ClientVersion
        {
            get
            {
                return Settings.Default.ClientVersion;
            }

            set
            {
                if (Settings.Default.ClientVersion != value)
                {
                    Settings.Default.ClientVersion = value;
                    this.RaisePropertyChanged("ClientVersion");
                    // IsUpgradeAvailable is derived from ClientVersion and has no setter, so its
                    // change event is raised here.
                    this.RaisePropertyChanged("IsUpgradeAvailable");
                }
            }
        }

        public string CollaborationServerDialingPrefix
        {
            get
            {
                return Settings.Default.CollaborationServerDialingPrefix;
            }

            set
            {
                if (Settings.Default.CollaborationServerDialingPrefix != value)
                {
                    Settings.Default.CollaborationServerDialingPrefix = value;
                    this.RaisePropertyChanged("CollaborationServerDialingPrefix");
                }
            }
        }

        /// <summary>
        /// Compares against the version of the assembly that contains this class, not the entry
        /// assembly.
        /// </summary>
        public bool IsUpgradeAvailable
        {
            get
            {
                Assembly executingAssembly = Assembly.GetExecutingAssembly();
                AssemblyName assemblyName = executingAssembly.GetName();
                Version currentVersion = assemblyName.Version;
                return this.ClientVersion != null && this.ClientVersion.CompareTo(currentVersion) == 1;
            }
        }

        /// <summary>
        /// A plain stored flag; nothing in this class reads it together with IsUpgradeAvailable.
        /// </summary>
        public bool SkipUpgrade
        {
            get
            {
                return Settings.Default.SkipUpgrade;
            }

            set
            {
                if (Settings.Default.SkipUpgrade != value)
                {
                    Settings.Default.SkipUpgrade = value;
                    this.RaisePropertyChanged("SkipUpgrade");
                }
            }
        }

        /// <summary>
        /// Session-only, false for each new instance; this class never writes it to the store.
        /// </summary>
        public bool RunInCitrixMode
        {
            get
            {
                return this.runInCitrixMode;
            }

            set
            {
                if (this.runInCitrixMode != value)
                {
                    this.runInCitrixMode = value;
                    this.RaisePropertyChanged("RunInCitrixMode");
                }
            }
        }

        /// <summary>
        /// Also session-only and false at start.
        /// </summary>
        public bool RunInCitrixModeExt
        {
            get
            {
                return this.runInCitrixModeExt;
            }

            set
            {
                if (this.runInCitrixModeExt != value)
                {
                    this.runInCitrixModeExt = value;
                    this.RaisePropertyChanged("RunInCitrixModeExt");
                }
            }
        }

        /// <summary>
        /// The base directory is set by Reload. UserPath must not be null here, because
        /// Path.Combine throws on a null part.
        /// </summary>
        public string RoamingConfigDirectory
        {
            get
            {
                if (this.UserPath != Path.GetFileName(this.roamingConfigDirectory))
                {
                    this.roamingConfigDirectory = Path.Combine(this.roamingConfigDirectory, this.UserPath);
                }

                return this.roamingConfigDirectory;
            }
        }

        /// <summary>
        /// Session-only and true for each new instance; Reload does not change it.
        /// </summary>
        public bool ShowSplashScreen
        {
            get
            {
                return this.showSplashScreen;
            }

            set
            {
                if (this.showSplashScreen != value)
                {
                    this.showSplashScreen = value;
                    this.RaisePropertyChanged("ShowSplashScreen");
                }
            }
        }

        /// <summary>
        /// Session-only and false for each new instance.
        /// </summary>
        public bool StartInTray
        {
            get
            {
                return this.startInTray;
            }

            set
            {
                if (this.startInTray != value)
                {
                    this.startInTray = value;
                    this.RaisePropertyChanged("StartInTray");
                }
            }
        }

        /// <summary>
        /// Persisted flag with the usual compare, write and notify pattern.
        /// </summary>
        public bool ShowDeviceSelectionWindow
        {
            get
            {
                return Settings.Default.ShowDeviceSelectionWindow;
            }

            set
            {
                if (Settings.Default.ShowDeviceSelectionWindow != value)
                {
                    Settings.Default.ShowDeviceSelectionWindow = value;
                    this.RaisePropertyChanged("ShowDeviceSelectionWindow");
                }
            }
        }

        /// <summary>
        /// Returns the lookup result as is, with no fallback when it is empty.
        /// </summary>
        public string UserConfigFilePath
        {
            get
            {
                return Settings.Default.GetUserConfigFilePath();
            }
        }

        /// <summary>
        /// Unlike the .dat properties, this returns the raw folder lookup, which may be empty.
        /// </summary>
        public string UserDataDirectory
        {
            get
            {
                return Settings.Default.GetUserConfigFileFolder();
            }
        }

        /// <summary>
        /// Built from GetExecutionPath instead of GetUserConfigFileFolder. An empty result falls
        /// back to the relative name sounds.
        /// </summary>
        public string TonesDirectory
        {
            get
            {
                string toneFilePath = string.Empty;

                toneFilePath = Settings.Default.GetExecutionPath();

                if (!string.IsNullOrEmpty(toneFilePath))
                {
                    return Path.Combine(toneFilePath, @"sounds");
                }

                return "sounds";
            }
        }

        /// <summary>
        /// Session-only and false for each new instance.
        /// </summary>
        public bool UsernameReadOnly
        {
            get
            {
                return this.usernameReadOnly;
            }

            set
            {
                if (this.usernameReadOnly != value)
                {
                    this.usernameReadOnly = value;
                    this.RaisePropertyChanged("UsernameReadOnly");
                }
            }
        }

        /// <summary>
        /// The static Equals boxes both bools and gives the same result as != here. Reload writes
        /// this only on the first run, from the YASettings section.
        /// </summary>
        public bool AppAutoStartOnWindowsStart
        {
            get
            {
                return Settings.Default.AppAutoStartOnWindowsStart;
            }

            set
            {
                if (!Equals(Settings.Default.AppAutoStartOnWindowsStart, value))
                {
                    Settings.Default.AppAutoStartOnWindowsStart = value;
                    this.RaisePropertyChanged("AppAutoStartOnWindowsStart");
                }
            }
        }

        public DoubleClickAction DoubleClickOp
        {
            get
            {
                return Settings.Default.DoubleClickOp;
            }

            set
            {
                // Writes without raising PropertyChanged, so listeners learn of a new value only
                // by reading again.
                if (Settings.Default.DoubleClickOp != value)
                {
                    Settings.Default.DoubleClickOp = value;
                }
            }
        }

        public bool OutlookClickToCallEnabled
        {
            get
            {
                return Settings.Default.OutlookClickToCallEnabled;
            }

            set
            {
                // Also raises no change event. Reload can set this to false on the first run from
                // the ClicktoCallConfigSettings section.
                if (Settings.Default.OutlookClickToCallEnabled != value)
                {
                    Settings.Default.OutlookClickToCallEnabled = value;
                }
            }
        }

        /// <summary>
        /// Creates and stores an empty collection on the first read if the store has none. The live
        /// stored collection is returned, so callers' additions and removals change the setting
        /// directly and no change event is raised for them.
        /// </summary>
        public ContactMatchesCollection SelectedContactMatches
        {
            get
            {
                if (Settings.Default.ContactMatches == null)
                {
                    Settings.Default.ContactMatches = new ContactMatchesCollection();
                }

                return Settings.Default.ContactMatches;
            }
        }

        /// <summary>
        /// The layout setters in this block save the whole store at once after raising the event,
        /// so each real change costs a write. The comparison uses the != operator that
        /// WINDOWPLACEMENT defines.
        /// </summary>
        public WINDOWPLACEMENT ConsoleWindowPlacement
        {
            get
            {
                return Settings.Default.ConsoleWindowPlacement;
            }

            set
            {
                if (Settings.Default.ConsoleWindowPlacement != value)
                {
                    Settings.Default.ConsoleWindowPlacement = value;
                    this.RaisePropertyChanged("ConsoleWindowPlacement");
                    // Save runs after the event, so handlers still see an unsaved store; it also
                    // takes the lock used by Save.
                    this.Save();
                }
            }
        }

        /// <summary>
        /// Unlike its neighbours, this setter neither compares, raises an event nor saves; the
        /// value waits for the next save.
        /// </summary>
        public int ConsoleWindowResultType
        {
            get
            {
                return Settings.Default.ConsoleWindowResultType;
            }

            set
            {
                Settings.Default.ConsoleWindowResultType = value;
            }
        }

        /// <summary>
        /// Compares, notifies and saves at once, like the other console layout values.
        /// </summary>
        public string ConsoleWindowDefaultTransferAction
        {
            get
            {
                return Settings.Default.ConsoleWindowDefaultTransferAction;
            }

            set
            {
                if (Settings.Default.ConsoleWindowDefaultTransferAction != value)
                {
                    Settings.Default.ConsoleWindowDefaultTransferAction = value;
                    this.RaisePropertyChanged("ConsoleWindowDefaultTransferAction");
                    this.Save();
                }
            }
        }

        /// <summary>
        /// Same immediate-save pattern; the ID is stored as an opaque string.
        /// </summary>
        public string ConsoleWindowSelectedGroupID
        {
            get
            {
                return Settings.Default.ConsoleWindowSelectedGroupID;
            }

            set
            {
                if (Settings.Default.ConsoleWindowSelectedGroupID != value)
                {
                    Settings.Default.ConsoleWindowSelectedGroupID = value;
                    this.RaisePropertyChanged("ConsoleWindowSelectedGroupID");
                    this.Save();
                }
            }
        }

        /// <summary>
        /// The order string is stored unparsed; its format is the caller's concern.
        /// </summary>
        public string ConsoleWindowToolbarButtonOrder
        {
            get
            {
                return Settings.Default.ConsoleWindowToolbarButtonOrder;
            }

            set
            {
                if (Settings.Default.ConsoleWindowToolbarButtonOrder != value)
                {
                    Settings.Default.ConsoleWindowToolbarButtonOrder = value;
                    this.RaisePropertyChanged("ConsoleWindowToolbarButtonOrder");
                    this.Save();
                }
            }
        }

        /// <summary>
        /// GridLength equality compares both the numeric value and the unit type, so 2 star and 2
        /// pixels count as different and trigger a save.
        /// </summary>
        public GridLength ConsoleHorizontalContactListSplitterPosition
        {
            get
            {
                return Settings.Default.ConsoleHorizontalContactListSplitterPosition;
            }

            set
            {
                if (Settings.Default.ConsoleHorizontalContactListSplitterPosition != value)
                {
                    Settings.Default.ConsoleHorizontalContactListSplitterPosition = value;
                    this.RaisePropertyChanged("ConsoleHorizontalContactListSplitterPosition");
                    this.Save();
                }
            }
        }

        /// <summary>
        /// Same GridLength comparison and immediate save as the horizontal splitter.
        /// </summary>
        public GridLength ConsoleVerticalTransferWindowSplitterPosition
        {
            get
            {
                return Settings.Default.ConsoleVerticalTransferWindowSplitterPosition;
            }

            set
            {
                if (Settings.Default.ConsoleVerticalTransferWindowSplitterPosition != value)
                {
                    Settings.Default.ConsoleVerticalTransferWindowSplitterPosition = value;
                    this.RaisePropertyChanged("ConsoleVerticalTransferWindowSplitterPosition");
                    this.Save();
                }
            }
        }

        /// <summary>
        /// Same GridLength rule; the new position is saved at once.
        /// </summary>
        public GridLength ConsoleVerticalQuickLaunchSplitterPosition
        {
            get
            {
                return Settings.Default.ConsoleVerticalQuickLaunchSplitterPosition;
            }

            set
            {
                if (Settings.Default.ConsoleVerticalQuickLaunchSplitterPosition != value)
                {
                    Settings.Default.ConsoleVerticalQuickLaunchSplitterPosition = value;
                    this.RaisePropertyChanged("ConsoleVerticalQuickLaunchSplitterPosition");
                    this.Save();
                }
            }
        }

        /// <summary>
        /// A bool layout flag that is saved at once on change.
        /// </summary>
        public bool IsConsoleQuickLanuchCollapsed
        {
            get
            {
                return Settings.Default.IsConsoleQuickLanuchCollapsed;
            }

            set
            {
                if (Settings.Default.IsConsoleQuickLanuchCollapsed != value)
                {
                    Settings.Default.IsConsoleQuickLanuchCollapsed = value;
                    this.RaisePropertyChanged("IsConsoleQuickLanuchCollapsed");
                    this.Save();
                }
            }
        }

        /// <summary>
        /// Saved at once, so the flag reflects the last known console state even if the process
        /// ends without a later save.
        /// </summary>
        public bool IsConsoleWindowOpened
        {
            get
            {
                return Settings.Default.IsConsoleWindowOpened;
            }

            set
            {
                if (Settings.Default.IsConsoleWindowOpened != value)
                {
                    Settings.Default.IsConsoleWindowOpened = value;
                    this.RaisePropertyChanged("IsConsoleWindowOpened");
                    this.Save();
                }
            }
        }

        /// <summary>
        /// Saved at once when it changes.
        /// </summary>
        public bool IsSearchingAcrossAllContactGroupsInConsole
        {
            get
            {
                return Settings.Default.IsSearchingAcrossAllContactGroupsInConsole;
            }

            set
            {
                if (Settings.Default.IsSearchingAcrossAllContactGroupsInConsole != value)
                {
                    Settings.Default.IsSearchingAcrossAllContactGroupsInConsole = value;
                    this.RaisePropertyChanged("IsSearchingAcrossAllContactGroupsInConsole");
                    this.Save();
                }
            }
        }

        /// <summary>
        /// Also saved at once on change; no lower or upper bound is enforced.
        /// </summary>
        public int CallHistoryMaxNumber
        {
            get
            {
                return Settings.Default.CallHistoryMaxNumber;
            }

            set
            {
                if (Settings.Default.CallHistoryMaxNumber != value)
                {
                    Settings.Default.CallHistoryMaxNumber = value;
                    this.RaisePropertyChanged("CallHistoryMaxNumber");
                    this.Save();
                }
            }
        }

        /// <summary>
        /// Session-only connection state, false for each new instance and never stored.
        /// </summary>
        public bool ConnectedToServer
        {
            get
            {
                return this.connectedToServer;
            }

            set
            {
                if (this.connectedToServer != value)
                {
                    this.connectedToServer = value;
                    this.RaisePropertyChanged("ConnectedToServer");
                }
            }
        }

        /// <summary>
        /// No event is raised. Reload reads this flag to apply one-time defaults and then clears
        /// it.
        /// </summary>
        public bool FirstRun
        {
            get
            {
                return Settings.Default.FirstRun;
            }

            set
            {
                Settings.Default.FirstRun = value;
            }
        }

        /// <summary>
        /// Read-only here. The raw string is returned unparsed, so callers own its format.
        /// </summary>
        public string NetworkReconnectionIntervals
        {
            get
            {
                return Settings.Default.NetworkReconnectionIntervals;
            }
        }

        /// <summary>
        /// This group of connection setters writes without comparing or raising events. Reload
        /// assigns several of them from the YASettings section on every reload.
        /// </summary>
        public string SipServerFqdn
        {
            get
            {
                return Settings.Default.SipServerFqdn;
            }

            set
            {
                Settings.Default.SipServerFqdn = value;
            }
        }

        /// <summary>
        /// Reload overwrites this on every reload when the YASettings section exists, even with
        /// null if its key is missing.
        /// </summary>
        public string SipTransport
        {
            get
            {
                return Settings.Default.SipTransport;
            }

            set
            {
                Settings.Default.SipTransport = value;
            }
        }

        /// <summary>
        /// Stored as a plain int without range checks or notification.
        /// </summary>
        public int SwitchType
        {
            get
            {
                return Settings.Default.SwitchType;
            }

            set
            {
                Settings.Default.SwitchType = value;
            }
        }

        /// <summary>
        /// Compared before writing, so only real changes are announced.
        /// </summary>
        public int PresenceSubscriptionDelay
        {
            get
            {
                return Settings.Default.PresenceSubscriptionDelay;
            }

            set
            {
                if (Settings.Default.PresenceSubscriptionDelay != value)
                {
                    Settings.Default.PresenceSubscriptionDelay = value;
                    this.RaisePropertyChanged("PresenceSubscriptionDelay");
                }
            }
        }

        /// <summary>
        /// Reload fills this from the TelephonyServerIP key, not from a key of this name.
        /// </summary>
        public string TelephonyServerHost
        {
            get
            {
                return Settings.Default.TelephonyServerHost;
            }

            set
            {
                Settings.Default.TelephonyServerHost = value;
            }
        }

        /// <summary>
        /// Reload changes this only when TelephonyServerPort parses as an int.
        /// </summary>
        public int TelephonyServerPort
        {
            get
            {
                return Settings.Default.TelephonyServerPort;
            }

            set
            {
                Settings.Default.TelephonyServerPort = value;
            }
        }

        /// <summary>
        /// Reload replaces this on every reload while the YASettings section exists.
        /// </summary>
        public string WebServicesHost
        {
            get
            {
                return Settings.Default.WebServicesHost;
            }

            set
            {
                Settings.Default.WebServicesHost = value;
            }
        }

        /// <summary>
        /// Reload changes this only when WebServicesPort parses as an int; otherwise the stored
        /// port stays.
        /// </summary>
        public int WebServicesPort
        {
            get
            {
                return Settings.Default.WebServicesPort;
            }

            set
            {
                Settings.Default.WebServicesPort = value;
            }
        }

        /// <summary>
        /// Plain pass-through with no notification.
        /// </summary>
        public string ValroVanServerHost
        {
            get
            {
                return Settings.Default.ValroVanServerHost;
            }

            set
            {
                Settings.Default.ValroVanServerHost = value;
            }
        }

        public DateTime LastPimSync
        {
            get
            {
                // A stored DateTime.MinValue stands for never set. The first read replaces it with
                // the current local time, without raising an event and without saving. For
                // example, a fresh store read at time T returns T and keeps returning T on later
                // reads.
                if (Settings.Default.LastPimSync == DateTime.MinValue)
                {
                    Settings.Default.LastPimSync = DateTime.Now;
                }

                return Settings.Default.LastPimSync;
            }

            set
            {
                if (Settings.Default.LastPimSync != value)
                {
                    Settings.Default.LastPimSync = value;
                    this.RaisePropertyChanged("LastPimSync");
                }
            }
        }

        /// <summary>
        /// Creates and stores an empty instance when the store holds none, so reads never return
        /// null.
        /// </summary>
        public ContactIndexingSettingsData ContactIndexingSettingsData
        {
            get
            {
                if (Settings.Default.ContactIndexingSettings == null)
                {
                    Settings.Default.ContactIndexingSettings = new ContactIndexingSettingsData();
                }

                return Settings.Default.ContactIndexingSettings;
            }

            set
            {
                // Equality is that type's own Equals. If a value is stored and null is assigned,
                // null is written whenever Equals(null) is false, and the next read replaces it
                // with a new empty instance.
                if (Settings.Default.ContactIndexingSettings == null || !Settings.Default.ContactIndexingSettings.Equals(value))
                {
                    Settings.Default.ContactIndexingSettings = value;
                    this.RaisePropertyChanged("ContactIndexingSettingsData");
                }
            }
        }

        /// <summary>
        /// Same lazy creation and Equals test as ContactIndexingSettingsData.
        /// </summary>
        public ContactImportSettings ContactImportSettings
        {
            get
            {
                if (Settings.Default.ContactImportSettings == null)
                {
                    Settings.Default.ContactImportSettings = new ContactImportSettings();
                }

                return Settings.Default.ContactImportSettings;
            }

            set
            {
                if (Settings.Default.ContactImportSettings == null || !Settings.Default.ContactImportSettings.Equals(value))
                {
                    Settings.Default.ContactImportSettings = value;
                    this.RaisePropertyChanged("ContactImportSettings");
                }
            }
        }

        /// <summary>
        /// Same lazy creation and Equals test as the other settings objects above.
        /// </summary>
        public KMIndexSettings KMSettings
        {
            get
            {
                if (Settings.Default.KMSettings == null)
                {
                    Settings.Default.KMSettings = new KMIndexSettings();
                }

                return Settings.Default.KMSettings;
            }

            set
            {
                if (Settings.Default.KMSettings == null || !Settings.Default.KMSettings.Equals(value))
                {
                    Settings.Default.KMSettings = value;
                    this.RaisePropertyChanged("KMSettings");
                }
            }
        }

        /// <summary>
        /// Holds a raw tick count as a long; conversion to a date is left to callers.
        /// </summary>
        public long NotesIntegrationDateTicks
        {
            get
            {
                return Settings.Default.NotesIntegrationDateTicks;
            }

            set
            {
                if (Settings.Default.NotesIntegrationDateTicks != value)
                {
                    Settings.Default.NotesIntegrationDateTicks = value;
                    this.RaisePropertyChanged("NotesIntegrationDateTicks");
                }
            }
        }

        /// <summary>
        /// Same lazy creation and Equals test. The returned list is the stored object, so changes
        /// made to it directly raise no event.
        /// </summary>
        public PIMSourceList PIMSources
        {
            get
            {
                if (Settings.Default.PIMSources == null)
                {
                    Settings.Default.PIMSources = new PIMSourceList();
                }

                return Settings.Default.PIMSources;
            }

            set
            {
                if (Settings.Default.PIMSources == null || !Settings.Default.PIMSources.Equals(value))
                {
                    Settings.Default.PIMSources = value;
                    this.RaisePropertyChanged("PIMSources");
                }
            }
        }

        /// <summary>
        /// Persisted flag with the usual compare, write and notify pattern.
        /// </summary>
        public bool CalendarUpdated
        {
            get
            {
                return Settings.Default.CalendarUpdated;
            }

            set
            {
                if (Settings.Default.CalendarUpdated != value)
                {
                    Settings.Default.CalendarUpdated = value;
                    this.RaisePropertyChanged("CalendarUpdated");
                }
            }
        }

        /// <summary>
        /// Stored as given, with an ordinal string compare.
        /// </summary>
        public string CurrentCalendar
        {
            get
            {
                return Settings.Default.CurrentCalendar;
            }

            set
            {
                if (Settings.Default.CurrentCalendar != value)
                {
                    Settings.Default.CurrentCalendar = value;
                    this.RaisePropertyChanged("CurrentCalendar");
                }
            }
        }

        /// <summary>
        /// Maps to the store entry of the same name, with the usual compare and notify pattern.
        /// </summary>
        public bool UpdateCredntial
        {
            get
            {
                return Settings.Default.UpdateCredntial;
            }

            set
            {
                if (Settings.Default.UpdateCredntial != value)
                {
                    Settings.Default.UpdateCredntial = value;
                    this.RaisePropertyChanged("UpdateCredntial");
                }
            }
        }

        /// <summary>
        /// Stored as given; this class does not transform the value on the way in or out.
        /// </summary>
        public string ExchangePassword
        {
            get
            {
                return Settings.Default.ExchangePassword;
            }

            set
            {
                if (Settings.Default.ExchangePassword != value)
                {
                    Settings.Default.ExchangePassword = value;
                    this.RaisePropertyChanged("ExchangePassword");
                }
            }
        }

        /// <summary>
        /// The device name is stored as a plain string; nothing here checks that the device exists.
        /// </summary>
        public string SoundMicrophone
        {
            get
            {
                return Settings.Default.SoundMicrophone;
            }

            set
            {
                if (Settings.Default.SoundMicrophone != value)
                {
                    Settings.Default.SoundMicrophone = value;
                    this.RaisePropertyChanged("SoundMicrophone");
                }
            }
        }

        public string SoundSpeaker
        {
            get
            {
                return Settings.Default.SoundSpeaker;
            }

            set
            {
                if (Settings.Default.SoundSpeaker != value)
                {
                    Settings.Default.SoundSpeaker = value;
                    this.RaisePropertyChanged("SoundSpeaker");
                }
            }
        }

        public string SoundAlert
        {
            get
            {
                return Settings.Default.SoundAlert;
            }

            set
            {
                if (Settings.Default.SoundAlert != value)
                {
                    Settings.Default.SoundAlert = value;
                    this.RaisePropertyChanged("SoundAlert");
                }
            }
        }

        /// <summary>
        /// Works together with IsDefaultSoundRingtone, but the two are stored and announced
        /// independently.
        /// </summary>
        public string SoundRingtone
        {
            get
            {
                return Settings.Default.SoundRingtone;
            }

            set
            {
                if (Settings.Default.SoundRingtone != value)
                {
                    Settings.Default.SoundRingtone = value;
                    this.RaisePropertyChanged("SoundRingtone");
                }
            }
        }

        public bool IsDefaultSoundRingtone
        {
            get
            {
                return Settings.Default.IsDefaultSoundRingtone;
            }

            set
            {
                if (Settings.Default.IsDefaultSoundRingtone != value)
                {
                    Settings.Default.IsDefaultSoundRingtone = value;
                    this.RaisePropertyChanged("IsDefaultSoundRingtone");
                }
            }
        }

        public string SoundCamera
        {
            get
            {
                return Settings.Default.SoundCamera;
            }

            set
            {
                if (Settings.Default.SoundCamera != value)
                {
                    Settings.Default.SoundCamera = value;
                    this.RaisePropertyChanged("SoundCamera");
                }
            }
        }

        /// <summary>
        /// Stored without range checks.
        /// </summary>
        public int VideoBitrate
        {
            get
            {
                return Settings.Default.VideoBitrate;
            }

            set
            {
                if (Settings.Default.VideoBitrate != value)
                {
                    Settings.Default.VideoBitrate = value;
                    this.RaisePropertyChanged("VideoBitrate");
                }
            }
        }

        /// <summary>
        /// No equality check: every assignment writes and raises the event.
        /// </summary>
        public bool IsAddWelralinHeader
        {
            get
            {
                return Settings.Default.IsAddWelralinHeader;
            }

            set
            {
                Settings.Default.IsAddWelralinHeader = value;
                this.RaisePropertyChanged("IsAddWelralinHeader");
            }
        }

        public string MACAddressForWelralinHeader
        {
            get
            {
                return Settings.Default.MACAddressForWelralinHeader;
            }

            set
            {
                if (Settings.Default.MACAddressForWelralinHeader != value)
                {
                    Settings.Default.MACAddressForWelralinHeader = value;
                    this.RaisePropertyChanged("MACAddressForWelralinHeader");
                }
            }
        }

        public Tuple<string, string> HeadsetPreferred
        {
            get
            {
                // Builds a new Tuple on every read, so two reads never return the same reference
                // even though their items compare equal.
                return Tuple.Create(Settings.Default.SoundCallControl, Settings.Default.HeadsetPreferredPath);
            }

            set
            {
                // Needs a non-null tuple. A change in either item rewrites both and raises a
                // single event.
                if (Settings.Default.SoundCallControl != value.Item1 || Settings.Default.HeadsetPreferredPath != value.Item2)
                {
                    Settings.Default.SoundCallControl = value.Item1;
                    Settings.Default.HeadsetPreferredPath = value.Item2;
                    this.RaisePropertyChanged("HeadsetPreferred");
                }
            }
        }

        public string HeadsetButtonMappings
        {
            get
            {
                return Settings.Default.HeadsetButtonMappings;
            }

            set
            {
                // Equals is called on the stored string, so it must be non-null for this setter to
                // run. A null argument compares unequal and is stored.
                if (!Settings.Default.HeadsetButtonMappings.Equals(value))
                {
                    Settings.Default.HeadsetButtonMappings = value;
                    this.RaisePropertyChanged("HeadsetButtonMappings");
                }
            }
        }

        /// <summary>
        /// Example: with the flag true and an empty SipSoftPhoneDn, this reads false. The setter
        /// compares against the raw flag, not this combined result, so assigning true while the
        /// flag is already true but the DN is empty raises nothing.
        /// </summary>
        public bool IsSipSoftPhoneEnabled
        {
            get
            {
                // Only return true if there there is a DN defined
                return Settings.Default.SipSoftPhoneEnabled && !string.IsNullOrEmpty(Settings.Default.SipSoftPhoneDn);
            }

            set
            {
                if (Settings.Default.SipSoftPhoneEnabled != value)
                {
                    Settings.Default.SipSoftPhoneEnabled = value;
                    this.RaisePropertyChanged("IsSipSoftPhoneEnabled");
                }
            }
        }

        public string SipSoftPhoneDn
        {
            get
            {
                return Settings.Default.SipSoftPhoneDn;
            }

            set
            {
                if (Settings.Default.SipSoftPhoneDn != value)
                {
                    // Changing the DN clears the teleworker user name first, raising its own event
                    // if it held anything but an empty string, and only then stores the DN. An
                    // unchanged DN leaves the teleworker user name alone.
                    this.SipSoftPhoneTeleworkerUsername = string.Empty;
                    Settings.Default.SipSoftPhoneDn = value;
                    this.RaisePropertyChanged("SipSoftPhoneDn");
                }
            }
        }

        /// <summary>
        /// Reads true only when the flag is set and ClickToCallSettings is non-empty. The setter
        /// compares against the raw flag, as IsSipSoftPhoneEnabled does.
        /// </summary>
        public bool IsClickToCallSettingsEnabled
        {
            get
            {
                return Settings.Default.ClickToCallSettingsEnabled && !string.IsNullOrEmpty(Settings.Default.ClickToCallSettings);
            }

            set
            {
                if (Settings.Default.ClickToCallSettingsEnabled != value)
                {
                    Settings.Default.ClickToCallSettingsEnabled = value;
                    this.RaisePropertyChanged("IsClickToCallSettingsEnabled");
                }
            }
        }

        /// <summary>
        /// Changing this string can flip IsClickToCallSettingsEnabled, but only this property's
        /// change event is raised.
        /// </summary>
        public string ClickToCallSettings
        {
            get
            {
                return Settings.Default.ClickToCallSettings;
            }

            set
            {
                if (Settings.Default.ClickToCallSettings != value)
                {
                    Settings.Default.ClickToCallSettings = value;
                    this.RaisePropertyChanged("ClickToCallSettings");
                }
            }
        }

        /// <summary>
        /// Exposes the store's SoftPhoneUseTeleworker under a different name; the change event uses
        /// this property's name. Reload sets it on the first run from DefaultTWUseForSoftphone.
        /// </summary>
        public bool UseTeleworkerForSoftPhone
        {
            get
            {
                return Settings.Default.SoftPhoneUseTeleworker;
            }

            set
            {
                if (Settings.Default.SoftPhoneUseTeleworker != value)
                {
                    Settings.Default.SoftPhoneUseTeleworker = value;
                    this.RaisePropertyChanged("UseTeleworkerForSoftPhone");
                }
            }
        }

        /// <summary>
        /// Reload sets this on the first run from DefaultTWLockForSoftphone.
        /// </summary>
        public bool SoftPhoneLockTeleworker
        {
            get
            {
                return Settings.Default.SoftPhoneLockTeleworker;
            }

            set
            {
                if (Settings.Default.SoftPhoneLockTeleworker != value)
                {
                    Settings.Default.SoftPhoneLockTeleworker = value;
                    this.RaisePropertyChanged("SoftPhoneLockTeleworker");
                }
            }
        }

        public string SipSoftPhoneUsername
        {
            get
            {
                return Settings.Default.SipSoftPhoneUsername;
            }

            set
            {
                if (Settings.Default.SipSoftPhoneUsername != value)
                {
                    Settings.Default.SipSoftPhoneUsername = value;
                    this.RaisePropertyChanged("SipSoftPhoneUsername");
                }
            }
        }

        public string SipSoftPhonePassword
        {
            get
            {
                return Settings.Default.SipSoftPhonePassword;
            }

            set
            {
                if (Settings.Default.SipSoftPhonePassword != value)
                {
                    Settings.Default.SipSoftPhonePassword = value;
                    this.RaisePropertyChanged("SipSoftPhonePassword");
                }
            }
        }

        /// <summary>
        /// Also written by the SipSoftPhoneDn setter, which resets it to empty whenever the DN
        /// changes.
        /// </summary>
        public string SipSoftPhoneTeleworkerUsername
        {
            get
            {
                return Settings.Default.SipSoftPhoneTeleworkerUsername;
            }

            set
            {
                if (Settings.Default.SipSoftPhoneTeleworkerUsername != value)
                {
                    Settings.Default.SipSoftPhoneTeleworkerUsername = value;
                    this.RaisePropertyChanged("SipSoftPhoneTeleworkerUsername");
                }
            }
        }

        public string SipSoftPhoneTeleworkerPassword
        {
            get
            {
                return Settings.Default.SipSoftPhoneTeleworkerPassword;
            }

            set
            {
                if (Settings.Default.SipSoftPhoneTeleworkerPassword != value)
                {
                    Settings.Default.SipSoftPhoneTeleworkerPassword = value;
                    this.RaisePropertyChanged("SipSoftPhoneTeleworkerPassword");
                }
            }
        }

        public string SipSoftPhoneClientGuid
        {
            get
            {
                return Settings.Default.SipSoftPhoneClientGuid;
            }

            set
            {
                if (Settings.Default.SipSoftPhoneClientGuid != value)
                {
                    Settings.Default.SipSoftPhoneClientGuid = value;
                    this.RaisePropertyChanged("SipSoftPhoneClientGuid");
                }
            }
        }

        public string SipSoftPhoneTransport
        {
            get
            {
                return Settings.Default.SipSoftPhoneTransport;
            }

            set
            {
                if (Settings.Default.SipSoftPhoneTransport != value)
                {
                    Settings.Default.SipSoftPhoneTransport = value;
                    this.RaisePropertyChanged("SipSoftPhoneTransport");
                }
            }
        }

        public string SipSoftPhoneSTUNServer
        {
            get
            {
                return Settings.Default.SipSoftPhoneSTUNServer;
            }

            set
            {
                // The static Equals handles a null stored value without throwing, so null and
                // empty strings are compared by value.
                if (!Equals(Settings.Default.SipSoftPhoneSTUNServer, value))
                {
                    Settings.Default.SipSoftPhoneSTUNServer = value;
                    this.RaisePropertyChanged("SipSoftPhoneSTUNServer");
                }
            }
        }

        public string SipSoftPhoneTURNServer
        {
            get
            {
                return Settings.Default.SipSoftPhoneTURNServer;
            }

            set
            {
                // Same null-tolerant comparison as the STUN server.
                if (!Equals(Settings.Default.SipSoftPhoneTURNServer, value))
                {
                    Settings.Default.SipSoftPhoneTURNServer = value;
                    this.RaisePropertyChanged("SipSoftPhoneTURNServer");
                }
            }
        }

        public int SoftPhoneEnableMediaEncryption
        {
            get
            {
                return 0;
            }

            set
            {
                // Nothing
            }
        }

        /// <summary>
        /// The AGC and audio port setters always write and raise, even for an unchanged value.
        /// Reload sets them from the SipSoftphoneConfigSettings section whenever it exists.
        /// </summary>
        public bool SipSoftphoneAgcEnabled
        {
            get
            {
                return Settings.Default.SipSoftphoneAgcEnabled;
            }

            set
            {
                Settings.Default.SipSoftphoneAgcEnabled = value;
                this.RaisePropertyChanged("SipSoftphoneAgcEnabled");
            }
        }

        /// <summary>
        /// Reload changes this only when SipAgcLevel parses as an int.
        /// </summary>
        public int SipSoftphoneAgcLevel
        {
            get
            {
                return Settings.Default.SipSoftphoneAgcLevel;
            }

            set
            {
                Settings.Default.SipSoftphoneAgcLevel = value;
                this.RaisePropertyChanged("SipSoftphoneAgcLevel");
            }
        }

        /// <summary>
        /// Reload changes this only when SipAgcMaxGain parses as an int.
        /// </summary>
        public int SipSoftphoneAgcMaxGain
        {
            get
            {
                return Settings.Default.SipSoftphoneAgcMaxGain;
            }

            set
            {
                Settings.Default.SipSoftphoneAgcMaxGain = value;
                this.RaisePropertyChanged("SipSoftphoneAgcMaxGain");
            }
        }

        /// <summary>
        /// Reload takes this from the SipRtpPort key when it parses as an int; there is no range
        /// check against valid port numbers.
        /// </summary>
        public int SipSoftphoneAudioPort
        {
            get
            {
                return Settings.Default.SipSoftphoneAudioPort;
            }

            set
            {
                Settings.Default.SipSoftphoneAudioPort = value;
                this.RaisePropertyChanged("SipSoftphoneAudioPort");
            }
        }

        public double SoftPhoneAudioLossThreshold
        {
            get
            {
                return Settings.Default.SoftPhoneAudioLossThreshold;
            }

            set
            {
                // Equals on boxed doubles treats NaN as equal to NaN, unlike ==, so assigning NaN
                // over a stored NaN raises nothing.
                if (!Equals(Settings.Default.SoftPhoneAudioLossThreshold, value))
                {
                    Settings.Default.SoftPhoneAudioLossThreshold = value;
                    this.RaisePropertyChanged("SoftPhoneAudioLossThreshold");
                }
            }
        }

        public double SoftPhoneVideoLossThreshold
        {
            get
            {
                return Settings.Default.SoftPhoneVideoLossThreshold;
            }

            set
            {
                // Same boxed-double comparison as the audio threshold.
                if (!Equals(Settings.Default.SoftPhoneVideoLossThreshold, value))
                {
                    Settings.Default.SoftPhoneVideoLossThreshold = value;
                    this.RaisePropertyChanged("SoftPhoneVideoLossThreshold");
                }
            }
        }

        public int SofPhoneRttThreshold
        {
            get
            {
                return Settings.Default.SofPhoneRttThreshold;
            }

            set
            {
                // Boxed int comparison; it gives the same result as != would.
                if (!Equals(Settings.Default.SofPhoneRttThreshold, value))
                {
                    Settings.Default.SofPhoneRttThreshold = value;
                    this.RaisePropertyChanged("SofPhoneRttThreshold");
                }
            }
        }

        /// <summary>
        /// Session-only and false for each new instance.
        /// </summary>
        public bool RunInTeleworkerMode
        {
            get
            {
                return this.runInTeleworkerMode;
            }

            set
            {
                if (this.runInTeleworkerMode != value)
                {
                    this.runInTeleworkerMode = value;
                    this.RaisePropertyChanged("RunInTeleworkerMode");
                }
            }
        }

        /// <summary>
        /// The teleworker port setters below write without comparing or raising events.
        /// </summary>
        public int TeleWorkerCollabServerPort
        {
            get
            {
                return Settings.Default.TeleWorkerCollabServerPort;
            }

            set
            {
                Settings.Default.TeleWorkerCollabServerPort = value;
            }
        }

        public string TeleWorkerDN
        {
            get
            {
                return string.Empty;
            }

            set
            {
                Settings.Default.TeleWorkerDN = value;
            }
        }

        public bool TeleWorkerEnabled
        {
            get
            {
                return false;
            }

            set
            {
                Settings.Default.TeleWorkerEnabled = value;
            }
        }

        /// <summary>
        /// Reload may set this on the first run from DefaultTWGatewayIP, but only when that value
        /// is non-empty.
        /// </summary>
        public string TeleWorkerGatewayIP
        {
            get
            {
                return Settings.Default.TeleWorkerGatewayIP;
            }

            set
            {
                Settings.Default.TeleWorkerGatewayIP = value;
            }
        }

        public string TeleWorkerGatewayFQDN
        {
            get
            {
                return Settings.Default.TeleWorkerGatewayFQDN;
            }

            set
            {
                Settings.Default.TeleWorkerGatewayFQDN = value;
            }
        }

        /// <summary>
        /// Reads and writes the store entry spelled TeleworkerIsolated.
        /// </summary>
        public bool TeleWorkerIsolated
        {
            get
            {
                return Settings.Default.TeleworkerIsolated;
            }

            set
            {
                Settings.Default.TeleworkerIsolated = value;
            }
        }

        public string TeleWorkerMAC
        {
            get
            {
                return Settings.Default.TeleWorkerMAC;
            }

            set
            {
                Settings.Default.TeleWorkerMAC = value;
            }
        }

        public int TeleWorkerPresenceServerPort
        {
            get
            {
                return Settings.Default.TeleWorkerPresenceServerPort;
            }

            set
            {
                Settings.Default.TeleWorkerPresenceServerPort = value;
            }
        }

        public int TeleWorkerServerPort
        {
            get
            {
                return Settings.Default.TeleWorkerServerPort;
            }

            set
            {
                Settings.Default.TeleWorkerServerPort = value;
            }
        }

        public int TeleWorkerVmServerPort
        {
            get
            {
                return Settings.Default.TeleWorkerVmServerPort;
            }

            set
            {
                Settings.Default.TeleWorkerVmServerPort = value;
            }
        }

        /// <summary>
        /// Stored as given, with the usual compare and notify pattern.
        /// </summary>
        public string ActiveDestinationDN
        {
            get
            {
                return Settings.Default.ActiveDestinationDN;
            }

            set
            {
                if (Settings.Default.ActiveDestinationDN != value)
                {
                    Settings.Default.ActiveDestinationDN = value;
                    this.RaisePropertyChanged("ActiveDestinationDN");
                }
            }
        }

        public string ContactPicturesPath
        {
            get
            {
                string contactPath = string.Empty;

                contactPath = Settings.Default.GetUserConfigFileFolder();

                // Whenever the folder lookup is non-empty, each read overwrites the stored path
                // with folder\DisplayPictures and saves the whole store, which fires
                // SettingsSaving. A value set through the setter is therefore returned only while
                // the lookup is empty. Nothing here creates the directory.
                if (!string.IsNullOrEmpty(contactPath))
                {
                    Settings.Default.ContactPicturesPath = Path.Combine(contactPath, @"DisplayPictures");
                    Settings.Default.Save();
                }

                return Settings.Default.ContactPicturesPath;
            }

            set
            {
                // The setter itself neither saves nor derives anything; it only stores and
                // announces the value.
                if (Settings.Default.ContactPicturesPath != value)
                {
                    Settings.Default.ContactPicturesPath = value;
                    this.RaisePropertyChanged("ContactPicturesPath");
                }
            }
        }

        public string DefaultContentProviderID
        {
            get
            {
                return Settings.Default.DefaultContentProviderID;
            }

            set
            {
                if (Settings.Default.DefaultContentProviderID != value)
                {
                    Settings.Default.DefaultContentProviderID = value;
                    this.RaisePropertyChanged("DefaultContentProviderID");
                }
            }
        }

        /// <summary>
        /// The order string is stored unparsed.
        /// </summary>
        public string StackPanelOrderList
        {
            get
            {
                return Settings.Default.StackPanelOrderList;
            }

            set
            {
                if (Settings.Default.StackPanelOrderList != value)
                {
                    Settings.Default.StackPanelOrderList = value;
                    this.RaisePropertyChanged("StackPanelOrderList");
                }
            }
        }

        /// <summary>
        /// The enum value is stored directly, with a compare before writing.
        /// </summary>
        public DisplayNameMethod DisplayNameOrder
        {
            get
            {
                return Settings.Default.DisplayNameOrder;
            }

            set
            {
                if (Settings.Default.DisplayNameOrder != value)
                {
                    Settings.Default.DisplayNameOrder = value;
                    this.RaisePropertyChanged("DisplayNameOrder");
                }
            }
        }

        /// <summary>
        /// Lazily creates and stores an empty StringCollection. The live collection is returned, so
        /// entries added by callers belong to the setting without any change event.
        /// </summary>
        public StringCollection MessageBoxIgnoreList
        {
            get
            {
                if (Settings.Default.MessageBoxIgnoreList == null)
                {
                    Settings.Default.MessageBoxIgnoreList = new StringCollection();
                }

                return Settings.Default.MessageBoxIgnoreList;
            }
        }

        /// <summary>
        /// Stored without range checks; how the length is used is up to callers.
        /// </summary>
        public int NumberComparisonLength
        {
            get
            {
                return Settings.Default.NumberComparisonLength;
            }

            set
            {
                if (Settings.Default.NumberComparisonLength != value)
                {
                    Settings.Default.NumberComparisonLength = value;
                    this.RaisePropertyChanged("NumberComparisonLength");
                }
            }
        }

        public bool PromptToEditOutboundNumbers
        {
            get
            {
                return Settings.Default.PromptToEditOutboundNumbers;
            }

            set
            {
                if (Settings.Default.PromptToEditOutboundNumbers != value)
                {
                    Settings.Default.PromptToEditOutboundNumbers = value;
                    this.RaisePropertyChanged("PromptToEditOutboundNumbers");
                }
            }
        }

        public Uri RssFeedUrl
        {
            get
            {
                // Lazy load if not already
                if (this.rssFeedUrl == null)
                {
                    // The cache is filled only from a non-empty stored string. When the store is
                    // empty the field stays null and every read checks again. Stored values are
                    // EncodeName output, where characters not allowed in XML names appear as
                    // _xHHHH_ escapes that DecodeName reverses.
                    if (!string.IsNullOrEmpty(Settings.Default.RssFeedUrl))
                    {
                        // Built-in XML decoding also decodes '%xx' for us
                        string encodedUrl = XmlConvert.DecodeName(Settings.Default.RssFeedUrl);
                        // new Uri needs an absolute URI and throws UriFormatException otherwise,
                        // so a stored relative or malformed value makes this getter throw.
                        this.rssFeedUrl = new Uri(encodedUrl);
                    }
                    else
                    {
                        this.rssFeedUrl = null;
                    }
                }

                return this.rssFeedUrl;
            }

            set
            {
                // The cache and the store change together. Null stores null, so a later read finds
                // an empty store and returns null.
                if (this.rssFeedUrl != value)
                {
                    this.rssFeedUrl = value;

                    // Built-in XML encoding also encodes '%' for us
                    string encodedUrl = null;
                    if (value != null)
                    {
                        // OriginalString keeps the text exactly as it was given, which the getter
                        // later decodes back into a Uri.
                        encodedUrl = XmlConvert.EncodeName(value.OriginalString);
                    }

                    // Store in settings
                    Settings.Default.RssFeedUrl = encodedUrl;

                    this.RaisePropertyChanged("RssFeedUrl");
                    this.RaisePropertyChanged("RssFeedServerUrl");
                }
            }
        }

        /// <summary>
        /// Persisted flag with the usual compare, write and notify pattern.
        /// </summary>
        public bool ShowContactImages
        {
            get
            {
                return Settings.Default.ShowContactImages;
            }

            set
            {
                if (Settings.Default.ShowContactImages != value)
                {
                    Settings.Default.ShowContactImages = value;
                    this.RaisePropertyChanged("ShowContactImages");
                }
            }
        }

        /// <summary>
        /// Independent of AlwaysShowRssFeed; this class does not combine the two.
        /// </summary>
        public bool ShowRssFeed
        {
            get
            {
                return Settings.Default.ShowRssFeed;
            }

            set
            {
                if (Settings.Default.ShowRssFeed != value)
                {
                    Settings.Default.ShowRssFeed = value;
                    this.RaisePropertyChanged("ShowRssFeed");
                }
            }
        }

        public bool AlwaysShowRssFeed
        {
            get
            {
                return Settings.Default.AlwaysShowRssFeed;
            }

            set
            {
                if (Settings.Default.AlwaysShowRssFeed != value)
                {
                    Settings.Default.AlwaysShowRssFeed = value;
                    this.RaisePropertyChanged("AlwaysShowRssFeed");
                }
            }
        }

        /// <summary>
        /// A stored flag only; the RssFeedUrl setter does not consult it.
        /// </summary>
        public bool RssUserModifiable
        {
            get
            {
                return Settings.Default.RssUserModifiable;
            }

            set
            {
                if (Settings.Default.RssUserModifiable != value)
                {
                    Settings.Default.RssUserModifiable = value;
                    this.RaisePropertyChanged("RssUserModifiable");
                }
            }
        }

        public string SystemUserName
        {
            get
            {
                // Reads the identity of the current thread or process token on every call.
                WindowsIdentity windowsIdentity = WindowsIdentity.GetCurrent();

                if (!windowsIdentity.IsAuthenticated)
                {
                    throw new ApplicationException("User " + windowsIdentity.Name + " is not Authenticated.");
                }

                return windowsIdentity.Name;
            }
        }

        /// <summary>
        /// Lazily creates and stores an empty collection; the live stored object is returned.
        /// </summary>
        public TearOffWindowCollection TearOffWindows
        {
            get
            {
                if (Settings.Default.TearOffWindows == null)
                {
                    Settings.Default.TearOffWindows = new TearOffWindowCollection();
                }

                return Settings.Default.TearOffWindows;
            }
        }

        /// <summary>
        /// Same lazy StringCollection pattern as MessageBoxIgnoreList.
        /// </summary>
        public StringCollection TearOffWindowsDocked
        {
            get
            {
                if (Settings.Default.TearOffWindowsDocked == null)
                {
                    Settings.Default.TearOffWindowsDocked = new StringCollection();
                }

                return Settings.Default.TearOffWindowsDocked;
            }
        }

        /// <summary>
        /// Persisted flag with the usual compare and notify pattern.
        /// </summary>
        public bool ShowAwayStatus
        {
            get
            {
                return Settings.Default.ShowAwayStatus;
            }

            set
            {
                if (Settings.Default.ShowAwayStatus != value)
                {
                    Settings.Default.ShowAwayStatus = value;
                    this.RaisePropertyChanged("ShowAwayStatus");
                }
            }
        }

        /// <summary>
        /// Stored without range checks; the unit is whatever callers use.
        /// </summary>
        public int UserInactivityPeriod
        {
            get
            {
                return Settings.Default.UserInactivityPeriod;
            }

            set
            {
                if (Settings.Default.UserInactivityPeriod != value)
                {
                    Settings.Default.UserInactivityPeriod = value;
                    this.RaisePropertyChanged("UserInactivityPeriod");
                }
            }
        }

        public bool ShowChatPopup
        {
            get
            {
                return Settings.Default.ShowChatPopup;
            }

            set
            {
                if (Settings.Default.ShowChatPopup != value)
                {
                    Settings.Default.ShowChatPopup = value;
                    this.RaisePropertyChanged("ShowChatPopup");
                }
            }
        }

        public bool RecordChatHistory
        {
            get
            {
                return Settings.Default.RecordChatHistory;
            }

            set
            {
                if (Settings.Default.RecordChatHistory != value)
                {
                    Settings.Default.RecordChatHistory = value;
                    this.RaisePropertyChanged("RecordChatHistory");
                }
            }
        }

        public string ChatReceivedFilesPath
        {
            get
            {
                // An empty stored path triggers a one-time default. Once a path is stored, it is
                // returned as is without checking that it still exists.
                if (string.IsNullOrEmpty(Settings.Default.ChatReceivedFilesPath))
                {
                    // GetFolderPath returns an empty string when the folder is unavailable.
                    // Path.Combine then yields the relative My Received Files, which is created
                    // under the current directory.
                    string myDocumentsPath = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
                    try
                    {
                        string path = System.IO.Path.Combine(myDocumentsPath, "My Received Files");

                        // Directory.CreateDirectory also creates missing parent folders. Any
                        // exception from combining or creating lands in the catch below.
                        if (!Directory.Exists(path))
                        {
                            // try to create the directory.
                            Directory.CreateDirectory(path);
                        }

                        // Now the directory exists, set the configured chat files recieved path
                        Settings.Default.ChatReceivedFilesPath = path;
                    }
                    catch
                    {
                        // If the file could not be created in the My Documents folder, then save to local application data.
                        myDocumentsPath = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData);
                        // The fallback is the LocalApplicationData root itself, with no subfolder,
                        // and nothing is created. Both branches write to the store without raising
                        // an event or saving.
                        Settings.Default.ChatReceivedFilesPath = myDocumentsPath;
                    }
                }

                return Settings.Default.ChatReceivedFilesPath;
            }

            set
            {
                if (Settings.Default.ChatReceivedFilesPath != value)
                {
                    Settings.Default.ChatReceivedFilesPath = value;
                    this.RaisePropertyChanged("ChatReceivedFilesPath");
                }
            }
        }

        /// <summary>
        /// Persisted flag with the usual compare, write and notify pattern.
        /// </summary>
        public bool ChatBeepEnabled
        {
            get
            {
                return Settings.Default.ChatBeepEnabled;
            }

            set
            {
                if (Settings.Default.ChatBeepEnabled != value)
                {
                    Settings.Default.ChatBeepEnabled = value;
                    this.RaisePropertyChanged("ChatBeepEnabled");
                }
            }
        }

        /// <summary>
        /// Lazily creates and stores an empty collection; callers change the live object directly.
        /// </summary>
        public DestinationNotificationSettingsCollection DestinationCallNotifications
        {
            get
            {
                if (Settings.Default.DestinationCallNotifications == null)
                {
                    Settings.Default.DestinationCallNotifications = new DestinationNotificationSettingsCollection();
                }

                return Settings.Default.DestinationCallNotifications;
            }
        }

        /// <summary>
        /// Stored as given; nothing here validates the code against known cultures.
        /// </summary>
        public string LanguageCode
        {
            get
            {
                return Settings.Default.LanguageCode;
            }

            set
            {
                if (Settings.Default.LanguageCode != value)
                {
                    Settings.Default.LanguageCode = value;
                    this.RaisePropertyChanged("LanguageCode");
                }
            }
        }

        /// <summary>
        /// Persisted flag with the usual compare and notify pattern.
        /// </summary>
        public bool IsFullDownload
        {
            get
            {
                return Settings.Default.IsFullDownload;
            }

            set
            {
                if (Settings.Default.IsFullDownload != value)
                {
                    Settings.Default.IsFullDownload = value;
                    this.RaisePropertyChanged("IsFullDownload");
                }
            }
        }

        public bool ShowMainExtMissedCalls
        {
            get
            {
                return Settings.Default.ShowMainExtMissedCalls;
            }

            set
            {
                if (Settings.Default.ShowMainExtMissedCalls != value)
                {
                    Settings.Default.ShowMainExtMissedCalls = value;
                    this.RaisePropertyChanged("ShowMainExtMissedCalls");
                }
            }
        }

        /// <summary>
        /// Persisted flag; this class does not link it to the ringtone settings.
        /// </summary>
        public bool SoftPhoneIncomingRingingToneEnabled
        {
            get
            {
                return Settings.Default.SoftPhoneIncomingRingingToneEnabled;
            }

            set
            {
                if (Settings.Default.SoftPhoneIncomingRingingToneEnabled != value)
                {
                    Settings.Default.SoftPhoneIncomingRingingToneEnabled = value;
                    this.RaisePropertyChanged("SoftPhoneIncomingRingingToneEnabled");
                }
            }
        }

        /// <summary>
        /// The main-window and tear-off variants below are stored and announced separately.
        /// </summary>
        public bool IsShowingCorporateDirectory
        {
            get
            {
                return Settings.Default.IsShowingCorporateDirectory;
            }

            set
            {
                if (Settings.Default.IsShowingCorporateDirectory != value)
                {
                    Settings.Default.IsShowingCorporateDirectory = value;
                    this.RaisePropertyChanged("IsShowingCorporateDirectory");
                }
            }
        }

        public bool IsShowingCorporateDirectoryTearOffWindow
        {
            get
            {
                return Settings.Default.IsShowingCorporateDirectoryTearOffWindow;
            }

            set
            {
                if (Settings.Default.IsShowingCorporateDirectoryTearOffWindow != value)
                {
                    Settings.Default.IsShowingCorporateDirectoryTearOffWindow = value;
                    this.RaisePropertyChanged("IsShowingCorporateDirectoryTearOffWindow");
                }
            }
        }

        public bool IsShowingCorporateFolders
        {
            get
            {
                return Settings.Default.IsShowingCorporateFolders;
            }

            set
            {
                if (Settings.Default.IsShowingCorporateFolders != value)
                {
                    Settings.Default.IsShowingCorporateFolders = value;
                    this.RaisePropertyChanged("IsShowingCorporateFolders");
                }
            }
        }

        public bool IsShowingCorporateFoldersTearOffWindow
        {
            get
            {
                return Settings.Default.IsShowingCorporateFoldersTearOffWindow;
            }

            set
            {
                if (Settings.Default.IsShowingCorporateFoldersTearOffWindow != value)
                {
                    Settings.Default.IsShowingCorporateFoldersTearOffWindow = value;
                    this.RaisePropertyChanged("IsShowingCorporateFoldersTearOffWindow");
                }
            }
        }

        /// <summary>
        /// Filter strings are stored unparsed, one per view, with the usual compare before writing.
        /// </summary>
        public string CallHistoryFilter
        {
            get
            {
                return Settings.Default.CallHistoryFilter;
            }

            set
            {
                if (Settings.Default.CallHistoryFilter != value)
                {
                    Settings.Default.CallHistoryFilter = value;
                    this.RaisePropertyChanged("CallHistoryFilter");
                }
            }
        }

        public string CallHistoryFilterTearOffWindow
        {
            get
            {
                return Settings.Default.CallHistoryFilterTearOffWindow;
            }

            set
            {
                if (Settings.Default.CallHistoryFilterTearOffWindow != value)
                {
                    Settings.Default.CallHistoryFilterTearOffWindow = value;
                    this.RaisePropertyChanged("CallHistoryFilterTearOffWindow");
                }
            }
        }

        public string MessagesFilter
        {
            get
            {
                return Settings.Default.MessagesFilter;
            }

            set
            {
                if (Settings.Default.MessagesFilter != value)
                {
                    Settings.Default.MessagesFilter = value;
                    this.RaisePropertyChanged("MessagesFilter");
                }
            }
        }

        public string MessagesFilterTearOffWindow
        {
            get
            {
                return Settings.Default.MessagesFilterTearOffWindow;
            }

            set
            {
                if (Settings.Default.MessagesFilterTearOffWindow != value)
                {
                    Settings.Default.MessagesFilterTearOffWindow = value;
                    this.RaisePropertyChanged("MessagesFilterTearOffWindow");
                }
            }
        }

        /// <summary>
        /// Persisted flag with the usual compare and notify pattern.
        /// </summary>
        public bool IsEmoticonEnabled
        {
            get
            {
                return Settings.Default.IsEmoticonEnabled;
            }

            set
            {
                if (Settings.Default.IsEmoticonEnabled != value)
                {
                    Settings.Default.IsEmoticonEnabled = value;
                    this.RaisePropertyChanged("IsEmoticonEnabled");
                }
            }
        }

        public bool IsShowChatImageEnabled
        {
            get
            {
                return Settings.Default.IsShowChatImageEnabled;
            }

            set
            {
                if (Settings.Default.IsShowChatImageEnabled != value)
                {
                    Settings.Default.IsShowChatImageEnabled = value;
                    this.RaisePropertyChanged("IsShowChatImageEnabled");
                }
            }
        }

        /// <summary>
        /// Stored in the persistent store, so the value survives restarts once a save has run.
        /// </summary>
        public string WebSocketSessionID
        {
            get
            {
                return Settings.Default.WebSocketSessionID;
            }

            set
            {
                if (Settings.Default.WebSocketSessionID != value)
                {
                    Settings.Default.WebSocketSessionID = value;
                    this.RaisePropertyChanged("WebSocketSessionID");
                }
            }
        }

        /// <summary>
        /// This run of setters writes and raises on every assignment, whether or not the value
        /// changed, and none of them saves.
        /// </summary>
        public bool ShowCallToBusyNumberInCallHistory
        {
            get
            {
                return Settings.Default.ShowCallToBusyNumberInCallHistory;
            }

            set
            {
                Settings.Default.ShowCallToBusyNumberInCallHistory = value;
                this.RaisePropertyChanged("ShowCallToBusyNumberInCallHistory");
            }
        }

        /// <summary>
        /// No range check; zero and negative values are stored as given.
        /// </summary>
        public int AppExitTimerInterval
        {
            get
            {
                return Settings.Default.AppExitTimerInterval;
            }

            set
            {
                Settings.Default.AppExitTimerInterval = value;
                this.RaisePropertyChanged("AppExitTimerInterval");
            }
        }

        public bool FocusOnNewCallInConsole
        {
            get
            {
                return Settings.Default.FocusOnNewCallInConsole;
            }

            set
            {
                Settings.Default.FocusOnNewCallInConsole = value;
                this.RaisePropertyChanged("FocusOnNewCallInConsole");
            }
        }

        /// <summary>
        /// Stored as given and announced on every assignment.
        /// </summary>
        public int DelayIntervalInGettingCallHistory
        {
            get
            {
                return Settings.Default.DelayIntervalInGettingCallHistory;
            }

            set
            {
                Settings.Default.DelayIntervalInGettingCallHistory = value;
                this.RaisePropertyChanged("DelayIntervalInGettingCallHistory");
            }
        }

        public int SpeakerVolume
        {
            get
            {
                return Settings.Default.SpeakerVolume;
            }

            set
            {
                Settings.Default.SpeakerVolume = value;
                this.RaisePropertyChanged("SpeakerVolume");
            }
        }

        /// <summary>
        /// Independent of the ContactDBPath, ContactTable and ContactDBName values; nothing here
        /// checks them together.
        /// </summary>
        public bool SaveContactInDB
        {
            get
            {
                return Settings.Default.SaveContactInDB;
            }

            set
            {
                Settings.Default.SaveContactInDB = value;
                this.RaisePropertyChanged("SaveContactInDB");
            }
        }

        public string ContactDBPath
        {
            get
            {
                return Settings.Default.ContactDBPath;
            }

            set
            {
                Settings.Default.ContactDBPath = value;
                this.RaisePropertyChanged("ContactDBPath");
            }
        }

        public string ContactTable
        {
            get
            {
                return Settings.Default.ContactTable;
            }

            set
            {
                Settings.Default.ContactTable = value;
                this.RaisePropertyChanged("ContactTable");
            }
        }

        public string ContactDBName
        {
            get
            {
                return Settings.Default.ContactDBName;
            }

            set
            {
                Settings.Default.ContactDBName = value;
                this.RaisePropertyChanged("ContactDBName");
            }
        }

        public bool GetCallLogsFromServer
        {
            get
            {
                return Settings.Default.GetCallLogsFromServer;
            }

            set
            {
                Settings.Default.GetCallLogsFromServer = value;
                this.RaisePropertyChanged("GetCallLogsFromServer");
            }
        }

        /// <summary>
        /// Stored as given; this class does not enforce the limit.
        /// </summary>
        public int ServerContactLimitForDatFile
        {
            get
            {
                return Settings.Default.ServerContactLimitForDatFile;
            }

            set
            {
                Settings.Default.ServerContactLimitForDatFile = value;
                this.RaisePropertyChanged("ServerContactLimitForDatFile");
            }
        }

        public string SIPConferenceFAC
        {
            get
            {
                return Settings.Default.SIPConferenceFAC;
            }

            set
            {
                Settings.Default.SIPConferenceFAC = value;
                this.RaisePropertyChanged("SIPConferenceFAC");
            }
        }

        public string PbxPNI
        {
            get
            {
                return Settings.Default.PbxPNI;
            }

            set
            {
                Settings.Default.PbxPNI = value;
                this.RaisePropertyChanged("PbxPNI");
            }
        }

        /// <summary>
        /// The two voicemail intervals below compare before writing and raise only on change.
        /// </summary>
        public int VoiceMailCallStatePollInterval
        {
            get
            {
                return Settings.Default.VoiceMailCallStatePollInterval;
            }

            set
            {
                if (Settings.Default.VoiceMailCallStatePollInterval != value)
                {
                    Settings.Default.VoiceMailCallStatePollInterval = value;
                    this.RaisePropertyChanged("VoiceMailCallStatePollInterval");
                }
            }
        }

        public int VoiceMailSessionTimeoutInterval
        {
            get
            {
                return Settings.Default.VoiceMailSessionTimeoutInterval;
            }

            set
            {
                if (Settings.Default.VoiceMailSessionTimeoutInterval != value)
                {
                    Settings.Default.VoiceMailSessionTimeoutInterval = value;
                    this.RaisePropertyChanged("VoiceMailSessionTimeoutInterval");
                }
            }
        }

        /// <summary>
        /// The voicemail dialing values from here on write without comparing or raising events.
        /// </summary>
        public int VoiceMailDialingDelayInterval
        {
            get
            {
                return Settings.Default.VoiceMailDialingDelayInterval;
            }

            set
            {
                Settings.Default.VoiceMailDialingDelayInterval = value;
            }
        }

        public string VoicemailDialingPrefixNupoint
        {
            get
            {
                return Settings.Default.VoicemailDialingPrefixNupoint;
            }

            set
            {
                Settings.Default.VoicemailDialingPrefixNupoint = value;
            }
        }

        public string VoicemailDialingPrefixEmbedded
        {
            get
            {
                return Settings.Default.VoicemailDialingPrefixEmbedded;
            }

            set
            {
                Settings.Default.VoicemailDialingPrefixEmbedded = value;
            }
        }

        public string VoicemailDialingPrefixEmbeddedElderix5000
        {
            get
            {
                return Settings.Default.VoicemailDialingPrefixEmbeddedElderix5000;
            }

            set
            {
                Settings.Default.VoicemailDialingPrefixEmbeddedElderix5000 = value;
            }
        }

        /// <summary>
        /// Window placement setters compare, notify and then save the whole store at once, like the
        /// console layout values.
        /// </summary>
        public WINDOWPLACEMENT CallWindowPlacement
        {
            get
            {
                return Settings.Default.CallWindowPlacement;
            }

            set
            {
                if (Settings.Default.CallWindowPlacement != value)
                {
                    Settings.Default.CallWindowPlacement = value;
                    this.RaisePropertyChanged("CallWindowPlacement");
                    this.Save();
                }
            }
        }

        public WINDOWPLACEMENT CompactWindowPlacement
        {
            get
            {
                return Settings.Default.CompactWindowPlacement;
            }

            set
            {
                if (Settings.Default.CompactWindowPlacement != value)
                {
                    Settings.Default.CompactWindowPlacement = value;
                    this.RaisePropertyChanged("CompactWindowPlacement");
                    this.Save();
                }
            }
        }

        /// <summary>
        /// Saved at once on change.
        /// </summary>
        public bool CompactWindowTopMost
        {
            get
            {
                return Settings.Default.CompactWindowTopMost;
            }

            set
            {
                if (Settings.Default.CompactWindowTopMost != value)
                {
                    Settings.Default.CompactWindowTopMost = value;
                    this.RaisePropertyChanged("CompactWindowTopMost");
                    this.Save();
                }
            }
        }

        public WINDOWPLACEMENT MainWindowPlacement
        {
            get
            {
                return Settings.Default.MainWindowPlacement;
            }

            set
            {
                if (Settings.Default.MainWindowPlacement != value)
                {
                    Settings.Default.MainWindowPlacement = value;
                    this.RaisePropertyChanged("MainWindowPlacement");
                    this.Save();
                }
            }
        }

        /// <summary>
        /// Saved at once on change; CompactWindowPlacement is stored separately and is not touched
        /// here.
        /// </summary>
        public bool UseCompactMode
        {
            get
            {
                return Settings.Default.UseCompactMode;
            }

            set
            {
                if (Settings.Default.UseCompactMode != value)
                {
                    Settings.Default.UseCompactMode = value;
                    this.RaisePropertyChanged("UseCompactMode");
                    this.Save();
                }
            }
        }

        // Static method for use in config file, because you can't get hold of an instance in there
        public static int GetEnvironOrDefault(string variable, int defaultValue)
        {
            int value;
            // TryParse returns false for a missing variable, for non-integer text and for numbers
            // outside the int range.
            var success = int.TryParse(Environment.GetEnvironmentVariable(variable), out value);
            
            // On failure TryParse has set value to 0, so the default must be assigned explicitly.
            // Example: 42 gives 42, while an unset variable, 4.2 or 99999999999 gives
            // defaultValue.
            if (!success)
            {
                value = defaultValue;
            }

            return value;
        }

        #endregion

        #region Implementation of ISettings

        /// <summary>
        /// Forces an immediate save of all settings to persistent storage.
        /// </summary>
        public void Save()
        {
            // Locking on this serializes Save calls made through this instance. Direct calls to
            // Settings.Default.Save, such as the one in the ContactPicturesPath getter, do not
            // take this lock.
            lock (this)
            {
                Settings.Default.Save();
            }
        }

        /// <summary>
        /// Discards any current in-memory settings and attempts to reload settings from persistent storage.
        /// </summary>
        public void Reload()
        {
            // Discards in-memory store values first, so everything below overlays freshly loaded
            // values. The overlays go through property setters, so when Reload is called on an
            // existing instance, handlers hear each overlay that changes a notifying property.
            Settings.Default.Reload();

            // GetSection returns null when the section is absent, which skips the block. A present
            // section must be declared with a handler that yields a NameValueCollection, such as
            // NameValueSectionHandler, or the cast throws.
            NameValueCollection settings = (NameValueCollection)System.Configuration.ConfigurationManager.GetSection("YASettings");

            if (settings != null && settings.Count > 0)
            {
                // Applied on every reload, not just the first run, so these configuration values
                // replace whatever was stored. A missing key yields null, which is stored as is.
                this.WebServicesHost = settings["WebServicesHost"];

                // The 80 is only an initial value, because TryParse always overwrites it. On
                // failure the assignment is skipped and the stored port stays.
                int port = 80;
                if (int.TryParse(settings["WebServicesPort"], out port))
                {
                    this.WebServicesPort = port;
                }

                // Read from the TelephonyServerIP key but stored as TelephonyServerHost.
                this.TelephonyServerHost = settings["TelephonyServerIP"];
                int telephonyPort = 80;

                if (int.TryParse(settings["TelephonyServerPort"], out telephonyPort))
                {
                    this.TelephonyServerPort = telephonyPort;
                }

                this.SipTransport = settings["SipTransport"];

                // Auto start from the configuration file applies only while FirstRun is still
                // true; afterwards the stored choice is kept.
                if (this.FirstRun)
                {
                    string autoStartValue = string.Empty;
                    autoStartValue = settings["UCAppAutoStart"] ?? string.Empty;

                    // Case-insensitive substring test: True or TRUE enables auto start, as does
                    // any value containing those letters. A missing key or any other value
                    // disables it.
                    if (autoStartValue.ToUpper().Contains("TRUE"))
                    {
                        this.AppAutoStartOnWindowsStart = true;
                    }
                    else
                    {
                        this.AppAutoStartOnWindowsStart = false;
                    }
                }
            }

            // The teleworker defaults are first-run only too. FirstRun is still true here because
            // it is cleared only at the end of Reload.
            if (this.FirstRun)
            {
                settings = (NameValueCollection)System.Configuration.ConfigurationManager.GetSection("DefaultTWSettings");

                if (settings != null && settings.Count > 0)
                {
                    string defaultTWUseForSoftphoneValue = settings["DefaultTWUseForSoftphone"] ?? string.Empty;

                    // Same substring test, so a missing DefaultTWUseForSoftphone key writes false
                    // rather than leaving the stored value.
                    if (defaultTWUseForSoftphoneValue.ToUpper().Contains("TRUE"))
                    {
                        this.UseTeleworkerForSoftPhone = true;
                    }
                    else
                    {
                        this.UseTeleworkerForSoftPhone = false;
                    }

                    string defaultTWLockForSoftphoneValue = settings["DefaultTWLockForSoftphone"] ?? string.Empty;

                    // Same substring test, so a missing key writes false here as well.
                    if (defaultTWLockForSoftphoneValue.ToUpper().Contains("TRUE"))
                    {
                        this.SoftPhoneLockTeleworker = true;
                    }
                    else
                    {
                        this.SoftPhoneLockTeleworker = false;
                    }

                    string teleWorkerGatewayIPValue = settings["DefaultTWGatewayIP"];

                    // An empty or missing gateway keeps the stored value rather than clearing it.
                    if (!string.IsNullOrEmpty(teleWorkerGatewayIPValue))
                    {
                        this.TeleWorkerGatewayIP = teleWorkerGatewayIPValue;
                    }
                }
            }

            // The softphone audio section is applied on every reload, not only on the first run.
            settings = (NameValueCollection)System.Configuration.ConfigurationManager.GetSection("SipSoftphoneConfigSettings");

            if (settings != null && settings.Count > 0)
            {
                string agcEnableValue = string.Empty;
                // These reads only seed the locals, and TryParse overwrites them. A failed parse
                // skips the assignment, so the stored setting is untouched.
                int agcLevelValue = this.SipSoftphoneAgcLevel;
                int agcMaxGainValue = this.SipSoftphoneAgcMaxGain;
                int rtpPortValue = this.SipSoftphoneAudioPort;

                agcEnableValue = settings["SipAgcEnable"] ?? string.Empty;

                // Same substring test as above, so a missing SipAgcEnable key turns AGC off on
                // every reload whenever this section exists.
                if (agcEnableValue.ToUpper().Contains("TRUE"))
                {
                    this.SipSoftphoneAgcEnabled = true;
                }
                else
                {
                    this.SipSoftphoneAgcEnabled = false;
                }

                if (int.TryParse(settings["SipAgcLevel"], out agcLevelValue))
                {                 
                    this.SipSoftphoneAgcLevel = agcLevelValue;
                }
                
                if (int.TryParse(settings["SipAgcMaxGain"], out agcMaxGainValue))
                {            
                    this.SipSoftphoneAgcMaxGain = agcMaxGainValue;
                }

                if (int.TryParse(settings["SipRtpPort"], out rtpPortValue))
                {                    
                    this.SipSoftphoneAudioPort = rtpPortValue;
                }
            }

            if (this.FirstRun)
            {
                settings = (NameValueCollection)System.Configuration.ConfigurationManager.GetSection("ClicktoCallConfigSettings");

                if (settings != null && settings.Count > 0)
                {
                    string outlookClickToCallEnabledValue = settings["OutlookClicktoCallConfigEnabled"] ?? string.Empty;

                    // Only a value containing FALSE disables Outlook click to call. Any other
                    // value or a missing key leaves the stored setting as it is, unlike the TRUE
                    // tests above, which write false by default.
                    if (outlookClickToCallEnabledValue.ToUpper().Contains("FALSE"))
                    {
                        this.OutlookClickToCallEnabled = false;
                    }
                }
            }

            if (this.FirstRun)
            {
                // This must stay after every FirstRun check above, or the remaining first-run
                // blocks would be skipped. The cleared flag persists only after the store is
                // saved, so a Reload before any save reloads true and applies the first-run
                // defaults again.
                this.FirstRun = false;
            }

            // Setup other settings on reload
            string appDataLocation = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
            // Rebuilt from the roaming application data folder on every reload. This also discards
            // any UserPath that RoamingConfigDirectory appended earlier.
            this.roamingConfigDirectory = Path.Combine(appDataLocation, "Elderix");
            this.roamingConfigDirectory = Path.Combine(this.roamingConfigDirectory, "UC");

            // Remembered credentials replace the in-memory ones by direct field writes, so no
            // change event is raised. Without the flag, the current in-memory value is kept, which
            // is null for a new instance.
            if (Settings.Default.RememberUserName)
            {
                this.userName = Settings.Default.UserName;
            }

            if (Settings.Default.RememberPassword)
            {
                this.password = Settings.Default.Password;
            }
        }

        /// <summary>
        /// Upgrades saved settings of the same Major release to the current running version.
        /// </summary>
        public void Upgrade()
        {
            // Delegates to the store's Upgrade, which brings forward values saved by a previous
            // version of the application. The cached fields userName, password, vidyoDesktop and
            // rssFeedUrl are not refreshed by this call.
            Settings.Default.Upgrade();
        }

        /// <summary>
        /// Raises the property changed event.
        /// </summary>
        /// <param name="propertyName">Property that has been changed.</param>
        protected void RaisePropertyChanged(string propertyName)
        {
            // Names are passed as literal strings and must match the property names exactly for
            // bound listeners to react. With no subscribers, the call does nothing.
            if (this.PropertyChanged != null)
            {
                this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
        #endregion
    }
}
