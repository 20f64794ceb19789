/*
 * Exposes Outlook stores, folders, items and today's calendar entries to a WCF client through one
 * shared service instance, using RDO objects underneath. The constructor logs on, records each
 * store's Deleted Items and Suggested Contacts folder ids, and fills storeCache. Later calls walk
 * those caches with first/next pairs. Their position lives either in fields or inside cached COM
 * collections, so a First call must come before the matching Next calls. CreateSession keeps one
 * session per managed thread, and collections are cached by id for the life of the instance, while
 * the change handlers forward events to the channel captured by SubscribeToEvents.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.ServiceModel;
using System.Threading;
using System.Threading.Tasks;
using Common.Logging;
using Elderix.OutlookContracts;
using Redemption;
using Task = System.Threading.Tasks.Task;

namespace Elderix.OutlookServices
{
    [ServiceBehavior(InstanceContextMode = InstanceContextMode.Single)]
    public sealed partial class OutlookService : IOutlookService, IDisposable
    {
        /// <summary>
        /// Maps a folder EntryID to its RDOFolder and is filled by GetParent. A lookup that finds
        /// no folder is not stored, so it is tried again on the next call.
        /// </summary>
        private readonly Dictionary<string, RDOFolder> parentCache = new Dictionary<string, RDOFolder>();
        /// <summary>
        /// Holds child-folder collections keyed by folder id or store id. GetOutlookStore seeds it
        /// under the store id so that GetFirstFolder(storeId) starts at that store's top level. The
        /// cached RDOFolders object also carries the GetFirst/GetNext position between calls.
        /// </summary>
        private readonly Dictionary<string, RDOFolders> foldersCache = new Dictionary<string, RDOFolders>();
        /// <summary>
        /// Holds item collections keyed by folder id. Because the same RDOItems is returned each
        /// time, its GetFirst/GetNext position persists between GetFirstItem and GetNextItem.
        /// </summary>
        private readonly Dictionary<string, RDOItems> itemsCache = new Dictionary<string, RDOItems>();
        /// <summary>
        /// Holds the stores opened in the constructor, keyed by EntryID. GetFirstStore and
        /// GetNextStore walk its values by position, and GetFolderFromId tries each key as a
        /// fallback store id.
        /// </summary>
        private readonly Dictionary<string, RDOStore> storeCache = new Dictionary<string, RDOStore>();
        /// <summary>
        /// Holds contact-folder tables per store id. They are created lazily by the address-folder
        /// methods and never rebuilt, so each table's cursor carries across calls.
        /// </summary>
        private readonly Dictionary<string, FolderTable> folderTablesCache = new Dictionary<string, FolderTable>();
        /// <summary>
        /// Holds one RDOSession per managed thread id. CreateSession adds entries on first use, and
        /// Dispose releases and clears them.
        /// </summary>
        private readonly Dictionary<int, RDOSession> sessionCache = new Dictionary<int, RDOSession>();
        /// <summary>
        /// Holds the Deleted Items folder ids of non-public stores. GetItemById sets Deleted on an
        /// item whose parent id appears here.
        /// </summary>
        private readonly List<string> trashFolderIds = new List<string>();
        private readonly string defaultProfileName;
        /// <summary>
        /// Thread ids whose session was created with forDnD set; the shown code only adds to this
        /// list.
        /// </summary>
        private readonly List<int> dndThreads = new List<int>();
        private readonly ILog logger;
        private readonly List<string> suggestedContactsFolderIds = new List<string>();
        /// <summary>
        /// Read from the diagnostics configuration. When it is off, public folder stores are left
        /// out of storeCache at startup.
        /// </summary>
        private readonly BooleanSwitch enablePublicFoldersBooleanSwitch = new BooleanSwitch("EnablePublicFolders",
            "This switch enables access to public folders.");

        private RDOStore defaultStore;
        /// <summary>
        /// Zero-based position into storeCache.Values for the store cursor.
        /// </summary>
        private int currentStoreIndex;
        private RDOFolder2 calendarFolder;
        private RDOItems calendarItems;
        private RDOItems todaysCalendar;
        /// <summary>
        /// One-based position into todaysCalendar, matching RDOItems indexing.
        /// </summary>
        private int currentTodaysCalendarIndex;
        private ICallbacks callbacks;
        /// <summary>
        /// Read with VolatileRead by the public methods; when it reads 1 they return null or false
        /// without touching MAPI.
        /// </summary>
        private int exitLock;

        /// <summary>
        /// Every exception during startup is logged and swallowed, so the instance can exist with
        /// empty caches and a null defaultStore. Later calls then fail inside their own catch
        /// blocks and return null.
        /// </summary>
        public OutlookService()
        {
            logger = LogManager.GetLogger<OutlookService>();

            try
            {
                // Runs on the constructing thread, so this session is cached under that thread's
                // id without the DnD setup.
                RDOSession session = CreateSession();

                if (session != null)
                {
                    // IntPtr is 8 bytes in a 64-bit process and 4 bytes in a 32-bit one.
                    bool is64Bit = IntPtr.Size == 8;
                    logger.InfoFormat("Outlook version {0} {1}", session.OutlookVersion, is64Bit ? "x64" : "x86");

                    // Wrapped on its own so that a failure reading the connection mode is only
                    // logged and store setup still goes on.
                    try
                    {
                        logger.InfoFormat("Connection mode is {0}", session.ExchangeConnectionMode);
                    }
                    catch (Exception exc)
                    {
                        logger.Error(exc);
                    }

                    defaultProfileName = session.Profiles.DefaultProfileName;

                    // RDO collections are one-based, so the loop runs from 1 to Count. Each store
                    // has its own try, so a failing store is skipped and the remaining ones still
                    // load.
                    for (int i = 1; i <= session.Stores.Count; i++)
                    {
                        try
                        {
                            RDOStore store = session.Stores[i];
                            bool isPublic = IsPublic(store);

                            // Public folder stores are skipped entirely unless the
                            // EnablePublicFolders switch is on.
                            if (isPublic && !enablePublicFoldersBooleanSwitch.Enabled)
                            {
                                continue;
                            }

                            // Default-folder lookups are made only for non-public stores, so
                            // public stores add no trash or suggested-contacts ids.
                            if (!isPublic)
                            {
                                var deleteItems = store.GetDefaultFolder(rdoDefaultFolders.olFolderDeletedItems);

                                if (deleteItems != null)
                                {
                                    trashFolderIds.Add(deleteItems.EntryID);
                                }

                                var suggestedContacts = store.GetDefaultFolder(rdoDefaultFolders.olFolderSuggestedContacts);

                                if (suggestedContacts != null)
                                {
                                    suggestedContactsFolderIds.Add(suggestedContacts.EntryID);
                                }
                            }

                            // The store is subscribed for contact changes first and then cached.
                            // It reaches storeCache only if every step above succeeded.
                            string storeId = store.EntryID;
                            SubscribeToStore(store);
                            storeCache[storeId] = store;
                        }
                        catch (Exception exc)
                        {
                            logger.Error(exc);
                        }
                    }

                    // Set after the loop so the calendar setup can use the default store. The
                    // today's-calendar methods depend on the calendarFolder prepared here.
                    defaultStore = session.Stores.DefaultStore;
                    CreateCalendarFolder();
                }
            }
            catch (Exception exc)
            {
                logger.Error(exc);
            }
        }

        /// <summary>
        /// Returns the name read in the constructor; it is null if startup failed before reaching
        /// that line.
        /// </summary>
        public string GetDefaultProfileName()
        {
            return defaultProfileName;
        }

        /// <summary>
        /// Resets the store cursor and returns the first cached store. It returns null when
        /// storeCache is empty, when exitLock is set, or on error.
        /// </summary>
        public OutlookStore GetFirstStore()
        {
            if (Thread.VolatileRead(ref exitLock) == 1)
            {
                return null;
            }

            try
            {
                if (storeCache.Count == 0)
                {
                    return null;
                }

                currentStoreIndex = 0;

                // The post-increment leaves currentStoreIndex at 1, which points GetNextStore at
                // the second store. ElementAt walks the values in enumeration order, and that
                // order stays fixed while storeCache is not modified.
                RDOStore rdoStore = storeCache.Values.ElementAt(currentStoreIndex++);

                return GetOutlookStore(rdoStore);
            }
            catch (Exception exc)
            {
                logger.Error(exc);
            }

            return null;
        }

        /// <summary>
        /// Continues from currentStoreIndex. If called before GetFirstStore, the index is still 0,
        /// so the first store is returned.
        /// </summary>
        public OutlookStore GetNextStore()
        {
            if (Thread.VolatileRead(ref exitLock) == 1)
            {
                return null;
            }

            try
            {
                // With 3 stores, the index is 1 and then 2 on successive calls, returning the
                // second and third stores. At 3 it equals Count, and null ends the walk.
                if (storeCache.Count == currentStoreIndex)
                {
                    return null;
                }

                RDOStore rdoStore = storeCache.Values.ElementAt(currentStoreIndex++);

                return GetOutlookStore(rdoStore);
            }
            catch (Exception exc)
            {
                logger.Error(exc);
            }

            return null;
        }

        /// <summary>
        /// Releases each cached session's COM object and empties sessionCache. The cached stores,
        /// folders, items and tables are not released here.
        /// </summary>
        public void Dispose()
        {
            // Null entries are filtered out here, so the inner null check never fails.
            foreach (KeyValuePair<int, RDOSession> kv in sessionCache.Where(kv => kv.Value != null))
            {
                int threadId = kv.Key;
                RDOSession session = kv.Value;

                if (session != null)
                {
                    logger.Info("Releasing RDOSession com objects.");
                    ReleaseComObject(session);
                }
            }

            sessionCache.Clear();
        }

        /// <summary>
        /// Lazily builds a contact-folder FolderTable for the store and returns its first folder.
        /// If that folder is a Suggested Contacts folder, it moves on to the next one instead.
        /// </summary>
        public OutlookFolder GetFirstAddressFolder(string storeId)
        {
            if (Thread.VolatileRead(ref exitLock) == 1)
            {
                return null;
            }

            try
            {
                // The session is only needed to open the store when the table is not cached yet.
                RDOSession session = CreateSession();

                if (session != null)
                {
                    if (!folderTablesCache.ContainsKey(storeId))
                    {
                        RDOStore store = session.GetStoreFromID(storeId);
                        var table = new FolderTable(store, rdoItemType.olContactItem);
                        folderTablesCache[storeId] = table;
                    }

                    FolderTable ft = folderTablesCache[storeId];
                    var folder = ft.GetFirst();
                    if (folder != null && IsSuggestedContactsFolder(folder))
                        return GetNextAddressFolder(storeId);
                    return folder;
                }

                return null;
            }
            catch (Exception exc)
            {
                logger.Error(exc);
                return null;
            }
        }

        /// <summary>
        /// Advances the cached table's cursor. Each Suggested Contacts folder is skipped by
        /// recursing once, and the walk ends when GetNext returns null.
        /// </summary>
        public OutlookFolder GetNextAddressFolder(string storeId)
        {
            if (Thread.VolatileRead(ref exitLock) == 1)
            {
                return null;
            }

            try
            {
                RDOSession session = CreateSession();

                if (session != null)
                {
                    if (!folderTablesCache.ContainsKey(storeId))
                    {
                        RDOStore store = session.GetStoreFromID(storeId);
                        var table = new FolderTable(store, rdoItemType.olContactItem);
                        folderTablesCache[storeId] = table;
                    }

                    FolderTable ft = folderTablesCache[storeId];
                    // If no table existed yet, this builds a fresh one and calls GetNext on it
                    // without a prior GetFirst.
                    var folder = ft.GetNext();
                    if (folder != null && IsSuggestedContactsFolder(folder))
                        return GetNextAddressFolder(storeId);
                    return folder;
                }

                return null;
            }
            catch (Exception exc)
            {
                logger.Error(exc);
            }

            return null;
        }

        /// <summary>
        /// Queries activities from midnight today to midnight tomorrow and keeps the result in
        /// todaysCalendar for GetNextCalendarItemForToday. For example, a call at 15:30 covers
        /// 00:00 of that day up to 00:00 of the next.
        /// </summary>
        public OutlookCalendarItem GetFirstCalendarItemForToday()
        {
            if (Thread.VolatileRead(ref exitLock) == 1)
            {
                return null;
            }

            try
            {
                // Starts at 1 because RDOItems is one-based; after the first item is returned it
                // stands at 2.
                currentTodaysCalendarIndex = 1;
                todaysCalendar = calendarFolder.GetActivitiesForTimeRange(DateTime.Now.Date, DateTime.Now.AddDays(1).Date, true);

                if (todaysCalendar.Count == 0)
                {
                    return null;
                }

                // The as cast yields null for an activity that is not an RDOAppointmentItem, and
                // that null is passed to Tools.CreateCalendarItem as is.
                var todayItem = todaysCalendar[currentTodaysCalendarIndex++] as RDOAppointmentItem;
                return Tools.CreateCalendarItem(todayItem);
            }
            catch (Exception exc)
            {
                logger.Error(exc);
            }

            return null;
        }

        /// <summary>
        /// Continues from the index left by the First call. With a Count of 3, it returns indexes 2
        /// and 3, and then 4 &gt; 3 ends the walk. If called before any First call, todaysCalendar
        /// is null and the resulting exception is logged, giving null.
        /// </summary>
        public OutlookCalendarItem GetNextCalendarItemForToday()
        {
            if (Thread.VolatileRead(ref exitLock) == 1)
            {
                return null;
            }

            try
            {
                if (currentTodaysCalendarIndex > todaysCalendar.Count)
                {
                    return null;
                }

                var todayItem = todaysCalendar[currentTodaysCalendarIndex++] as RDOAppointmentItem;
                return Tools.CreateCalendarItem(todayItem);
            }
            catch (Exception exc)
            {
                logger.Error(exc);
            }

            return null;
        }

        /// <summary>
        /// Turns a binary EntryID into the string form GetMessageFromID takes, then looks the
        /// message up through a session created with the DnD setup. Items stored in a Suggested
        /// Contacts folder give null.
        /// </summary>
        public OutlookItem GetItemByBytes(byte[] id)
        {
            if (Thread.VolatileRead(ref exitLock) == 1)
            {
                return null;
            }

            try
            {
                // An empty or null id is rejected before any COM call is made.
                if (id == null || id.Length == 0)
                {
                    logger.Error("The id parameter is blank.");
                    return null;
                }

                MAPIUtils mu = RedemptionLoader.new_MAPIUtils();
                // MAPIUtils.HrArrayToString converts the byte array into the string form of the
                // EntryID.
                string entryId = mu.HrArrayToString(id);
                RDOSession session = CreateSession(true);

                if (session != null)
                {
                    RDOMail mailItem = session.GetMessageFromID(entryId);

                    // don't process suggested items!
                    if (suggestedContactsFolderIds.Contains(((RDOFolder)mailItem.Parent).EntryID))
                        return null;

                    return Tools.ConvertToContractItem(mailItem);
                }

                return null;
            }
            catch (COMException exc)
            {
                logger.Error(exc);
                throw new FaultException<ExchangeError>(new ExchangeError("Exchange is unreachable."));
            }
            catch (Exception exc)
            {
                logger.Error(exc);
            }

            return null;
        }

        /// <summary>
        /// Looks the message up by EntryID and marks it Deleted when it lives in a Deleted Items
        /// folder. On MAPI_E_UNKNOWN_ENTRYID it retries once, scoped to the default store.
        /// </summary>
        public OutlookItem GetItemById(string id)
        {
            logger.InfoFormat("GetItemById(string id) :: New MSI ");

            if (Thread.VolatileRead(ref exitLock) == 1)
            {
                return null;
            }

            logger.InfoFormat("Retrieving item {0}.", id);
            RDOMail mailItem;
            RDOSession session;

            try
            {
                session = CreateSession(true);

                if (session == null)
                {
                    logger.Info("Exchange is unavailable.");
                    // This fault is thrown inside the try, so the catch below logs it. Its reason
                    // text matches neither of the MAPI codes checked there, so the method ends up
                    // returning null.
                    throw new FaultException(new FaultReason("Could not create MAPI session."));
                }

                mailItem = session.GetMessageFromID(id);

                if (mailItem == null)
                {
                    throw new FaultException(new FaultReason("Could not retrieve item with EntryID " + id));
                }

                var contractItem = Tools.ConvertToContractItem(mailItem);

                // FirstOrDefault returns null when no trash id equals the parent id, so Deleted is
                // true only on an exact match.
                string trashId = trashFolderIds.FirstOrDefault(folderId => folderId == contractItem.ParentId);
                contractItem.Deleted = trashId != null;
                // The RDOMail is released only after Tools.ConvertToContractItem has read it.
                ReleaseComObject(mailItem);
                return contractItem;
            }
            catch (Exception exc)
            {
                logger.Error(exc);

                // Errors are classified by the text of the exception message: network or extended
                // MAPI errors become a MAPI_E_NETWORK_ERROR fault.
                if (exc.Message.Contains("MAPI_E_NETWORK_ERROR") || exc.Message.Contains("MAPI_E_EXTENDED_ERROR"))
                {
                    throw new FaultException(new FaultReason("MAPI_E_NETWORK_ERROR"));
                }
                // MOD for getting Unknown entry Id exception on Scheduled task.
                else if (exc.Message.Contains("MAPI_E_UNKNOWN_ENTRYID"))
                {
                    // CreateSession returns the session already cached for this thread. The retry
                    // therefore reuses it, logging on again only if it is not logged on.
                    logger.InfoFormat("Calling GetMessageFromID with storeId : On MAPI_E_UNKNOWN_ENTRYID exception");
                    try
                    {
                        session = CreateSession(true);

                        string storeId = session.Stores.DefaultStore.EntryID;

                        mailItem = session.GetMessageFromID(id, storeId);

                        if (mailItem == null)
                        {
                            throw new FaultException(
                                new FaultReason("MAPI_E_UNKNOWN_ENTRYID :: Could not retrieve item with EntryID " + id));
                        }

                        var contractItem = Tools.ConvertToContractItem(mailItem);

                        string trashId = trashFolderIds.FirstOrDefault(folderId => folderId == contractItem.ParentId);
                        contractItem.Deleted = trashId != null;
                        ReleaseComObject(mailItem);
                        return contractItem;
                    }
                    catch (Exception retryExc)
                    {
                        logger.Error(retryExc);
                        throw new FaultException(new FaultReason("MAPI_E_NETWORK_ERROR"));
                    }
                }
            }

            // Reached when the exception matched none of the handled messages; in that case the
            // error is only logged.
            return null;
        }

        /// <summary>
        /// Opens the message in the Outlook UI. It returns false when the session is null, the id
        /// resolves to no item, or a COMException occurs; other exception types propagate to the
        /// caller.
        /// </summary>
        public bool Display(string id)
        {
            if (Thread.VolatileRead(ref exitLock) == 1)
            {
                return false;
            }

            try
            {
                RDOSession session = CreateSession();

                if (session != null)
                {
                    RDOMail mailItem = session.GetMessageFromID(id);

                    if (mailItem != null)
                        mailItem.Display();
                    else
                        return false;

                    ReleaseComObject(mailItem);
                    return true;
                }

                return false;
            }
            catch (COMException exc)
            {
                logger.Error(exc);
                return false;
            }
        }

        /// <summary>
        /// The cursor lives in the cached RDOItems, so this call restarts the walk over the
        /// folder's items and GetNextItem continues it.
        /// </summary>
        public OutlookItem GetFirstItem(string folderId)
        {
            if (Thread.VolatileRead(ref exitLock) == 1)
            {
                return null;
            }

            try
            {
                // If GetItems returns null, the GetFirst call throws; the catch below logs that
                // and returns null.
                RDOItems items = GetItems(folderId);
                RDOMail mail = items.GetFirst();

                if (mail == null)
                {
                    return null;
                }

                OutlookItem item = Tools.ConvertToContractItem(mail);

                logger.InfoFormat("Retrieving {0}", item.Name);
                return item;
            }
            catch (Exception exc)
            {
                logger.Error(exc);
            }

            return null;
        }

        public OutlookItem GetNextItem(string folderId)
        {
            if (Thread.VolatileRead(ref exitLock) == 1)
            {
                return null;
            }

            try
            {
                RDOItems items = GetItems(folderId);
                RDOMail mail = items.GetNext();

                if (mail == null)
                {
                    return null;
                }

                OutlookItem item = Tools.ConvertToContractItem(mail);

                logger.InfoFormat("Retrieving {0}", item.Name);
                return item;
            }
            catch (Exception exc)
            {
                logger.Error(exc);
            }

            return null;
        }

        /// <summary>
        /// folderId may be a store id, which uses the top-level collection seeded by
        /// GetOutlookStore, or a folder id resolved through GetParent.
        /// </summary>
        public OutlookFolder GetFirstFolder(String folderId)
        {
            if (Thread.VolatileRead(ref exitLock) == 1)
            {
                return null;
            }

            try
            {
                RDOFolders folders = GetFolders(folderId);

                if (folders == null)
                {
                    return null;
                }

                RDOFolder folder = folders.GetFirst();

                if (folder == null)
                {
                    return null;
                }

                OutlookFolder oFolder = Tools.CreateFolder(folder);
                // The single RDOFolder is released once copied into the contract folder, while the
                // cached RDOFolders collection is kept.
                ReleaseComObject(folder);

                // A Suggested Contacts folder is hidden by handing off to GetNextFolder, which
                // advances the same cached cursor.
                if (IsSuggestedContactsFolder(oFolder))
                    return GetNextFolder(folderId);
                return oFolder;
            }
            catch (Exception exc)
            {
                logger.Error(exc);
            }

            return null;
        }

        public OutlookFolder GetNextFolder(string folderId)
        {
            if (Thread.VolatileRead(ref exitLock) == 1)
            {
                return null;
            }

            try
            {
                RDOFolders folders = GetFolders(folderId);

                if (folders == null)
                {
                    return null;
                }

                // GetFolders returns the cached collection, so this second lookup yields the same
                // object checked above.
                RDOFolder folder = GetFolders(folderId).GetNext();

                if (folder == null)
                {
                    return null;
                }

                OutlookFolder oFolder = Tools.CreateFolder(folder);
                ReleaseComObject(folder);

                if (IsSuggestedContactsFolder(oFolder))
                    return GetNextFolder(folderId);

                return oFolder;
            }
            catch (UnauthorizedAccessException)
            {
                logger.ErrorFormat("Could not access folder {0}.", folderId);
                logger.Error("Skipping.");
                return GetNextFolder(folderId);
            }
            catch (Exception exc)
            {
                logger.Error(exc);
            }

            return null;
        }

        /// <summary>
        /// Stores the calling client's duplex channel. Each call overwrites callbacks, so only the
        /// latest subscriber gets events. OperationContext.Current is set only while a WCF
        /// operation is running.
        /// </summary>
        public void SubscribeToEvents()
        {
            try
            {
                logger.Info("Client subscribed to events.");
                callbacks = OperationContext.Current.GetCallbackChannel<ICallbacks>();
            }
            catch (Exception exc)
            {
                logger.Error(exc);
            }
        }
        public void Ping()
        {
            logger.Info("Received client ping.");
        }
        /// <summary>
        /// Builds the contract store and seeds foldersCache under the store's EntryID. If an
        /// exception occurs after storeInfo is built, that partial result is still returned,
        /// without the cache entry.
        /// </summary>
        private OutlookStore GetOutlookStore(RDOStore store)
        {
            logger.InfoFormat("Retrieving store {0}", store.Name);
            OutlookStore storeInfo = null;

            try
            {
                RDOFolder folder = store.IPMRootFolder;

                storeInfo = new OutlookStore
                {
                    Name = store.Name,
                    Id = store.EntryID,
                    Default = store.Default,
                    HasAddressBooks =
                        store.StoreKind == TxStoreKind.skPublicFolders
                        || HasAddressBook(folder),
                    StoreKind = Tools.ConvertStoreKind(store.StoreKind)
                };

                RDOFolders folders = folder.Folders;

                // For public folders, the last top-level folder that has subfolders wins, and its
                // children replace the root's in the cache. For example, with children A (0
                // subfolders), B (2) and C (1), C's folders are cached.
                if (store.StoreKind == TxStoreKind.skPublicFolders)
                {
                    for (int i = 1; i <= folder.Folders.Count; i++)
                    {
                        RDOFolder item = folder.Folders[i];

                        if (item.Folders.Count != 0)
                        {
                            folders = item.Folders;
                        }
                    }
                }

                foldersCache[store.EntryID] = folders;
            }
            catch (Exception exc)
            {
                logger.Error(exc);
            }

            return storeInfo;
        }

        /// <summary>
        /// Hooks change notifications on the store's default Contacts folder. Any failure here is
        /// dropped without being logged.
        /// </summary>
        private void SubscribeToStore(RDOStore store)
        {
            try
            {
                RDOFolder contactsFolder = store.GetDefaultFolder(rdoDefaultFolders.olFolderContacts);
                SubscribeToFolderItems(contactsFolder);
            }
            catch (Exception) { }
        }
        /// <summary>
        /// Builds a backslash-separated path by recursing up Parent until it is null. For example,
        /// a root 'Top' with a child 'Contacts' gives 'Top\Contacts'.
        /// </summary>
        private string GetParents(RDOFolder contactsFolder)
        {
            if(contactsFolder.Parent != null)
            {
                return GetParents(contactsFolder.Parent) + @"\" + contactsFolder.Name;
            }
            else
            {
                return contactsFolder.Name;
            }

        }
        /// <summary>
        /// Forwards the removed item's instance key only while the callback channel is Opened. With
        /// no subscriber, callbacks is null and the resulting exception is logged.
        /// </summary>
        private void OnContactRemoved(string instanceKey)
        {
            try
            {
                if (((ICommunicationObject)callbacks).State == CommunicationState.Opened)
                {
                    callbacks.DeleteContact(instanceKey);
                }
            }
            catch (Exception exc)
            {
                logger.Error(exc);
            }
        }
        /// <summary>
        /// Only items that convert to OutlookAddressBookItem are sent to the client; all other
        /// items are dropped.
        /// </summary>
        private void OnContactChanged(RDOMail item)
        {
            try
            {
                var convertedItem = Tools.ConvertToContractItem(item) as OutlookAddressBookItem;

                if (convertedItem != null && ((ICommunicationObject)callbacks).State == CommunicationState.Opened)
                {
                    logger.InfoFormat("Updated contact entry for {0}.", convertedItem.DisplayName);
                    callbacks.UpdateContact(convertedItem);
                }

            }
            catch (Exception exc)
            {
                logger.Error(exc);
            }
        }
        /// <summary>
        /// If reading StoreKind fails, the store is treated as non-public, so it is kept and gets
        /// the default-folder lookups.
        /// </summary>
        private bool IsPublic(RDOStore store)
        {
            try
            {
                return store.StoreKind == TxStoreKind.skPublicFolders;
            }
            catch (Exception exc)
            {
                logger.ErrorFormat("Could not get StoreKind from {0}.", store.Name, exc);
            }

            return false;
        }
        /// <summary>
        /// Restricts a MAPI table over the direct children of the IPM root to folders whose
        /// container class equals IPF.Contact. It reports whether any row remains, and deeper
        /// subfolders are not examined.
        /// </summary>
        private bool HasAddressBook(RDOFolder ipm)
        {
            try
            {
                const int PR_CONTAINER_CLASS = 907214879;
                // Limits the table to this single column, which is enough for counting rows.
                var columns = new[] { PR_CONTAINER_CLASS };

                MAPITable table = RedemptionLoader.new_MAPITable();
                table.Item = ipm.Folders;
                TableFilter filter = table.Filter;
                // Clears any previous restriction before setting a single property-equality
                // restriction.
                filter.Clear();

                var prop = (RestrictionProperty)filter.SetKind(RestrictionKind.RES_PROPERTY);
                prop.relop = PropsRelop.RELOP_EQ;
                prop.ulPropTag = PR_CONTAINER_CLASS;
                prop.lpProp = "IPF.Contact";
                // Restrict applies the filter, so RowCount below counts only the matching folders.
                filter.Restrict();

                table.Columns = columns;
                return table.RowCount != 0;
            }
            catch (Exception exc)
            {
                logger.ErrorFormat("Could not retrieve MAPI table for store {0}.", ipm.Store.Name);
                logger.Error(exc);
                return false;
            }
        }

        /// <summary>
        /// Compares the ID string against the folder ids collected in the constructor.
        /// </summary>
        private bool IsSuggestedContactsFolder(OutlookFolder outlookFolder)
        {
            return suggestedContactsFolderIds.Contains(outlookFolder.ID);
        }

        /// <summary>
        /// Calls the client on a worker task so the event handler does not wait for the callback.
        /// The continuations only log how that task ended.
        /// </summary>
        private void OnCalendarChanged(RDOMail item)
        {
            logger.Info("Calendar has changed.");

            try
            {
                // "item" is always NULL for calendar events, but not for tasks
                if (item == null && ((ICommunicationObject)callbacks).State == CommunicationState.Opened)
                {
                    Task calendarChangedTask = Task.Factory.StartNew(() => callbacks.CalendarChanged());
                    calendarChangedTask.ContinueWith((t) =>
                    {
                        // t.Exception is the AggregateException that wraps the callback's failure,
                        // so only its outer message is logged.
                        logger.InfoFormat("Exception while processing item in new task : {0}", t.Exception.Message);
                    }, TaskContinuationOptions.OnlyOnFaulted);
                    calendarChangedTask.ContinueWith((t) =>
                    {
                        logger.Info("Item processing task completed sucessfully");
                    }, TaskContinuationOptions.OnlyOnRanToCompletion);
                }

                var appointment = item as RDOAppointmentItem;
                if (appointment != null && ((ICommunicationObject)callbacks).State == CommunicationState.Opened)
                {
                    Task appointmentChangedTask = Task.Factory.StartNew(() => callbacks.CalendarChanged());
                    appointmentChangedTask.ContinueWith((t) =>
                    {
                        logger.InfoFormat("Exception while processing appointment in new task  : {0}", t.Exception.Message);
                    }, TaskContinuationOptions.OnlyOnFaulted);
                    appointmentChangedTask.ContinueWith((t) =>
                    {
                        logger.Info("Appointment processing task completed sucessfully");
                    }, TaskContinuationOptions.OnlyOnRanToCompletion);
                }
            }
            catch (Exception exc)
            {
                logger.Error(exc);
            }
        }

        /// <summary>
        /// Passes null so the change takes the null-item branch of OnCalendarChanged.
        /// </summary>
        private void OnCalendarItemRemoved(string instanceKey)
        {
            OnCalendarChanged(null);
        }

        /// <summary>
        /// A failed parent lookup is not cached, so it is retried on the next call for that id.
        /// </summary>
        private RDOFolders GetFolders(string id)
        {
            try
            {
                if (!foldersCache.ContainsKey(id))
                {
                    RDOFolder parent = GetParent(id);

                    if (parent == null)
                    {
                        return null;
                    }

                    foldersCache[id] = parent.Folders;
                }

                return foldersCache[id];
            }
            catch (Exception exc)
            {
                logger.Error(exc);
            }

            return null;
        }

        /// <summary>
        /// If GetParent returns null, reading parent.Items throws; that is logged, null is
        /// returned, and nothing is cached.
        /// </summary>
        private RDOItems GetItems(string parentId)
        {
            try
            {
                if (!itemsCache.ContainsKey(parentId))
                {
                    RDOFolder parent = GetParent(parentId);
                    itemsCache[parentId] = parent.Items;
                }

                return itemsCache[parentId];
            }
            catch (Exception exc)
            {
                logger.Error(exc);
            }

            return null;
        }

        /// <summary>
        /// When no folder is found, nothing is cached, and the indexer at the end throws
        /// KeyNotFoundException. GetFolders and GetItems catch that exception.
        /// </summary>
        private RDOFolder GetParent(string folderId)
        {
            if (!parentCache.ContainsKey(folderId))
            {
                RDOSession session;

                try
                {
                    // Uses a session created with the DnD setup if this thread has none yet.
                    session = CreateSession(true);
                    if (session != null)
                    {
                        RDOFolder folder = GetFolderFromId(folderId, session);

                        if (folder != null)
                        {
                            parentCache[folderId] = folder;
                        }
                    }
                    else
                    {
                        logger.Error("Could not retrieve session.");
                        return null;
                    }
                }
                catch (Exception exc)
                {
                    logger.Error(exc);
                    return null;
                }
            }

            return parentCache[folderId];
        }

        /// <summary>
        /// First asks the session without a store id. If that throws, it tries each cached store id
        /// in turn and stops at the first non-null result, returning null when every attempt fails.
        /// </summary>
        private RDOFolder GetFolderFromId(string folderId, RDOSession session)
        {
            RDOFolder folder = null;

            try
            {
                folder = session.GetFolderFromID(folderId); 
            }
            catch
            {
                foreach (String storeId in storeCache.Keys)
                {
                    try
                    {
                        folder = session.GetFolderFromID(folderId, storeId);
                        if (folder != null)
                            break;
                    }
                    catch 
                    {
                        folder = null;
                    }
                }
            }

            return folder;
        }
        /// <summary>
        /// Any exception from Marshal.ReleaseComObject, such as one for an object that is not a COM
        /// object, is logged rather than rethrown.
        /// </summary>
        private void ReleaseComObject(object obj)
        {
            try
            {
                Marshal.ReleaseComObject(obj);
            }
            catch (Exception exc)
            {
                
                logger.Error(exc);
            }

        }
        /// <summary>
        /// Returns this thread's cached session, creating it on first use and logging on when
        /// needed. It returns null when logon raises a COMException and turns other failures into
        /// an ExchangeError fault.
        /// </summary>
        private RDOSession CreateSession(bool forDnD = false)
        {
            try
            {
                int threadId = Thread.CurrentThread.ManagedThreadId;
                RDOSession session;

                if (!sessionCache.ContainsKey(threadId))
                {
                    logger.InfoFormat("Creating new session for thread {0}...", threadId);
                    session = RedemptionLoader.new_RDOSession();

                    // If we are going to use it for DnD, we have to set some specific Microsoft properties
                    if (forDnD)
                    {
                        // Creates the COM class with this CLSID, casts it to the Outlook
                        // Application interop type, and gives its session's MAPIOBJECT to the
                        // RDOSession. RDO then works on that application's MAPI session.
                        Microsoft.Office.Interop.Outlook.Application app = (Microsoft.Office.Interop.Outlook.Application)Activator.CreateInstance(Marshal.GetTypeFromCLSID(new Guid("0006F03A-0000-0000-C000-000000000046")));
                        session.MAPIOBJECT = app.Session.MAPIOBJECT;

                        logger.InfoFormat("Added session on thread {0} to DND thread list.", threadId);
                        dndThreads.Add(threadId);
                    }

                    sessionCache[threadId] = session;
                }

                RDOSession currentSessionInThread = sessionCache[threadId];

                // Logs on to Exchange or Offline mail
                try
                {
                    // Logon is attempted only when needed, with Missing for the optional arguments
                    // and false as the fourth argument.
                    if (!currentSessionInThread.LoggedOn)
                    {
                        currentSessionInThread.Logon(Missing.Value, Missing.Value, Missing.Value, false, Missing.Value, Missing.Value);
                    }

                    // This fault is not a COMException, so it falls through to the outer catch and
                    // is rethrown there as a new 'Could not log on.' fault.
                    if (!currentSessionInThread.LoggedOn)
                    {
                        throw new FaultException<ExchangeError>(new ExchangeError("Could not log on."));
                    }
                }
                catch (COMException exc)
                {
                    logger.Error(exc);
                    // The session stays in sessionCache, so the next call on this thread retries
                    // the logon on the same object.
                    currentSessionInThread = null;
                }

                return currentSessionInThread;
            }
            catch (Exception exc)
            {
                logger.Error(exc);
                throw new FaultException<ExchangeError>(new ExchangeError("Could not log on."));
            }
        }
    }
}
