/*
 * Represents the program's named locks as LockHelper objects. Each object carries an ID from a
 * fixed enumeration, the ID's name as text, an optional peer LockHelper, a debug flag and an
 * ordering rank. The rank is read from a static ID-to-order table when the instance is
 * constructed, so an entry counts only if it is already in the table at that moment. Otherwise
 * Order stays -1. The instance itself is the monitor object for Pulse and PulseAll, and a static
 * helper compares stack frames by source file and line.
 */
using System;
using System.Text;
using System.Collections.Generic;
using System.Threading;
using System.Diagnostics;
using Common.Logging;


namespace SyriFen.Utilities
{ 
	/// <summary>
	/// The instance doubles as the monitor object. Pulse and PulseAll signal on this, so any code
	/// that waits or locks for those signals must use this LockHelper itself rather than some other
	/// object.
	/// </summary>
	public class LockHelper
	{
        /// <summary>
        /// Members get implicit int values counting from 0 in declaration order. Inserting a member
        /// anywhere but the end of the main list shifts the value of every later member. The
        /// aliases at the bottom still follow their targets, because they name them rather than
        /// giving numbers.
        /// </summary>
        public enum ID
        {
            /// <summary>
            /// _Thread_UI has value 0, which is also default(ID), the value an ID field holds until
            /// it is set.
            /// </summary>
            _Thread_UI,
	        ACDViewModel_deviceLock,
	        ActionListService_lockCommandsList,
            ActionListService_lockStart,
	        ActiveCallDistributionAgent_syncLock,
	        AdvisoryMessageService_syncLock,
	        AdvisoryMessageService_typeLock,
	        App_sync,
            AppEventLogger_typeLock,
	        Application_FeatureTable_featureTableLock,
	        Application_UIThread_syncLock,
	        AppSettingsService_syncLock,
            AppSettingsService_typeLock,

	        AssociationManager_syncLock,
	        AttachSite_syncLock,
            BaseAddressBookItem_syncLock,
	        BasePIMSource_sync,
	        BootManager_typeLock,
	        ButtonConfiguration_syncLock,
	        ButtonConfiguration_syncLock_peeredLockAuthority,
	        CalendarAdvisoryManager_advisoryLock,
	        CalendarAdvisoryManager_buildScheduleLock,
	        CalendarAdvisoryManager_currentAdvisoryLock,
	        CalendarAdvisoryManager_pollLotusNotesLock,
	        CalendarAdvisoryManager_rebuildLock,
	        CalendarAdvisoryManager_startBuildThreadLock,
	        CalendarAdvisoryManager_startLock,
	        CalendarAdvisoryManager_stopCalendarLock,
	        CalendarConfig_Sync,
	        CalendarStatusTriggers_syncLock,
	        CalendarStatusTriggers_typeLock,

	        CallAnnotation_syncLock,
	        CallData_syncLock,
	        CallForwardPolicyUpdateService_syncLock,
	        CallForwardProfilesService_syncLock,
	        CallForwardProfilesService_typeLock,
	        CallLogAnalyzer_lockMetrics,
	        CallLogAnalyzer_prevFreqCalledContactsListSync,
	        CallLogCursor_syncLock,
	        CallLogEntry2_syncLock,
	        CallLogFilter_syncLock,
	        CallLogService_Call_syncLock,
	        CallLogService_syncLock,
	        CallLogView_syncLock,
	        CallRegister_typeLock,
	        ChatLogWindowController_syncLock,
	        ChatSession_chatLogWriteLock,
	        ChatSession_messageLogLock,
	        ChatSession_syncLock,
	        ChatWindowControllerWPF_syncLock,
	        CollaborationServiceProxy_LockObjType,
	        CollaborationServiceProxy_syncLock,
	        CommunicationWindowController_mapCallToWindowLock,
	        CommunicationWindowController_syncLock,

	        ComThread_sync,
	        ConferenceMaker_syncLock,
	        ConsoleWindowViewModel_syncLock,
	        Contact_syncLock,
	        ContactDisplaySettingsService_syncLock,
	        ContactDisplaySettingsService_typeLock,
	        ContactImportChecker_typeLock,
	        ContactImportCheckerAdapter_synchObject,
	        ContactIterator_sync,
	        ContactsListener_imageQueueSyncLock,
	        ContactManager_allContactsLock,
	        ContactManager_allGroupsLock,
	        ContactManager_lockingObject,
	        ContactResolverService_listOfRequestsLock,
	        ContactResolverService_lockObj,
	        ContactResolverService_typeLock,
	        ContactsService_typeLock,
            CorporateContactsSyncService_syncLock,
            CorporateContactsSyncService_typeLock,
	        DashboardService_syncLock,
	        DatabaseStoreService_syncLock,
	        DatabaseStoreService_typeLock,
	        DatabaseStoreServiceNextID_syncLock,
	        DBIDMaker_typeLock,
	        Device_syncLock,
	        DiagnosticsUpdateService_typeLock,
	        DialableSources_PIMChangedLock,
	        DialService_lockingObjects,
	        DialService_syncLock,
	        DisplayContactHelper_helpersLock,
	        Document_typeLock,
	        DynamicStatusWindow_syncLock,

	        EncryptionService_syncLock,
            ErrorReportingService_syncLock,
	        ErrorReportingService_typeLock,
	        EventBroker_syncRoot,
	        EventLogger_syncLock,

	        FastBootManager_instanceTableLock,
	        FastBootManager_typeLock,
	        FeatureEnablerService_typeLock,
	        FileSystemDataSource_typeLock,
	        Framework_FeatureTable_featureTableLock,

	        HelpService_syncLock,
	        HelpService_typeLock,
	        HidActionService_syncLock,
	        HidActionService_typeLock,
	        HidController_pendingButtonPressSync,
	        HidControllerBase_syncLock,
	        HidDevice_syncObject,
	        HidService_syncLock,
	        HidService_timerLock,
	        HistoryListViewController_syncLock,

	        IdleService_syncLock,
	        IDMaker_typeLock,
	        Images_imagesLock,
	        ImagesWPF_imagesLock,
	        ItemIterator_sync,

	        KMContactDisplayModule_syncLock,
	        KMIndex_syncLock,
	        KMSearchIDMaker_typeLock,
	        KMService_syncLock,
	        KMWindowController_syncLock,
	        KMWindowLauncher_syncLock,

	        LanguageService_syncLock,
	        Library_Registry_syncLock,
	        Library_Store_syncLock,
	        Library_UIThread_syncLock,
	        Line_callLock,
	        Line_syncLock,
	        LocalizationHelper_syncObject,

	        MailslotClientService_typeLock,
	        MainWindow_syncLock,
	        MainWindowController_syncLock,
            MessageEntry_syncLock,
            MessagesViewModel_syncLock,
            MessageService_resynchLock,
            MessageService_syncLock,
            MitaiCall_callControlOperationFailedLock,
            MitaiCall_cblock,
            MitaiCall_eventsLock,
            MitaiEventPump_clientsLock,
	        MiTaiProxyClient_syncLock,
	        Monitor_syncLock,
	        MSNMessengerService_syncLock,
	        MSNMessengerService_typeLock,

	        NetworkMonitoringAgent_syncLock,
	        NetworkMonitoringAgent_typeLock,
	        SyriFen_DesktopAssistant_PIM_RichQueue_sync,

	        OfflineService_syncLock,

	        PerformanceViewer_syncLock,
	        PhoneConfiguration_buttonConfig_peeredLockAuthority,
	        PhoneConfiguration_buttonConfigurationsLock,
	        PhoneConfiguration_syncLock,
	        PhoneConnectionService_activelyConnectedPhoneLock,
	        PhoneConnectionService_phoneErrorLock,
	        PIMConfig_hashLock,
	        PIMConfig_hashLock_peeredLockAuthority,
	        PIMIndex_lockObj,
	        PIMSource_ConfigSync,
	        PIMSource_Sync,
	        PIMSynchronizerService_jobsLock,
	        PIMSynchronizerService_poolLock,
	        PIMSynchronizerService_typeLock,
	        PIMView_boundSourcesLock,
	        PIMViewObject_syncSources,
	        PIMViewObject_syncViews,
	        PIMViewSource_syncLock,
	        PopupWindowController_pendingIncomingCallsList,
	        PopupWindowController_syncLock,
	        PowerService_syncLock,
	        PrefRoutingListManager_syncLock,
	        PresenceService_syncLock,
	        PresenceService_typeLock,
	        PrettyConsoleTraceListener_sync,
	        PropertySheetManager_syncLock,

	        QLListBox_syncLock,
	        QueuedChatProcessor_lockObject,
	        QueuedPresenceProcessor_lockObject,

	        RecordingService_syncLock,
	        ResouceDictionaryManager_threadingLock,
	        Results_syncLock,
	        RichQueue_readingSync,
	        RichQueue_sync,
	        RichQueue_writingSync,
	        RingtoneService_syncLock,

	        Semaphore_sync,
	        ShortcutService_syncLock,
	        SideIndex_sync,
	        SingletonChecker_syncLock,
	        SipListener_syncLock,
	        SoftPhoneMitaiCall_sync,
	        Sound_deviceListsLock,
	        Sound_syncLock,
	        Sound_typeLock,
	        SslTunnerService_syncObj,
	        StatusManagerService_destinationListLock,
	        StatusManagerService_prefRoutingListLock,
	        StatusManagerService_statusListLock,
	        StatusManagerService_syncLock,
	        StatusManagerService_typeLock,
	        StatusManagerUpdateService_syncLock,
	        StatusPanelViewModel_syncLock,
	        StatusUsageTrackerTable_syncLock,
	        StoreService_typeLock,
	        SwitchBase_monitorsLock,
	        SwitchBase_syncLock,

	        TelephonyAvailabilityMonitor_syncLock,
	        TelephonyService_syncLock,
	        TimedLockTester_test1,
	        TimedLockTester_test2,
	        TimedLockTesterObj_objLock,
	        TimedLockTesterObj_parent,
	        TimerService_syncLock,
	        TrayIcon_guiLock,
	        TrayIcon_listMissedCallsLock,

	        UCSMiTAIdotNETRemotedLite_callControlFailedLock,
	        UCSMiTAIdotNETRemotedLite_typeLock,
	        UIThread_typeLock,
	        UserAccountService_syncLock,
	        UserAccountService_typeLock,
	        Utilities_Registry_syncLock,
	        Utilities_Store_syncLock,

	        VersionCheckerService_typeLock,
	        VoiceMailListener_messagesLock,
	        VoiceMailListener_typeLock,

	        WebServicesService_LockObj,
	        WebServicesService_LockObjType,
	        ValroVanClientService_syncLock,
	        ValroVanClientService_syncObj,
	        ValroVanClientService_typeLock,
	        ValroVanService_handlingPresence,
	        ValroVanService_lockObj,
	        ValroVanService_lockObjLostConnection,
	        ValroVanService_lockObjReconnect,
	        ValroVanService_mapChatSessionsLock,
	        ValroVanService_mapToContactsLock,
	        WrapPanelAbstraction__syncRoot,

	        YAActionsRepositoryService_syncLock,
	        YAActionsRepositoryService_typeLock,

	        /// <summary>
	        /// These two come after the alphabetical block, so ResourceDictionaryManager holds the
	        /// highest value of any member.
	        /// </summary>
	        CalendarAdvisoryManager_buildScheduleLockTimeout,
            ResourceDictionaryManager,

            // Names other parts use for the locks above.
            CallLog_Call = CallLogService_Call_syncLock,
            /// <summary>
            /// Each alias has the same underlying value as its target, so the two names compare
            /// equal. ToString on such a value may return either name, and this affects Source and
            /// ToString output for these IDs.
            /// </summary>
            DialService = DialService_syncLock,
            DialServiceObjects = DialService_lockingObjects,
            HIDCONTROLLER = HidControllerBase_syncLock,
            HIDCONTROLLERPENDINGBUTTONPRESS = HidController_pendingButtonPressSync,
            HIDDEVICE = HidDevice_syncObject,
            HIDSERVICEDEVICE = HidService_syncLock,
            HIDSERVICESETTIMEOUT = HidService_timerLock,
            Sound_DeviceListsLock = Sound_deviceListsLock,
            Sound_StaticLock = Sound_typeLock,
            Sound_SyncLock = Sound_syncLock,
        }

        /// <summary>
        /// Rank taken from _idToOrder for this lock's ID, fixed once the constructor has run.
        /// </summary>
        public int Order { get; private set; }
        public ID Id { get; private set; }
		/// <summary>
		/// Optional second LockHelper linked to this one; null when the one-argument constructor is
		/// used.
		/// </summary>
		public LockHelper PeeredLockingAuthority {get; private set;}
		/// <summary>
		/// Text form of the ID captured at construction; see the enum note for how aliased IDs
		/// print.
		/// </summary>
		public string Source {get; private set;}
        /// <summary>
        /// False unless the three-argument constructor is called with true.
        /// </summary>
        public bool PrintDebug { get; private set; }

        /// <summary>
        /// Chains to the full constructor with no peer and debug off.
        /// </summary>
        public LockHelper(ID id)
        : this(id, null, false)
        {
        }

        /// <summary>
        /// Like the one-argument form, but stores the given peer.
        /// </summary>
        public LockHelper(ID id, LockHelper peeredLockingAuthority)
        : this(id, peeredLockingAuthority, false)
        {
        }

        /// <summary>
        /// Each instance keeps its own logger reference, obtained under the LockHelper type's name.
        /// </summary>
        private readonly ILog logger = LogManager.GetLogger<LockHelper>();
        /// <summary>
        /// All constructors end here. No argument is checked, so a null peer is simply stored.
        /// </summary>
        public LockHelper(ID id, LockHelper peeredLockingAuthority, bool printDebug)
        {
            // For example, ID.Contact_syncLock gives Source "Contact_syncLock".
            this.Source = id.ToString();
            this.Id = id;
            this.PeeredLockingAuthority = peeredLockingAuthority;
            this.PrintDebug = printDebug;

            // The lookup happens only once, here. Entries added to or changed in _idToOrder later
            // do not reach instances that already exist.
            if (_idToOrder.ContainsKey(id)) this.Order = _idToOrder[id];
            else                            this.Order = -1;
        }

		private static bool SameStackFrame( StackFrame f1, StackFrame f2 )
		{
			// Catches the identical object and the case where both arguments are null.
			if( f1 == f2 ) return true;
			// Exactly one null argument can never match.
			if( f1 == null || f2 == null ) return false;

			String fn1 = f1.GetFileName();
			// A frame without file information matches only its own identical object, which the
			// first check already caught.
			if( fn1 == null ) return false;
			if( !fn1.Equals(f2.GetFileName()) ) return false;

			if( f1.GetFileLineNumber() != f2.GetFileLineNumber() ) return false;
			return true;
		}

        /// <summary>
        /// Shared by all instances and read by every constructor. An ID with no entry here gets
        /// Order -1.
        /// </summary>
        private static Dictionary<ID, int> _idToOrder = new Dictionary<ID, int>();


        /// <summary>
        /// For example, a lock built with ID.Contact_syncLock and no table entry prints
        /// "LockHelper: (order assigned=-1) Contact_syncLock".
        /// </summary>
        public override String ToString()
        {
            StringBuilder dat = new StringBuilder();

            dat.Append("LockHelper: ");
            dat.Append("(order assigned=").Append(Order);
            // Uses Id directly rather than Source, so an aliased ID could print a different name
            // than the one stored in Source.
            dat.Append(") ").Append(Id.ToString());

            return dat.ToString();
        }


        public static void DumpDependencyCode()
        {
        }

		/// <summary>
		/// Wakes one thread blocked in Monitor.Wait on this instance. The caller must hold this
		/// instance's monitor, or Monitor throws SynchronizationLockException.
		/// </summary>
		public void Pulse()
		{
			Monitor.Pulse(this);
		}

		/// <summary>
		/// Wakes every thread waiting on this instance, with the same need to hold its monitor
		/// first.
		/// </summary>
		public void PulseAll()
		{
			Monitor.PulseAll(this);
		}
	}
}
