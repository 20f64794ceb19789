/*
 * Copies a legacy settings store and a legacy database into the current application's settings,
 * providers and XML side files. The constructor checks once whether migration applies: the legacy
 * file must exist and no user.config may exist in the roaming config directory. Only then does it
 * register type remappings on a custom binder and point the StoreService singleton at the legacy
 * file. MigrateConfigurationSettings and MigrateConfigurationData read keyed entries from
 * StoreService.Instance, with one private Migrate method per key group, and the second ends by
 * renaming the legacy file to ".old". MigrateDatabaseData is gated only by database availability:
 * it keeps call history and contacts for the two Legacy properties, writes login-notify and
 * association XML files, then renames the database.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using System.Xml.Serialization;
using Common.Logging;
using Elderix.Communicator.DataProviders;
using Elderix.Communicator.Gateways;
using Elderix.Communicator.Models;
using Elderix.Communicator.PIM;
using Elderix.Communicator.Services;
using Elderix.Communicator.Settings;
using Elderix.Communicator.Views.ViewModels;
using Elderix.Communicator.WebServices;
using Elderix.Communicator.WebServices.UCSWebService;
using Elderix.SettingsUpgrader.ConsoleWindow;
using Elderix.SettingsUpgrader.Dashboard;
using SyriFen.DesktopAssistant.PIM;
using SyriFen.HidService;
using SyriFen.Library;
using SyriFen.PIM;
using SyriFen.Search.KMSearch;

namespace Elderix.SettingsUpgrader
{
  /// <summary>
  /// Runs one upgrade pass. The two existence flags are captured at construction, so every later
  /// gate on this instance sees the state of the disk at that moment, not at call time.
  /// </summary>
  public class Upgrader
  {
    /// <summary>
    /// Target of most migrated values. The constructor accepts null here; newSettingsFile then
    /// stays null and newSettingsFileExists stays false, because File.Exists returns false for a
    /// null path.
    /// </summary>
    private readonly IApplicationSettings applicationSettings;
    /// <summary>
    /// Path of the legacy store file as passed in; it is also what LoadFile assigns to
    /// StoreService.StoreLocation.
    /// </summary>
    private readonly string settingsFile;
    /// <summary>
    /// Path of user.config under RoamingConfigDirectory. Its presence means this machine is already
    /// on the new format.
    /// </summary>
    private readonly string newSettingsFile;
    /// <summary>
    /// Filled with legacy-to-current type mappings by ConfigureBinder and handed to the store as
    /// its BinaryBinder before Init.
    /// </summary>
    private readonly CustomDeserializationBinder customBinder = new CustomDeserializationBinder();
    private readonly ILog logger = LogManager.GetLogger<Upgrader>();
    /// <summary>
    /// When true, every gated migration method returns without touching anything.
    /// </summary>
    private readonly bool newSettingsFileExists;
    /// <summary>
    /// Must be true, together with newSettingsFileExists being false, for the store to be loaded
    /// and for the configuration migrations to run.
    /// </summary>
    private readonly bool settingsFileExists;
    /// <summary>
    /// Null until MigrateDatabaseData runs against an available database.
    /// </summary>
    private IList<ICallLogEntry> legacyCallHistory;
    /// <summary>
    /// Null until MigrateDatabaseData runs against an available database. It is only exposed
    /// through LegacyContacts, not written anywhere by this class.
    /// </summary>
    private IList<IContactGroupMember> legacyContacts;

    /// <summary>
    /// Example: legacy file present and no user.config leads to ConfigureBinder then LoadFile. If
    /// user.config already exists, nothing is loaded and both configuration migration methods
    /// become no-ops.
    /// </summary>
    public Upgrader(IApplicationSettings applicationSettings, string legacySettingsFile)
    {
      this.applicationSettings = applicationSettings;
      if (this.applicationSettings != null)
      {
        this.newSettingsFile = Path.Combine(this.applicationSettings.RoamingConfigDirectory, "user.config");
        this.newSettingsFileExists = File.Exists(this.newSettingsFile);
      }

      this.settingsFile = legacySettingsFile;
      this.settingsFileExists = File.Exists(this.settingsFile);
      // ConfigureBinder has to run before LoadFile. LoadFile attaches the binder to the store
      // before Init, so mappings added later would not be in place when the file is read.
      if (this.settingsFileExists && !this.newSettingsFileExists)
      {
        this.ConfigureBinder();
        this.LoadFile(this.settingsFile);
      }
    }

    /// <summary>
    /// Returns null unless MigrateDatabaseData has already run and found the database available.
    /// </summary>
    public IEnumerable<ICallLogEntry> LegacyCallHistory
    {
      get
      {
        return this.legacyCallHistory;
      }
    }

    /// <summary>
    /// Returns null unless MigrateDatabaseData has already run and found the database available.
    /// </summary>
    public IEnumerable<IContactGroupMember> LegacyContacts
    {
      get
      {
        return this.legacyContacts;
      }
    }

    /// <summary>
    /// Uses the same gate as the constructor. The steps run in a fixed order, and each one reads a
    /// different store key and writes to the matching provider or file.
    /// </summary>
    public void MigrateConfigurationData(IAccountProvider accountProvider, ILaunchPadProvider launchPadProvider, IQuickTransferProvider quickTransferProvider, IJsonSerializationGateway jsonGateway, IWebServicesService webServicesService)
    {
      if (this.settingsFileExists && !this.newSettingsFileExists)
      {
        this.logger.Info("Starting to migrate configuration data...");
        // The same singleton that LoadFile configured. This only holds legacy data if the
        // constructor took the loading branch.
        StoreService store = StoreService.Instance;

        // MigrateAcdAgents and MigrateCalendarSettings catch and log their own errors. The other
        // steps here have no catch of their own, so an exception from them propagates and leaves
        // the file rename at the end unrun.
        this.MigrateAcdAgents(jsonGateway, store);
        this.MigrateDashboardItems(launchPadProvider, store);
        this.MigrateQuickTransferItems(quickTransferProvider, store);
        this.MigrateCalendarSettings(webServicesService, store);
        this.MigrateCachedNumbers(accountProvider, store);

        // Example: a legacy path "a.cfg" becomes "a.cfg.old".
        string oldFile = this.settingsFile + ".old";
        // File.Move throws when the destination already exists, so any earlier ".old" copy is
        // deleted first.
        if (File.Exists(oldFile))
        {
          File.Delete(oldFile);
        }

        // The legacy file is renamed, not deleted. The flag captured in the constructor is not
        // refreshed, so another call on this instance still passes the gate.
        File.Move(this.settingsFile, oldFile);
      }
    }

    /// <summary>
    /// Uses the same gate as MigrateConfigurationData but renames nothing. Several steps throw
    /// ApplicationException when a key exists with an unexpected type; that exception propagates
    /// and skips every step after it.
    /// </summary>
    public void MigrateConfigurationSettings()
    {
      if (this.settingsFileExists && !this.newSettingsFileExists)
      {
        this.logger.Info("Starting to migrate configuration settings...");
        // All steps read from this one store instance, which LoadFile pointed at the legacy file.
        StoreService store = StoreService.Instance;

        this.MigrateUserNamePassword(store);
        this.MigrateKMIndexSettings(store);
        this.MigrateApplicationSettings(store);
        this.MigrateContactIndexingSettings(store);
        this.MigrateContactImportSettings(store);
        this.MigratePIMSourceSettings(store);
        this.MigrateNotesIntegrationTimeSetting(store);
        this.MigrateTeleworkerSettings(store);
        this.MigrateSoftPhoneSettings(store);
        this.MigrateHeadsetSettings(store);
      }
    }

    /// <summary>
    /// Not gated on the settings files. The database's own IsAvailable check decides whether
    /// anything happens.
    /// </summary>
    public void MigrateDatabaseData()
    {
      IDatabaseStoreService databaseStore = new DatabaseStoreService();
      if (databaseStore.IsAvailable)
      {
        this.logger.Info("Starting to migrate the database data...");

        // Kept in fields so callers can read them through LegacyCallHistory and LegacyContacts
        // after this method returns.
        this.legacyCallHistory = databaseStore.LoadCallHistory();
        this.legacyContacts = databaseStore.LoadContacts();
        // Login-notify contacts and associations are written straight to XML files in
        // UserDataDirectory rather than kept in memory.
        IList<string> legacyLoginNotifyContacts = databaseStore.GetLoginNotifyContacts();
        this.WriteLoginNotifyContacts(legacyLoginNotifyContacts);
        IList<Association> legacyAssociations = databaseStore.LoadAssociations();
        this.WriteAssociations(legacyAssociations);

        // Renamed only after every read and write above has finished. An exception earlier leaves
        // the database in place for another attempt.
        databaseStore.RenameDatabase();
      }
    }

    /// <summary>
    /// Writes one uuid element per string under a uuids root. An empty list produces a file holding
    /// only the empty root; a null list throws when enumerated.
    /// </summary>
    private void WriteLoginNotifyContacts(IList<string> legacyLoginNotifyContacts)
    {
      XDocument doc = new XDocument(
        new XDeclaration("1.0", "utf-8", "yes"),
        new XComment("Legacy ShouldNotifyOnLogin contacts"));
      // Adding the root right after construction makes doc.Root non-null, so the per-item check
      // below always passes.
      doc.Add(new XElement("uuids"));
      foreach (string uuid in legacyLoginNotifyContacts)
      {
        if (doc.Root != null)
        {
          doc.Root.Add(new XElement("uuid", uuid));
        }
      }

      // XDocument.Save overwrites any existing legacyloginnotifies.xml. This dereferences
      // applicationSettings, so the instance must have been built with non-null settings.
      doc.Save(Path.Combine(this.applicationSettings.UserDataDirectory, "legacyloginnotifies.xml"));
    }

    /// <summary>
    /// Each association becomes an element with id, type, path and contactid children, in the order
    /// the enumeration yields them.
    /// </summary>
    private void WriteAssociations(IEnumerable<Association> legacyAssociations)
    {
      XDocument doc = new XDocument(
        new XDeclaration("1.0", "utf-8", "yes"),
        new XComment("Legacy Associations"));
      doc.Add(new XElement("associations"));
      foreach (Association a in legacyAssociations)
      {
        if (doc.Root != null)
        {
          doc.Root.Add(new XElement(
            "association",
            new XElement("id", a.DocumentId),
            new XElement("type", a.DocumentType),
            new XElement("path", a.DocumentPath),
            new XElement("contactid", a.ContactID)));
        }
      }

      // Overwrites any earlier legacyassociations.xml in UserDataDirectory.
      doc.Save(Path.Combine(this.applicationSettings.UserDataDirectory, "legacyassociations.xml"));
    }

    /// <summary>
    /// Stores the mapped calendar fields as simple child elements of settings in
    /// legacycalendar.xml. Zero status ids are written as they are.
    /// </summary>
    private void WriteCalendarSettings(CalendarSettings calendarSettings)
    {
      XDocument doc = new XDocument(
        new XDeclaration("1.0", "utf-8", "yes"),
        new XComment("Legacy Calendar Settings"));
      doc.Add(new XElement("settings"));
      if (doc.Root != null)
      {
        doc.Root.Add(new XElement("type", calendarSettings.CalendarType));
        doc.Root.Add(new XElement("status", calendarSettings.IsCalStatusEnabled));
        doc.Root.Add(new XElement("advisory", calendarSettings.IsAdvisoryEnabled));
        doc.Root.Add(new XElement("busy", calendarSettings.BusyStatusId));
        doc.Root.Add(new XElement("afterbusy", calendarSettings.AfterBusyStatusId));
        doc.Root.Add(new XElement("outofoffice", calendarSettings.OutOfOfficeStatusId));
        doc.Root.Add(new XElement("afteroutofoffice", calendarSettings.AfterOutOfOfficeStatusId));
        doc.Save(Path.Combine(this.applicationSettings.UserDataDirectory, "legacycalendar.xml"));
      }
    }

    /// <summary>Loads a settings file.</summary>
    /// <param name="settingsFile">File to load.</param>
    /// <returns><see langword="true"/> if successful, otherwise <see langword="false"/>.</returns>
    internal bool LoadFile(string settingsFile)
    {
      // Registers these three PIM sources before Init, presumably so the store can resolve them
      // while loading.
      PIMRegistry.AddSource(PIMSources.OutlookEx);
      PIMRegistry.AddSource(PIMSources.LotusNotes);
      PIMRegistry.AddSource(PIMSources.Act);

      // Takes the location from the settingsFile field set in the constructor, not from the
      // parameter.
      StoreService.StoreLocation = this.settingsFile;
      StoreService.Instance.BinaryBinder = this.customBinder;
      // The store must already have the location and the binder when Init runs. The boolean result
      // is passed back to the caller.
      return StoreService.Instance.Init();
    }

    /// <summary>
    /// Each call pairs a legacy full type name, with nested types written using "+", with a current
    /// type name, namespace and assembly. AddTypeToList calls give no separate type name. Most
    /// legacy types map into this upgrader assembly, where copies of the old shapes live.
    /// </summary>
    private void ConfigureBinder()
    {
      // Explicitly add types from assemblies with old internal structure.
      this.customBinder.AddTypeExplicitlyToList("SyriFen.MSN.MSNContact", "MSNContact", "SyriFen.MSN", "Elderix.SettingsUpgrader");
      this.customBinder.AddTypeExplicitlyToList("Elderix.Communicator.Models.VideoStatuses", "VideoStatuses", "Elderix.Communicator.Models", "Elderix.Communicator.Models");

      // These legacy names are redirected to the upgrader's own namespaces, such as Contacts,
      // ViewStates, Dashboard and ConsoleWindow.
      this.customBinder.AddTypeExplicitlyToList("SyriFen.YA3.PolicyList", "PolicyList", "SyriFen.YA3", "Elderix.SettingsUpgrader");
      this.customBinder.AddTypeExplicitlyToList("SyriFen.YA3.DestinationsListDEPRECATED", "DestinationsListDEPRECATED", "SyriFen.YA3", "Elderix.SettingsUpgrader");
      this.customBinder.AddTypeExplicitlyToList("SyriFen.YA3.ForwardProfileList", "ForwardProfileList", "SyriFen.YA3", "Elderix.SettingsUpgrader");
      this.customBinder.AddTypeExplicitlyToList("SyriFen.YA3.DestinationDEPRECATED", "DestinationDEPRECATED", "SyriFen.YA3", "Elderix.SettingsUpgrader");
      this.customBinder.AddTypeExplicitlyToList("SyriFen.YA3.Services.PhoneConnectionService.PhoneConfiguration", "PhoneConfiguration", "Elderix.SettingsUpgrader.PhoneService", "Elderix.SettingsUpgrader");
      this.customBinder.AddTypeExplicitlyToList("Elderix.Communicator.Views.ViewModels.ConsoleWindowViewModel+ButtonItems", "ConsoleWindowState+ButtonItems", "Elderix.SettingsUpgrader.ViewStates", "Elderix.SettingsUpgrader");
      this.customBinder.AddTypeExplicitlyToList("Elderix.Communicator.Models.PresenceProvider", "PresenceProvider", "Elderix.Communicator.Models", "Elderix.Communicator.Models");
      this.customBinder.AddTypeExplicitlyToList("SyriFen.Contacts.PresenceStatus", "PresenceStatus", "Elderix.SettingsUpgrader.Contacts", "Elderix.SettingsUpgrader");
      this.customBinder.AddTypeExplicitlyToList("SyriFen.Contacts.IPresenceContact", "IPresenceContact", "Elderix.SettingsUpgrader.Contacts", "Elderix.SettingsUpgrader");
      this.customBinder.AddTypeExplicitlyToList("SyriFen.Contacts.PresenceContactBase", "PresenceContactBase", "Elderix.SettingsUpgrader.Contacts", "Elderix.SettingsUpgrader");
      this.customBinder.AddTypeExplicitlyToList("SyriFen.Contacts.Email", "Email", "Elderix.SettingsUpgrader.Contacts", "Elderix.SettingsUpgrader");
      this.customBinder.AddTypeExplicitlyToList("SyriFen.Contacts.IEmail", "IEmail", "Elderix.SettingsUpgrader.Contacts", "Elderix.SettingsUpgrader");
      this.customBinder.AddTypeExplicitlyToList("Elderix.Communicator.Models.UserStatus", "UserStatus", "Elderix.SettingsUpgrader", "Elderix.SettingsUpgrader");
      this.customBinder.AddTypeExplicitlyToList("SyriFen.YA3.Calllog.CallLogService+Call", "CallLogService+Call", "Elderix.SettingsUpgrader.Contacts", "Elderix.SettingsUpgrader");
      this.customBinder.AddTypeExplicitlyToList("Elderix.Communicator.Views.ViewModels.ConsoleWindowState", "ConsoleWindowState", "Elderix.SettingsUpgrader.ViewStates", "Elderix.SettingsUpgrader");
      this.customBinder.AddTypeExplicitlyToList("Elderix.Communicator.Views.ViewModels.QLListBox+State", "QLListBoxState", "Elderix.SettingsUpgrader.ViewStates", "Elderix.SettingsUpgrader");
      this.customBinder.AddTypeExplicitlyToList("SyriFen.YA3.StatusUsageTrackerTable", "StatusUsageTrackerTable", "Elderix.SettingsUpgrader", "Elderix.SettingsUpgrader");
      this.customBinder.AddTypeExplicitlyToList("SyriFen.YA3.StatusUsageTracker", "StatusUsageTracker", "Elderix.SettingsUpgrader", "Elderix.SettingsUpgrader");
      this.customBinder.AddTypeExplicitlyToList("SyriFen.Contacts.PresenceProvider", "PresenceProvider", "Elderix.SettingsUpgrader.Contacts", "Elderix.SettingsUpgrader");
      this.customBinder.AddTypeExplicitlyToList("SyriFen.Contacts.ExtensionType", "ExtensionType", "Elderix.SettingsUpgrader.Contacts", "Elderix.SettingsUpgrader");
      this.customBinder.AddTypeExplicitlyToList("SyriFen.Contacts.PhoneDetail", "PhoneDetail", "Elderix.SettingsUpgrader.Contacts", "Elderix.SettingsUpgrader");
      this.customBinder.AddTypeExplicitlyToList("SyriFen.Contacts.IAccountCode", "IAccountCode", "Elderix.SettingsUpgrader.Contacts", "Elderix.SettingsUpgrader");
      this.customBinder.AddTypeExplicitlyToList("SyriFen.Presence.ValroVanService.TelephonyStatus", "TelephonyStatus", "Elderix.SettingsUpgrader.Contacts", "Elderix.SettingsUpgrader");
      this.customBinder.AddTypeExplicitlyToList("SyriFen.Contacts.DialType", "DialType", "Elderix.SettingsUpgrader.Contacts", "Elderix.SettingsUpgrader");
      this.customBinder.AddTypeExplicitlyToList("SyriFen.Contacts.Phone", "Phone", "Elderix.SettingsUpgrader.Contacts", "Elderix.SettingsUpgrader");
      this.customBinder.AddTypeExplicitlyToList("SyriFen.Contacts.IPhone", "IPhone", "Elderix.SettingsUpgrader.Contacts", "Elderix.SettingsUpgrader");
      this.customBinder.AddTypeExplicitlyToList("SyriFen.Contacts.GroupType", "GroupType", "Elderix.SettingsUpgrader.Contacts", "Elderix.SettingsUpgrader");
      this.customBinder.AddTypeExplicitlyToList("SyriFen.Contacts.PeeringType", "PeeringType", "Elderix.Communicator.Models", "Elderix.Communicator.Models");
      this.customBinder.AddTypeExplicitlyToList("SyriFen.Contacts.ContactType", "ContactType", "Elderix.Communicator.Models", "Elderix.Communicator.Models");
      this.customBinder.AddTypeExplicitlyToList("SyriFen.Contacts.PIMType", "PIMType", "Elderix.Communicator.Models", "Elderix.Communicator.Models");
      this.customBinder.AddTypeExplicitlyToList("Elderix.Communicator.Views.AppWindowNavBar+NavpadType", "NavpadType", "Elderix.SettingsUpgrader.ViewStates", "Elderix.SettingsUpgrader");
      this.customBinder.AddTypeExplicitlyToList("Elderix.Communicator.Views.HelperClasses.MonitoredContactRowDataBase", "MonitoredContactRowDataBase", "Elderix.SettingsUpgrader.Contacts", "Elderix.SettingsUpgrader");
      this.customBinder.AddTypeExplicitlyToList("Elderix.Communicator.Views.Interfaces.ContentBase+State", "ContentBase+State", "Elderix.SettingsUpgrader", "Elderix.SettingsUpgrader");
      this.customBinder.AddTypeExplicitlyToList("Elderix.Communicator.Views.LaunchPad+State", "LaunchPadState", "Elderix.SettingsUpgrader.ViewStates", "Elderix.SettingsUpgrader");
      this.customBinder.AddTypeExplicitlyToList("Elderix.Communicator.Views.MainWindow+State", "MainWindowState", "Elderix.SettingsUpgrader.ViewStates", "Elderix.SettingsUpgrader");
      this.customBinder.AddTypeExplicitlyToList("Elderix.Communicator.Views.ViewModels.VisualVoicemailViewModel+ActivePageType", "VisualVoiceMailActivePageType", "Elderix.SettingsUpgrader.ViewStates", "Elderix.SettingsUpgrader");
      this.customBinder.AddTypeExplicitlyToList("SyriFen.Contacts.Group", "Group", "Elderix.SettingsUpgrader.Contacts", "Elderix.SettingsUpgrader");
      this.customBinder.AddTypeExplicitlyToList("SyriFen.Contacts.Contact", "Contact", "Elderix.SettingsUpgrader.Contacts", "Elderix.SettingsUpgrader");
      this.customBinder.AddTypeExplicitlyToList("SyriFen.Contacts.IContact", "IContact", "Elderix.SettingsUpgrader.Contacts", "Elderix.SettingsUpgrader");
      this.customBinder.AddTypeExplicitlyToList("SyriFen.Contacts.IPresenceContact", "IPresenceContact", "Elderix.SettingsUpgrader.Contacts", "Elderix.SettingsUpgrader");
      this.customBinder.AddTypeExplicitlyToList("SyriFen.Framework.Ringtone", "Ringtone", "Elderix.SettingsUpgrader", "Elderix.SettingsUpgrader");
      this.customBinder.AddTypeExplicitlyToList("SyriFen.Framework.RingtoneType", "RingtoneType", "Elderix.SettingsUpgrader", "Elderix.SettingsUpgrader");
      // The HID types keep their names and are only mapped onto the SyriFen.HidService assembly.
      this.customBinder.AddTypeExplicitlyToList("SyriFen.HidService.HidButtonAction", "HidButtonAction", "SyriFen.HidService", "SyriFen.HidService");
      this.customBinder.AddTypeExplicitlyToList("SyriFen.HidService.HidButtonControl", "HidButtonControl", "SyriFen.HidService", "SyriFen.HidService");
      this.customBinder.AddTypeExplicitlyToList("SyriFen.HidService.HidButtonsDictionary", "HidButtonsDictionary", "SyriFen.HidService", "SyriFen.HidService");
      this.customBinder.AddTypeExplicitlyToList("SyriFen.HidService.HidDeviceConfigurationsDictionary", "HidDeviceConfigurationsDictionary", "SyriFen.HidService", "SyriFen.HidService");
      this.customBinder.AddTypeExplicitlyToList("SyriFen.HidService.HidDeviceInformation", "HidDeviceInformation", "SyriFen.HidService", "SyriFen.HidService");
      this.customBinder.AddTypeExplicitlyToList("SyriFen.HidService.IHidButtonControl", "IHidButtonControl", "SyriFen.HidService", "SyriFen.HidService");
      this.customBinder.AddTypeExplicitlyToList("SyriFen.HidService.IHidDeviceInformation", "IHidDeviceInformation", "SyriFen.HidService", "SyriFen.HidService");
      this.customBinder.AddTypeExplicitlyToList("SyriFen.Library.NameDisplayFormat", "NameDisplayFormat", "Elderix.SettingsUpgrader", "Elderix.SettingsUpgrader");
      // The PIM configuration types and their nested CipherText and Entry types are mapped into
      // Elderix.Communicator.Settings.
      this.customBinder.AddTypeToList("SyriFen.PIM.PIMConfig", "Elderix.Communicator.Settings", "Elderix.Communicator.Settings");
      this.customBinder.AddTypeExplicitlyToList("SyriFen.PIM.PIMConfig+CipherText", "CipherText", "Elderix.Communicator.Settings", "Elderix.Communicator.Settings");
      this.customBinder.AddTypeExplicitlyToList("SyriFen.PIM.PIMConfig+Entry", "Entry", "Elderix.Communicator.Settings", "Elderix.Communicator.Settings");
      this.customBinder.AddTypeToList("SyriFen.PIM.WellKnownObject", "Elderix.Communicator.Settings", "Elderix.Communicator.Settings");
      this.customBinder.AddTypeExplicitlyToList("SyriFen.Presence.ValroVanService.ValroVanContact", "ValroVanContact", "Elderix.SettingsUpgrader.Contacts", "Elderix.SettingsUpgrader");
      this.customBinder.AddTypeToList("SyriFen.Search.KMSearch.KMIndexSettings", "Elderix.Communicator.Settings", "Elderix.Communicator.Settings");
      this.customBinder.AddTypeExplicitlyToList("SyriFen.Telephony.TelephonySource", "TelephonySource", "Elderix.SettingsUpgrader", "Elderix.SettingsUpgrader");
      this.customBinder.AddTypeExplicitlyToList("SyriFen.YA3.AdvisoryMessageHolder", "AdvisoryMessageHolder", "Elderix.SettingsUpgrader", "Elderix.SettingsUpgrader");
      this.customBinder.AddTypeExplicitlyToList("SyriFen.YA3.AppSettingsService+Settings", "AppSettingsServiceSettings", "Elderix.SettingsUpgrader", "Elderix.SettingsUpgrader");
      this.customBinder.AddTypeExplicitlyToList("SyriFen.YA3.CalendarIntegrationType", "CalendarIntegrationType", "SyriFen.Framework", "Framework");
      this.customBinder.AddTypeExplicitlyToList("SyriFen.YA3.CallForwardingProfilesInfo", "CallForwardingProfilesInfo", "Elderix.SettingsUpgrader", "Elderix.SettingsUpgrader");
      this.customBinder.AddTypeToList("SyriFen.YA3.Calllog.CallType", "Elderix.Communicator.Models", "Framework");
      this.customBinder.AddTypeExplicitlyToList("SyriFen.YA3.ScreenPopInfo", "ScreenPopInfo", "Elderix.SettingsUpgrader", "Elderix.SettingsUpgrader");
      this.customBinder.AddTypeExplicitlyToList("SyriFen.YA3.ScreenPopInfoTable", "ScreenPopInfoTable", "Elderix.SettingsUpgrader", "Elderix.SettingsUpgrader");
      this.customBinder.AddTypeExplicitlyToList("SyriFen.YA3.Services.DashboardService.DashboardGroup", "DashboardGroup", "Elderix.SettingsUpgrader.Dashboard", "Elderix.SettingsUpgrader");
      this.customBinder.AddTypeExplicitlyToList("SyriFen.YA3.Services.DashboardService.DashboardItem", "DashboardItem", "Elderix.SettingsUpgrader.Dashboard", "Elderix.SettingsUpgrader");
      this.customBinder.AddTypeExplicitlyToList("SyriFen.YA3.Services.DialService.CachedNumber", "CachedNumber", "Elderix.SettingsUpgrader", "Elderix.SettingsUpgrader");
      this.customBinder.AddTypeExplicitlyToList("SyriFen.YA3.Services.ShortcutService.GroupKey", "GroupKey", "Elderix.SettingsUpgrader.ConsoleWindow", "Elderix.SettingsUpgrader");
      this.customBinder.AddTypeExplicitlyToList("SyriFen.YA3.Services.ShortcutService.ShortcutGroup", "ShortcutGroup", "Elderix.SettingsUpgrader.ConsoleWindow", "Elderix.SettingsUpgrader");
      this.customBinder.AddTypeExplicitlyToList("SyriFen.YA3.Services.ShortcutService.ShortcutItem", "ShortcutItem", "Elderix.SettingsUpgrader.ConsoleWindow", "Elderix.SettingsUpgrader");
      this.customBinder.AddTypeExplicitlyToList("SyriFen.YA3.Services.ShortcutService.ContactElement", "ContactElement", "Elderix.SettingsUpgrader.ConsoleWindow", "Elderix.SettingsUpgrader");
      this.customBinder.AddTypeExplicitlyToList("SyriFen.YA3.StatusUsageTrackerTable", "StatusUsageTrackerTable", "Elderix.SettingsUpgrader", "Elderix.SettingsUpgrader");
      this.customBinder.AddTypeExplicitlyToList("SyriFen.YA3.TeleworkerSettings", "TeleworkerSettings", "Elderix.SettingsUpgrader", "Elderix.SettingsUpgrader");
      this.customBinder.AddTypeExplicitlyToList("SyriFen.YA3.TeleworkerSettings", "TeleworkerSettings", "Elderix.SettingsUpgrader", "Elderix.SettingsUpgrader");
      this.customBinder.AddTypeExplicitlyToList("SyriFen.Telephony.PhoneModel", "PhoneModel", "SyriFen.Telephony", "AudioLib");

      // These entries point CalendarIntegrationType and CallType at Elderix.Communicator.Models,
      // in addition to the mappings registered above.
      this.customBinder.AddTypeExplicitlyToList("SyriFen.YA3.CalendarIntegrationType", "CalendarIntegrationType", "Elderix.Communicator.Models", "Elderix.Communicator.Models");
      this.customBinder.AddTypeExplicitlyToList("SyriFen.YA3.Calllog.CallType", "CallType", "Elderix.Communicator.Models", "Elderix.Communicator.Models");
      this.customBinder.AddTypeExplicitlyToList("SyriFen.Telephony.LineForwardInfo", "LineForwardInfo", "SyriFen.Telephony", "Elderix.SettingsUpgrader");

      // The PIM view source and the contact indexing and location types are mapped into the
      // Elderix.Communicator.PIM assembly under their old namespaces.
      this.customBinder.AddTypeExplicitlyToList("SyriFen.PIM.PIMViewSource", "PIMViewSource", "SyriFen.PIM", "Elderix.Communicator.PIM");
      this.customBinder.AddTypeExplicitlyToList("SyriFen.DesktopAssistant.PIM.ContactIndexingSettings", "ContactIndexingSettings", "SyriFen.DesktopAssistant.PIM", "Elderix.Communicator.PIM");
      this.customBinder.AddTypeExplicitlyToList("SyriFen.DesktopAssistant.PIM.ContactLocationList", "ContactLocationList", "SyriFen.DesktopAssistant.PIM", "Elderix.Communicator.PIM");
      this.customBinder.AddTypeExplicitlyToList("SyriFen.DesktopAssistant.PIM.ContactLocation", "ContactLocation", "SyriFen.DesktopAssistant.PIM", "Elderix.Communicator.PIM");
    }

    /// <summary>
    /// Writes the whole agent collection to the agents data file only if the store holds an
    /// ObservableCollection&lt;AcdAgent&gt; under this key. A serialization failure is logged and
    /// the migration carries on.
    /// </summary>
    private void MigrateAcdAgents(IJsonSerializationGateway jsonGateway, StoreService store)
    {
      ObservableCollection<AcdAgent> agents = store["ACD:Agents"] as ObservableCollection<AcdAgent>;
      if (agents != null)
      {
        try
        {
          jsonGateway.SerializeObjectToFile(ApplicationSettings.Default.AgentsDataFilePath, agents);
        }
        catch (Exception e)
        {
          this.logger.Error("Error upgrading legacy agent records.", e);
        }
      }
    }

    /// <summary>
    /// Copies general application options, then teleworker values. The first block is wrapped in
    /// one try, so an exception partway keeps the assignments already made and skips the rest of
    /// that block.
    /// </summary>
    private void MigrateApplicationSettings(StoreService store)
    {
      AppSettingsServiceSettings ysettings = store["SyriFen.YA3.AppSettingsService"] as AppSettingsServiceSettings;

      if (ysettings != null)
      {
        try
        {
          // Comes from uclang.txt. If that file is missing, an empty string is assigned.
          this.applicationSettings.LanguageCode = this.GetLanguage();

          this.applicationSettings.ShowContactImages = ysettings.showContactsDisplayPicture;

          // Only these two formats are mapped. Any other NameDisplayFormat leaves DisplayNameOrder
          // at its current value.
          switch (ysettings.DefaultNameFormat)
          {
            case NameDisplayFormat.FirstMiddleLast:
              this.applicationSettings.DisplayNameOrder = DisplayNameMethod.FirstLast;
              break;
            case NameDisplayFormat.LastFirstMiddle:
              this.applicationSettings.DisplayNameOrder = DisplayNameMethod.LastFirst;
              break;
          }

          // Builds one notification entry per screen-pop row but adds it only when no existing
          // entry has the same Extension. Example: rows for extension 201 twice and 202 once add
          // 201, skip the second 201, then add 202.
          if (ysettings.ScreenPopTable != null)
          {
            foreach (ScreenPopInfo info in ysettings.ScreenPopTable.GetAll())
            {
              var extensionType = new DestinationNotificationSettings()
              {
                Extension = info.Extension,
                CallWindowOnIncoming = info.ComWindowOnIncomingCall,
                CallWindowOnOutgoing = info.ComWindowOnOutgoingCall,
                IncomingCallPopup = info.IncomingCallPopup,
                KnowledgeMgmtPopup = info.KnowledgeManagementPopup
              };

              var exists = false;
              foreach (var destination in this.applicationSettings.DestinationCallNotifications)
              {
                if (destination.Extension == extensionType.Extension)
                {
                  exists = true;
                  break;
                }
              }

              if (!exists)
              {
                this.applicationSettings.DestinationCallNotifications.Add(extensionType);
              }
            }
          }

          this.applicationSettings.ShowMainExtMissedCalls = ysettings.DisplayOnlyMainExtensionsMissedCalls;

          this.applicationSettings.ShowAwayStatus = ysettings.idleEnabled;
          this.applicationSettings.UserInactivityPeriod = ysettings.minutesToIdle;
          this.applicationSettings.ShowChatPopup = ysettings.PopupChatWindow;
          this.applicationSettings.RecordChatHistory = ysettings.RecordChatHistory;
          this.applicationSettings.ChatReceivedFilesPath = ysettings.receivedFilesDirectory;

          // An empty or null URL clears the feed address. A malformed one makes the Uri
          // constructor throw, which the catch below logs, and ShowRssFeed is then not copied.
          this.applicationSettings.RssFeedUrl = !string.IsNullOrEmpty(ysettings.webURL) ? new Uri(ysettings.webURL) : null;
          this.applicationSettings.ShowRssFeed = ysettings.webShowWebWindow;
        }
        catch (Exception e)
        {
          this.logger.ErrorFormat("Failed to convert legacy application settings.", e);
        }
      }

      // This part is outside the try and writes to ApplicationSettings.Default, not to the
      // injected settings.
      var teleworkerSettings = store["TeleworkerSettings"] as TeleworkerSettings;
      if (teleworkerSettings != null)
      {
        ApplicationSettings.Default.TeleWorkerEnabled = teleworkerSettings.Enabled;
        ApplicationSettings.Default.TeleWorkerDN = teleworkerSettings.DN;
        ApplicationSettings.Default.TeleWorkerGatewayIP = teleworkerSettings.GatewayIP;
        int convertedValue;
        // A port string that does not parse leaves the current value unchanged; only parsed
        // integers are written.
        if (int.TryParse(teleworkerSettings.YAServerPort, out convertedValue))
        {
          ApplicationSettings.Default.TeleWorkerServerPort = convertedValue;
        }

        if (int.TryParse(teleworkerSettings.VmServerPort, out convertedValue))
        {
          ApplicationSettings.Default.TeleWorkerVmServerPort = convertedValue;
        }

        if (int.TryParse(teleworkerSettings.CollabServerPort, out convertedValue))
        {
          ApplicationSettings.Default.TeleWorkerCollabServerPort = convertedValue;
        }

        if (int.TryParse(teleworkerSettings.PresenceServerPort, out convertedValue))
        {
          ApplicationSettings.Default.TeleWorkerPresenceServerPort = convertedValue;
        }
      }
    }

    /// <summary>
    /// Returns the first line of uclang.txt, or an empty string if the file is missing. An empty
    /// file makes ReadLine return null.
    /// </summary>
    private string GetLanguage()
    {
      string languageFile = Path.Combine(this.applicationSettings.RoamingConfigDirectory, "uclang.txt");
      if (!File.Exists(languageFile))
      {
        return string.Empty;
      }

      using (TextReader file = new StreamReader(languageFile))
      {
        return file.ReadLine();
      }
    }

    /// <summary>
    /// Runs only while the store's CalendarUpgraded flag is absent or false, and writes the result
    /// to legacycalendar.xml rather than into the settings object.
    /// </summary>
    private void MigrateCalendarSettings(IWebServicesService webServicesService, StoreService store)
    {
      if ((store["CalendarUpgraded"] == null) || (!(bool)store["CalendarUpgraded"]))
      {
        if (store["SyriFen.YA3.AppSettingsService"] is AppSettingsServiceSettings settings)
        {
          try
          {
            // Each status id is kept only if its enabled flag is set and is otherwise written as
            // 0. Example: CalendarMapStatusBusyEnabled false with CalendarMapStatusBusy 5 gives
            // BusyStatusId 0.
            CalendarSettings calendarSettings = new CalendarSettings
            {
              IsAdvisoryEnabled = settings.UseCalendarAdvisory,
              IsCalStatusEnabled = settings.UseCalendarStatus,
              BusyStatusId = settings.CalendarMapStatusBusyEnabled ? settings.CalendarMapStatusBusy : 0,
              AfterBusyStatusId = settings.CalendarMapStatusBusyExitEnabled ? settings.CalendarMapStatusBusyExit : 0,
              OutOfOfficeStatusId = settings.CalendarMapStatusOOOEnabled ? settings.CalendarMapStatusOOO : 0,
              AfterOutOfOfficeStatusId = settings.CalendarMapStatusOOOExitEnabled ? settings.CalendarMapStatusOOOExit : 0,
              CalendarType = settings.calendarIntegrationType
            };
            this.WriteCalendarSettings(calendarSettings);
          }
          catch (Exception e)
          {
            this.logger.Error(e.ToString());
          }
        }
      }

      // Set whether or not the legacy settings existed, were already upgraded, or failed to write.
      this.applicationSettings.CalendarUpdated = true;
    }

    /// <summary>
    /// Merges the legacy dial cache into MappedNumbers, keyed by stored number. Example: key
    /// "5551234" already mapped gets its digits and confirmation overwritten; an unmapped key is
    /// added as a new MappedNumber.
    /// </summary>
    private void MigrateCachedNumbers(IAccountProvider accountProvider, StoreService store)
    {
      var cachedNumbers = store["SyriFen.YA3.Services.DialService.DialService"] as Dictionary<string, CachedNumber>;
      if (cachedNumbers != null)
      {
        foreach (var cache in cachedNumbers)
        {
          // Matching uses exact string equality on StoredNumber. Only the first match is updated
          // if several share the number.
          var mappedNumber = accountProvider.MappedNumbers.FirstOrDefault(n => n.StoredNumber == cache.Key);
          if (mappedNumber != null)
          {
            mappedNumber.DigitsToDial = cache.Value.NumberToDial;
            mappedNumber.Confirmed = cache.Value.Confirmed;
          }
          else
          {
            mappedNumber = new MappedNumber(cache.Key, cache.Value.NumberToDial, cache.Value.Confirmed);
            accountProvider.MappedNumbers.Add(mappedNumber);
          }
        }
      }
    }

    /// <summary>
    /// The password is migrated only when a username string exists.
    /// </summary>
    private void MigrateUserNamePassword(StoreService store)
    {
      if (store["WebServices:Username"] is string username)
      {
        this.applicationSettings.UserName = username;
        // Both Remember flags are set to false when the value is empty or whitespace, though the
        // value itself is still copied.
        this.applicationSettings.RememberUserName = !string.IsNullOrWhiteSpace(username);
        if (store["WebServices:Password"] is string password)
        {
          this.applicationSettings.Password = password;
          this.applicationSettings.RememberPassword = !string.IsNullOrWhiteSpace(password);
        }
      }
    }

    /// <summary>
    /// A key that holds something other than KMIndexSettings throws and stops the remaining
    /// configuration-settings steps. A missing key is skipped without error.
    /// </summary>
    private void MigrateKMIndexSettings(StoreService store)
    {
      var settings = store["SyriFen.KMCore.KMService"] as KMIndexSettings;
      if (settings == null && store.ContainsKey("SyriFen.KMCore.KMService"))
      {
        throw new ApplicationException("Could not import KMIndexSettings.");
      }

      if (settings != null)
      {
        this.applicationSettings.KMSettings = settings;
      }
    }

    private void MigratePIMSourceSettings(StoreService store)
    {
      // This is a hard cast, so a value that is not an ICollection throws InvalidCastException
      // here rather than reaching the null check.
      var sources = (ICollection)store["PIMSources"];
      if (sources == null && store.ContainsKey("PIMSources"))
      {
        throw new ApplicationException("Could not convert PIMSources.");
      }

      if (sources != null)
      {
        // Each element is cast to PIMViewSource by the loop itself, outside the per-item try. Only
        // failures inside GetData or Add are logged and skipped.
        foreach (PIMViewSource source in sources)
        {
          try
          {
            this.applicationSettings.PIMSources.Add(source.GetData());
          }
          catch (Exception exc)
          {
            this.logger.Error(exc);
          }
        }
      }
    }

    /// <summary>
    /// Unlike the PIM source migration, there is no per-item catch, so one failing GetData stops
    /// the loop and propagates.
    /// </summary>
    private void MigrateContactImportSettings(StoreService store)
    {
      var contactLocationList = store["ContactImport.ContactLocations"] as ContactLocationList;
      if (contactLocationList == null && store.ContainsKey("ContactImport.ContactLocations"))
      {
        throw new ApplicationException("Could not convert ContactImportSettings.");
      }

      if (contactLocationList != null)
      {
        foreach (ContactLocation contactLocation in contactLocationList)
        {
          this.applicationSettings.ContactImportSettings.Add(contactLocation.GetData());
        }
      }
    }

    /// <summary>
    /// The legacy indexing settings are converted with GetData. The last-indexed time is applied
    /// only when the store holds a DateTime under its own key.
    /// </summary>
    private void MigrateContactIndexingSettings(StoreService store)
    {
      var settings = store["UCA3ContactIndexingSettings"] as ContactIndexingSettings;
      if (settings == null && store.ContainsKey("UCA3ContactIndexingSettings"))
      {
        throw new ApplicationException("Could not convert ContactIndexingSettings");
      }

      if (settings != null)
      {
        this.applicationSettings.ContactIndexingSettingsData = settings.GetData();
        var lastIndexed = store["ContactIndexing::LastIndexed"];
        // Values of other types, including strings that look like dates, are ignored.
        if (lastIndexed is DateTime dateTime)
        {
          this.applicationSettings.ContactIndexingSettingsData.LastIndexed = dateTime;
        }
      }
    }

    /// <summary>
    /// The stored value is copied only when it is a boxed long. Any other type, including int,
    /// leaves NotesIntegrationDateTicks unchanged.
    /// </summary>
    private void MigrateNotesIntegrationTimeSetting(StoreService store)
    {
      var storedDate = store["Note8IntegrationDate"];
      if (storedDate is long dateTicks)
      {
        this.applicationSettings.NotesIntegrationDateTicks = dateTicks;
      }
    }

    /// <summary>
    /// Copies the three audio device selections from the legacy application settings. A missing
    /// entry returns before touching anything.
    /// </summary>
    private void MigrateSoftPhoneSettings(StoreService store)
    {
      var ysettings = store["SyriFen.YA3.AppSettingsService"] as AppSettingsServiceSettings;

      if (ysettings == null)
      {
        return;
      }

      try
      {
        this.applicationSettings.SoundMicrophone = ysettings.audioInputDevice;
        this.applicationSettings.SoundSpeaker = ysettings.audioOutputDevice;
        this.applicationSettings.SoundAlert = ysettings.audioAlertDevice;
      }
      catch (Exception e)
      {
        this.logger.ErrorFormat("Failed to convert legacy softphone settings.", e);
      }
    }

    /// <summary>
    /// Migrates the preferred USB headset and its per-device button configurations, both into
    /// string-based settings.
    /// </summary>
    private void MigrateHeadsetSettings(StoreService store)
    {
      var ysettings = store["SyriFen.YA3.AppSettingsService"] as AppSettingsServiceSettings;

      if (ysettings == null)
      {
        return;
      }

      try
      {
        var devicePath = store["PreferredUSBDevicePath"] as string;
        var device = store["PreferredUSBDevice"] as IHidDeviceInformation;
        // The preferred headset is stored as product name and device path, and only when both
        // store entries have the expected types.
        if ((devicePath != null) && (device != null))
        {
          this.applicationSettings.HeadsetPreferred = Tuple.Create(device.ProductName, devicePath);
        }

        // Each dictionary pair maps device information to a configuration. The configuration is
        // turned into an XML string and stored with the device's identifiers in a UsbDevice
        // record.
        var configDictionary = store["HidUserConfigurations"] as HidDeviceConfigurationsDictionary;
        if (configDictionary != null)
        {
          var devices = new UsbDevices();
          foreach (var pair in configDictionary)
          {
            var deviceInformation = pair.Key;
            var bytes = pair.Value.SerializeToXmlString();
            var usbDevice = new UsbDevice
            {
              id = deviceInformation.DeviceId,
              name = deviceInformation.VendorName,
              description = deviceInformation.ProductName,
              vendorId = (int)deviceInformation.VendorId,
              vendorName = deviceInformation.VendorName,
              productId = (int)deviceInformation.ProductId,
              productName = deviceInformation.ProductName,
              configuration = bytes
            };
            devices.Add(usbDevice);
          }

          // The whole device list becomes one XML string in HeadsetButtonMappings. If an exception
          // happens earlier, the preferred headset already set stays in place.
          var serializer = new XmlSerializer(typeof(UsbDevices));
          using (var writer = new StringWriter())
          {
            serializer.Serialize(writer, devices);
            this.applicationSettings.HeadsetButtonMappings = writer.ToString();
          }
        }
      }
      catch (Exception e)
      {
        this.logger.ErrorFormat("Failed to convert legacy softphone settings.", e);
      }
    }

    /// <summary>
    /// Writes teleworker values into the injected settings. Any port that does not parse falls back
    /// to its fixed default.
    /// </summary>
    private void MigrateTeleworkerSettings(StoreService store)
    {
      if (store["TeleworkerSettings"] is TeleworkerSettings ysettings)
      {
        this.applicationSettings.TeleWorkerEnabled = ysettings.Enabled;
        this.applicationSettings.TeleWorkerDN = ysettings.DN;
        this.applicationSettings.TeleWorkerMAC = ysettings.MAC;
        this.applicationSettings.TeleWorkerGatewayIP = ysettings.GatewayIP;
        // Example: YAServerPort "abc" gives 36005, and "36010" gives 36010.
        this.applicationSettings.TeleWorkerServerPort = this.ConvertPort(ysettings.YAServerPort, 36005);
        this.applicationSettings.TeleWorkerCollabServerPort = this.ConvertPort(ysettings.CollabServerPort, 37000);
        this.applicationSettings.TeleWorkerVmServerPort = this.ConvertPort(ysettings.VmServerPort, 36006);
        this.applicationSettings.TeleWorkerPresenceServerPort = this.ConvertPort(ysettings.PresenceServerPort, 36007);
      }
    }

    /// <summary>
    /// Returns the parsed port, or defaultValue when settingValue is null, empty or not an integer.
    /// </summary>
    private int ConvertPort(string settingValue, int defaultValue)
    {
      int convertedValue = defaultValue;
      // TryParse sets convertedValue to 0 on failure, which is why the failure path returns
      // defaultValue rather than convertedValue.
      if (int.TryParse(settingValue, out convertedValue))
      {
        return convertedValue;
      }

      return defaultValue;
    }

    /// <summary>
    /// Replaces the launch pad contents only when the legacy store holds a root DashboardGroup.
    /// Without it, the existing items are left untouched.
    /// </summary>
    private void MigrateDashboardItems(ILaunchPadProvider launchPadProvider, StoreService store)
    {
      var dashboardGroup = store["SyriFen.YA3.Services.DashboardService.DashboardService::launchpadGroups"] as DashboardGroup;
      if (dashboardGroup != null)
      {
        // Existing items are cleared first so that migrated entries are not appended to them.
        launchPadProvider.LaunchPadItems.Clear();

        // At each level, sub-groups are added before plain items, and top-level members get a null
        // Parent.
        foreach (var subGroup in dashboardGroup.Groups)
        {
          this.AddDashboardGroup(launchPadProvider, launchPadProvider.LaunchPadItems, subGroup, null);
        }

        foreach (var item in dashboardGroup.Items)
        {
          this.AddDashboardItem(launchPadProvider, launchPadProvider.LaunchPadItems, item, null);
        }
      }
    }

    /// <summary>
    /// Adds the group to the collection before recursing, then fills its own Items depth-first with
    /// this group as Parent. Nesting follows the legacy tree at any depth.
    /// </summary>
    private void AddDashboardGroup(ILaunchPadProvider launchPadProvider, ICollection<ILaunchPadMember> collection, DashboardGroup group, ILaunchPadMember parent)
    {
      var launchpadGroup = new LaunchPadGroup(launchPadProvider, group.Id, group.Name)
      {
        Parent = parent
      };
      collection.Add(launchpadGroup);

      foreach (var subGroup in group.Groups)
      {
        this.AddDashboardGroup(launchPadProvider, launchpadGroup.Items, subGroup, launchpadGroup);
      }

      foreach (var item in group.Items)
      {
        this.AddDashboardItem(launchPadProvider, launchpadGroup.Items, item, launchpadGroup);
      }
    }

    /// <summary>
    /// Maps the legacy action id to a launch pad type. Unrecognised ids, including different
    /// casing, become Unknown, but the item is still added with its target.
    /// </summary>
    private void AddDashboardItem(ILaunchPadProvider launchPadProvider, ICollection<ILaunchPadMember> collection, DashboardItem item, ILaunchPadMember parent)
    {
      var type = LaunchPadItemType.Unknown;
      switch (item.ActionId)
      {
        case "DialNumber":
          type = LaunchPadItemType.Call;
          break;
        case "BrowseUrl":
          type = LaunchPadItemType.Browse;
          break;
        case "RunProgram":
          type = LaunchPadItemType.Program;
          break;
        case "ExploreFolder":
          type = LaunchPadItemType.Folder;
          break;
      }

      var launchpadItem = new LaunchPadItem(launchPadProvider, item.Id, item.Name, type, item.Target)
      {
        Parent = parent
      };
      collection.Add(launchpadItem);
    }

    /// <summary>
    /// Same pattern as the dashboard migration: clear only when a root ShortcutGroup exists, then
    /// add groups before items at each level.
    /// </summary>
    private void MigrateQuickTransferItems(IQuickTransferProvider quickTransferProvider, StoreService store)
    {
      var shortcutGroup = store["SyriFen.YA3.Services.ShortcutService.ShortcutService::shortcutGroups1"] as ShortcutGroup;
      if (shortcutGroup != null)
      {
        quickTransferProvider.QuickTransferItems.Clear();

        foreach (var subGroup in shortcutGroup.Groups)
        {
          this.AddQuickTransferGroup(quickTransferProvider, quickTransferProvider.QuickTransferItems, subGroup, null);
        }

        foreach (var item in shortcutGroup.Items)
        {
          this.AddQuickTransferItem(quickTransferProvider, quickTransferProvider.QuickTransferItems, item, null);
        }
      }
    }

    /// <summary>
    /// Adds the group first, then recurses into its sub-groups and items with this group as their
    /// Parent.
    /// </summary>
    private void AddQuickTransferGroup(IQuickTransferProvider quickTransferPadProvider, ICollection<IQuickTransferMember> collection, ShortcutGroup group, IQuickTransferMember parent)
    {
      var qtGroup = new QuickTransferGroup(quickTransferPadProvider, group.Id, group.Name)
      {
        Parent = parent
      };
      collection.Add(qtGroup);

      foreach (var subGroup in group.Groups)
      {
        this.AddQuickTransferGroup(quickTransferPadProvider, qtGroup.Items, subGroup, qtGroup);
      }

      foreach (var item in group.Items)
      {
        this.AddQuickTransferItem(quickTransferPadProvider, qtGroup.Items, item, qtGroup);
      }
    }

    /// <summary>
    /// Only the exact strings "Speed Dial" and "Feature Code" get a known type; anything else stays
    /// Unknown.
    /// </summary>
    private void AddQuickTransferItem(IQuickTransferProvider quickTransferProvider, ICollection<IQuickTransferMember> collection, ShortcutItem item, IQuickTransferMember parent)
    {
      var type = QuickTransferItemType.Unknown;
      switch (item.ActionId)
      {
        case "Speed Dial":
          type = QuickTransferItemType.SpeedDial;
          break;
        case "Feature Code":
          type = QuickTransferItemType.FeatureCode;
          break;
      }

      var transferType = ButtonItems.Unsupervised;
      // The transfer type text is parsed only for speed dials. A parse failure is logged, not
      // thrown.
      if (type == QuickTransferItemType.SpeedDial && !Enum.TryParse(item.TransferType, out transferType))
      {
        this.logger.WarnFormat("Transfer type '{0}' for contact {1} is not valid. Defaulting to Unsupervised transfer.", item.TransferType, item.Name);
      }

      // A linked contact's UUID overrides item.ID and also fills ContactUUID. Speed dials get
      // empty Details and the parsed transfer type; other types keep their Target and get
      // Favorite. Example: a "Feature Code" item with target "*72" gets Details "*72" and
      // TransferType Favorite.
      var qt = new QuickTransferItem(quickTransferProvider)
      {
        ID = item.Contact != null && item.Contact.Contact != null ? item.Contact.Contact.UUID : item.ID,
        Name = item.Name,
        Details = (type == QuickTransferItemType.SpeedDial) ? string.Empty : item.Target,
        Type = type,
        TransferType = (type == QuickTransferItemType.SpeedDial) ? transferType : ButtonItems.Favorite,
        ContactUUID = item.Contact != null && item.Contact.Contact != null ? item.Contact.Contact.UUID : string.Empty
      };

      // Parent is assigned before the item is added, matching how groups and launch pad members
      // are built.
      qt.Parent = parent;
      collection.Add(qt);
    }
  }
}
