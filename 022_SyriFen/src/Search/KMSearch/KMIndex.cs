/*
 * Wraps a DtsSearchEngine that indexes file-system paths and Outlook folders, then searches those
 * indexes for a contact's details. The constructor initialises the engine, registers both
 * data-source factories and starts a timer. The timer callback reads the stored last-indexing
 * dates, decides whether either source is due and calls Index; the engine reports back through
 * OnIndexFinished, which stamps those dates. Each index run hands the engine GetContactKeyWords,
 * which turns every contact into lower-cased tokens via AddKeywords. The shared settings object is
 * guarded by syncLock, and the public getter hands out clones of it.
 */
using System;
using System.Threading;
using System.Collections;
using System.Collections.Generic;
using SyriFen.Search.Engine;
using SyriFen.Search.PIMSearch;
using Common.Logging;
using SyriFen.Utilities;
using Elderix.Communicator.Settings;
using Elderix.Communicator.Models;
using Elderix.Communicator.DataProviders;

namespace SyriFen.Search.KMSearch
{
    public class KMIndex
    {
        /// <summary>
        /// Order matters: the engine is initialised before factories are registered and handlers
        /// attached, and the auto-index timer starts last. Its first callback fires only after one
        /// full period, so construction itself never starts indexing.
        /// </summary>
        public KMIndex(KMIndexSettings settings, PIMIndex pimIndex, IContactsProvider contactManager)
        {
            isd = new DtsSearchEngine();
            kmIndexSettings = settings;
            this.pimIndex = pimIndex;
            this.contactManager = contactManager;
            isd.Init();
            isd.RegisterDataSourceFactory(FileSystemDataSource.DataSourceTypeID, new FileSystemDataSourceFactory());
            isd.RegisterDataSourceFactory(OutlookDataSource.DataSourceTypeID, new OutlookDataSourceFactory());
            isd.IndexingComplete += OnIndexFinished;
            isd.InitSearchThreadCallBack = InitSearchThread;
            Document.InitTable();
            StartAutoIndexing();
        }

        /// <summary>
        /// Finalizer: unregisters the two factories registered in the constructor and shuts the
        /// engine down. It runs on the finalizer thread at a time the garbage collector chooses, so
        /// nothing here runs at a predictable moment.
        /// </summary>
        ~KMIndex()
        {
            isd.UnregisterDataSourceFactory(FileSystemDataSource.DataSourceTypeID);
            isd.UnregisterDataSourceFactory(OutlookDataSource.DataSourceTypeID);
            isd.Shutdown();
        }

        public KMIndexSettings KMIndexSettings 
        { 
            get 
            {
                // Returns a clone taken under syncLock, so callers can change their copy without
                // touching the settings the timer and OnIndexFinished read.
                using (TimedLock lock01 = TimedLock.Lock(syncLock))
                {
                    return kmIndexSettings.Clone() as KMIndexSettings;
                }
            } 
            
            set
            {
                using (TimedLock lock02 = TimedLock.Lock(syncLock))
                {
                    // Equal settings are ignored, so KMSettingsChanged fires only for a real
                    // change.
                    if (!kmIndexSettings.Equals(value))
                    {
                        KMIndexSettings cloneSettings = value.Clone() as KMIndexSettings;
                        // A value whose Clone is not a KMIndexSettings is silently ignored.
                        if (cloneSettings != null)
                        {
                            // Index locations and last-indexing dates are carried over from the
                            // current settings. An assigned object can change what is indexed and
                            // how, but not where indexes live or when sources were last indexed;
                            // within this class, those dates are written only by OnIndexFinished.
                            cloneSettings.FileSystemIndexPath = kmIndexSettings.FileSystemIndexPath;
                            cloneSettings.OutlookIndexPath = kmIndexSettings.OutlookIndexPath;
                            cloneSettings.FileSystemLastIndexingDate = kmIndexSettings.FileSystemLastIndexingDate;
                            cloneSettings.OutlookLastIndexingDate = kmIndexSettings.OutlookLastIndexingDate;

                            kmIndexSettings = cloneSettings;
                            // Raised on the setter's thread while syncLock is still held.
                            OnKMSettingsChanged(EventArgs.Empty);
                        }
                    }
                }
            }
        }

        public event EventHandler KMSettingsChanged;

        public NameDisplayFormat NameDisplayFormat
        {
            get
            {
                return nameDisplayFormat;
            }
            set
            {
                // Raises KMNameDisplayFormatChanged only when the format actually changes.
                if (nameDisplayFormat != value)
                {
                    nameDisplayFormat = value;
                    OnKMNameDisplayFormatChanged(EventArgs.Empty);
                }
            }
        }

        public event EventHandler KMNameDisplayFormatChanged;

        /// <summary>
        /// Subscriptions go straight to the engine's event, so these handlers are called by the
        /// engine alongside OnIndexFinished, which the constructor attached to the same event.
        /// </summary>
        public event IndexingCompleteEventHandler IndexingComplete
        {
            add
            {
                isd.IndexingComplete += value;
            }
            remove
            {
                isd.IndexingComplete -= value;
            }
        }

        /// <summary>
        /// Forwarded to the engine the same way; progress reports come from the engine, not from
        /// this class.
        /// </summary>
        public event IndexingProgressEventHandler IndexingProgress
        {
            add
            {
                isd.IndexingProgress += value;
            }
            remove
            {
                isd.IndexingProgress -= value;
            }
        }

        public KMToDisplayNameDelegate KMToDisplayName
        {
            get
            {
                return toDisplayNameDelegate;
            }
            set
            {
                // A null assignment is ignored and the previous delegate is kept, so once set, the
                // delegate cannot be cleared.
                if (value == null)
                {
                    return;
                }
                toDisplayNameDelegate = value;
            }
        }

        /// <summary>
        /// Timer callback that checks each source's due time and starts at most one Index call,
        /// covering whichever sources are due.
        /// </summary>
        private void AutoIndexTimerCallBack(Object o)
        {
            bool isFileSystemAutoIndexTimeUp = false;
            bool isOutlookAutoIndexTimeUp = false;
            try
            {
                // Cancels the next due time while keeping the period, so the callback cannot fire
                // again while it is working; the finally block re-arms it.
                autoIndexTimer.Change(Timeout.Infinite, timerPeriod);
                // A run already in progress, manual or automatic, makes this tick do nothing; the
                // next check comes one period later.
                if (IndexingInProgress())
                {
                    return;
                }

                using (TimedLock lock01 = TimedLock.Lock(syncLock))
                {
                    if (!kmIndexSettings.AutoIndexEnabled)
                    {
                        return;
                    }
                    // TimeSpan.Days counts whole days only. With AutoIndexInterval 2 and a last
                    // run 47 hours ago, Days is 1, so the file system is not yet due. A source
                    // with no configured paths is never due.
                    TimeSpan fileSystemIndexingInterval = DateTime.Now.Subtract(kmIndexSettings.FileSystemLastIndexingDate);
                    if (fileSystemIndexingInterval.Days >= kmIndexSettings.AutoIndexInterval && kmIndexSettings.KMFilePaths.Count > 0)
                    {
                        isFileSystemAutoIndexTimeUp = true;
                    }
                    // Outlook is only considered when installed; otherwise its flag stays false
                    // and only the file system can be auto-indexed.
                    if (OutlookDataSource.IsInstalled())
                    {
                        TimeSpan outlookIndexingInterval = DateTime.Now.Subtract(kmIndexSettings.OutlookLastIndexingDate);
                        if (outlookIndexingInterval.Days >= kmIndexSettings.AutoIndexInterval && kmIndexSettings.KMOutlookFolders.Count > 0)
                        {
                            isOutlookAutoIndexTimeUp = true;
                        }
                    }
                }

                // Both due sources go into one Index call so they run as a single job. Index would
                // cancel a running job, which the earlier IndexingInProgress check avoids here.
                if (isFileSystemAutoIndexTimeUp && isOutlookAutoIndexTimeUp)
                {
                    logger.Info("Auto-indexing file path(s) and Outlook folder(s)");
                    // Passing null makes Index use the current settings object.
                    Index(new string[] { FileSystemDataSource.DataSourceTypeID, OutlookDataSource.DataSourceTypeID }, null);
                }
                else if (isFileSystemAutoIndexTimeUp)
                {
                    logger.Info("Auto-indexing file path(s) only");
                    Index(new string[] { FileSystemDataSource.DataSourceTypeID }, null);
                }
                else if (isOutlookAutoIndexTimeUp)
                {
                    logger.Info("Auto-indexing Outlook folder(s) only");
                    Index(new string[] { OutlookDataSource.DataSourceTypeID }, null);
                }
            }
            catch (Exception e)
            {
                logger.Error("Auto-indexing failed", e);
            }
            finally
            {
                // Locks the timer object that StopAutoIndexing also locks. If a stop ran
                // meanwhile, timerPeriod is -1 (Timeout.Infinite), so this re-arm leaves the timer
                // disabled instead of restarting it.
                using (TimedLock lock02 = TimedLock.Lock(autoIndexTimer))
                {
                    autoIndexTimer.Change(timerPeriod, timerPeriod);
                }
            }
            
        }

        /// <summary>
        /// This method starts auto indexing at user specified interval.
        /// </summary>
        public void StartAutoIndexing()
        {
            // 1,800,000 ms is a 30-minute period, used both as the first due time and as the
            // repeat interval. Resetting it here also undoes the -1 written by StopAutoIndexing,
            // so a later start works again.
            timerPeriod = 1800000L;
            autoIndexTimer = new Timer(new TimerCallback(AutoIndexTimerCallBack), null, timerPeriod, timerPeriod);
        }

        /// <summary>
        /// This method stops auto indexing in the case of user canceling indexing or
        /// when main window is closing 
        /// </summary>
        public void StopAutoIndexing()
        {
            using (TimedLock lock03 = TimedLock.Lock(autoIndexTimer))
            {
                // Setting -1 before changing the timer means a callback already running re-arms
                // with an infinite period in its finally block.
                timerPeriod = -1;
                autoIndexTimer.Change(Timeout.Infinite, Timeout.Infinite);
            }

            // A running index job is cancelled too, so stopping ends current indexing as well as
            // future timer runs.
            if (IndexingInProgress())
            {
                CancelIndexing();
            }
        }

        /// <summary>
        /// Builds the search filter from the enabled IndexOn flags in two passes: the first counts
        /// them to size the array, the second fills it with each flag's fixed code in flag order.
        /// For example, with only first name and company enabled, the array is {0, 4}.
        /// </summary>
        public SearchFilter GetSearchFilter(IContact contact)
        {
            int filterCount = 0;
            if (kmIndexSettings.IndexOnFirstName)
                filterCount++;
            if (kmIndexSettings.IndexOnLastName)
                filterCount++;
            if (kmIndexSettings.IndexOnFirstNameLastName)
                filterCount++;
            if (kmIndexSettings.IndexOnLastNameFirstName)
                filterCount++;
            if (kmIndexSettings.IndexOnCompanyName)
                filterCount++;
            if (kmIndexSettings.IndexOnPhoneNumber)
                filterCount++;
            if (kmIndexSettings.IndexOnEmailAddress)
                filterCount++;
            if (kmIndexSettings.IndexOnPersonalEmailAddress)
                filterCount++;
            if (kmIndexSettings.IndexOnPersonalPhoneNumber)
                filterCount++;
            if (kmIndexSettings.IndexOnMSNID)
                filterCount++;
            // No enabled field leaves nothing to search on, reported as NoSearchFieldException
            // rather than as an empty filter.
            if (filterCount == 0)
                throw new NoSearchFieldException();

            uint[] filter = new uint[filterCount];
            filterCount = 0;
            if (kmIndexSettings.IndexOnFirstName)
                filter[filterCount++] = 0;
            if (kmIndexSettings.IndexOnLastName)
                filter[filterCount++] = 1;
            if (kmIndexSettings.IndexOnFirstNameLastName)
                filter[filterCount++] = 2;
            if (kmIndexSettings.IndexOnLastNameFirstName)
                filter[filterCount++] = 3;
            if (kmIndexSettings.IndexOnCompanyName)
                filter[filterCount++] = 4;
            if (kmIndexSettings.IndexOnPhoneNumber)
                filter[filterCount++] = 5;
            if (kmIndexSettings.IndexOnEmailAddress)
                filter[filterCount++] = 6;
            if (kmIndexSettings.IndexOnPersonalEmailAddress)
                filter[filterCount++] = 7;
            if (kmIndexSettings.IndexOnPersonalPhoneNumber)
                filter[filterCount++] = 8;
            // Last slot, so the counter is not advanced.
            if (kmIndexSettings.IndexOnMSNID)
                filter[filterCount] = 9;

            SearchFilter search = new SearchFilter(contact, filter);
            // An empty search string from the built filter is rejected the same way as having no
            // enabled fields.
            if (search.SearchString == String.Empty)
                throw new NoSearchFieldException();

            return search;
        }

        /// <summary>
        /// This method calls the search engine to search contact keywords in all specified data sources.
        /// </summary>
        /// <param name="contact">The PIM contact contains user specified search keywords.</param>
        /// <returns>return the job ID returned from the search engine</returns>
        public string SearchContact(IContact contact, SearchCompleteHandler handler)
        {
            // Outlook availability sets the array size: one slot for the file system, plus a
            // second for Outlook when installed. Slot 0 is always the file system.
            bool isOutlookInstalled = OutlookDataSource.IsInstalled();
            IIndexParameters[] parameters = new IIndexParameters[isOutlookInstalled == true ? 2 : 1];
            using (TimedLock lock04 = TimedLock.Lock(syncLock))
            {
                // Paths are copied into arrays under the lock, so the engine gets a snapshot taken
                // from a single consistent settings object.
                string[] fileSystemFilePathsArray = new string[kmIndexSettings.KMFilePaths.Count];
                kmIndexSettings.KMFilePaths.CopyTo(fileSystemFilePathsArray, 0);

                parameters[0] = new IndexParameters(kmIndexSettings.FileSystemIndexPath, FileSystemDataSource.DataSourceTypeID,
                                                                new FileSystemDataSourceParameters(),
                                                                fileSystemFilePathsArray,
                                                                FileSystemDataSource.supported_extensions);
                if (isOutlookInstalled)
                {
                    string[] outlookFolderPathsArray = new string[kmIndexSettings.KMOutlookFolders.Count];
                    kmIndexSettings.KMOutlookFolders.CopyTo(outlookFolderPathsArray, 0);

                    parameters[1] = new IndexParameters(kmIndexSettings.OutlookIndexPath, OutlookDataSource.DataSourceTypeID,
                                                                new OutlookDataSourceParameters(),
                                                                outlookFolderPathsArray,
                                                                null);
                }
            }
            // GetSearchFilter runs after the lock is released and can throw NoSearchFieldException
            // before any search starts. Otherwise the engine's job ID is returned, which
            // CancelSearching accepts.
            return isd.Search(parameters, GetSearchFilter(contact), handler);
        }

        /// <summary>
        /// This method cancels the indexing operation.
        /// </summary>
        public void CancelIndexing()
        {
            // The flag stops GetContactKeyWords between contacts while the engine is being
            // cancelled. It is cleared in finally, so the next run starts uncancelled even if the
            // engine call throws.
            cancelIndexing = true;
            try
            {
                isd.CancelIndexing();
            }
            finally
            {
                cancelIndexing = false;
            }
        }

        /// <summary>
        /// This method begins the indexing operation.
        /// </summary>
        public string Index(string[] datasource_ids, KMIndexSettings indexSettings)
        {
            // Null means use the live settings object itself, not a clone, read under syncLock.
            if (indexSettings == null)
            {
                using (TimedLock lock06 = TimedLock.Lock(syncLock))
                {
                    indexSettings = kmIndexSettings;
                }
            }

            // A running job is cancelled so the new request can start; a job still running
            // afterwards is caught by the second check below.
            if (isd.IndexingInProgress())
                CancelIndexing();

            // One parameter slot per requested ID, in the same order. An ID matching neither
            // source leaves its slot null while i still advances.
            IIndexParameters[] parameters = new IIndexParameters[datasource_ids.GetLength(0)];
            int i = 0;
            foreach (string datasource_id in datasource_ids)
            {
                if (datasource_id.Equals(FileSystemDataSource.DataSourceTypeID))
                {
                    string[] filePaths = new string[indexSettings.KMFilePaths.Count];
                    indexSettings.KMFilePaths.CopyTo(filePaths, 0);

                    parameters[i] = new IndexParameters(indexSettings.FileSystemIndexPath, FileSystemDataSource.DataSourceTypeID,
                                                                    new FileSystemDataSourceParameters(),
                                                                    filePaths,
                                                                    FileSystemDataSource.supported_extensions);
                }
                else if (datasource_id.Equals(OutlookDataSource.DataSourceTypeID))
                {
                    if (OutlookDataSource.IsInstalled())
                    {
                        string[] outlookFolders = new string[indexSettings.KMOutlookFolders.Count];
                        indexSettings.KMOutlookFolders.CopyTo(outlookFolders, 0);

                        parameters[i] = new IndexParameters(indexSettings.OutlookIndexPath, OutlookDataSource.DataSourceTypeID,
                                                                        new OutlookDataSourceParameters(),
                                                                        outlookFolders,
                                                                        null);
                    }
                    else  // This is when machine does not have Outlook install, but indexSettings still has Outlook folders.
                    {
                        // The empty folder list keeps the Outlook slot present, still pointing at
                        // OutlookIndexPath, without reading any folders.
                        parameters[i] = new IndexParameters(indexSettings.OutlookIndexPath, OutlookDataSource.DataSourceTypeID,
                                                                        new OutlookDataSourceParameters(),
                                                                        new string[0],
                                                                        null);
                    }
                }
                i++;
            }

            // The engine calls this delegate to obtain the keyword list it indexes against.
            BuildKeywords buildKeywords = GetContactKeyWords;
            string job_id = String.Empty;
            try
            {
                // If the engine still reports a running job, nothing starts and an empty job ID is
                // returned. Exceptions from the engine are logged and also yield an empty ID, so
                // callers see the same result in both cases.
                if (!isd.IndexingInProgress())
                {
                    job_id = isd.Index(parameters, buildKeywords);
                }
                else
                {
                    logger.Warn("Knowledge Management Indexing in progress.");
                }
            }
            catch (Exception e)
            {
                logger.Warn("Error occured during Knowledge Management Indexing.", e);
            }

            return job_id;
        }

        /// <summary>
        /// This method checks if the indexing operation is currently in progress.
        /// </summary>
        /// <returns></returns>
        public bool IndexingInProgress()
        {
            return isd.IndexingInProgress();
        }

        /// <summary>
        /// This method cancels the searching operation for a specific job.
        /// </summary>
        /// <param name="job_id"></param>
        public void CancelSearching(String job_id)
        {
            isd.CancelSearching(job_id);
        }

        private readonly ILog logger = LogManager.GetLogger<KMIndex>();

        /// <summary>
        /// Guarded by syncLock; the setter replaces it, and OnIndexFinished changes its dates in
        /// place.
        /// </summary>
        private KMIndexSettings kmIndexSettings;
        private readonly PIMIndex pimIndex;
        private NameDisplayFormat nameDisplayFormat;
        private readonly IContactsProvider contactManager;
        /// <summary>
        /// True only while CancelIndexing runs; polled by GetContactKeyWords.
        /// </summary>
        private bool cancelIndexing;
        private readonly DtsSearchEngine isd;
        private KMToDisplayNameDelegate toDisplayNameDelegate;
        private Timer autoIndexTimer;
        /// <summary>
        /// Timer period in milliseconds. It is -1 after StopAutoIndexing, so the callback's re-arm
        /// keeps the timer stopped.
        /// </summary>
        private long timerPeriod = 1800000L;

        /// <summary>
        /// Token separators for AddKeywords. '-' is absent so hyphens are handled by
        /// HyphensOptions, and '@' and '_' are absent so they stay inside tokens.
        /// </summary>
        static readonly char[] punctuations = " !\"#$&'\\()*+,./:;<=>?[]^`{|}~".ToCharArray();
        public static readonly string RecursiveDirective = "<+>";
        
        /// <summary>
        /// Keyword builder run by the engine: walks every contact from ContactEnumerator and
        /// collects lower-cased tokens from names, company, phones, emails and some messenger
        /// logins. Returns null when cancelled before starting or when the enumerator fails to
        /// initialise. Cancelling mid-loop returns the tokens gathered so far, and duplicates are
        /// kept.
        /// </summary>
        private ArrayList GetContactKeyWords()
        {
            ArrayList keywords = new ArrayList(256);
            ContactEnumerator enm = new ContactEnumerator(pimIndex, contactManager);
            if (!cancelIndexing && enm.Init())
            {
                for (IContact contact = enm.GetNextContact(); !cancelIndexing && contact != null; contact = enm.GetNextContact())
                {
                    // Bit 1 records a first name and bit 2 a last name; 3 means both, the only
                    // case in which combined forms are added.
                    uint nameCount = 0;
                    if (contact.FirstName != null && contact.FirstName.Length > 0)
                    {
                        nameCount |= 1;
                        AddKeywords(keywords, contact.FirstName.ToLower(), HyphensOptions.Split);
                    }
                    if (contact.LastName != null && contact.LastName.Length > 0)
                    {
                        nameCount |= 2;
                        AddKeywords(keywords, contact.LastName.ToLower(), HyphensOptions.Split);
                    }
                    if (nameCount == 3)
                    {
                        // Combined forms repeat tokens: "Mary-Ann Smith" adds mary, ann and smith,
                        // then smith, mary and ann again from "smith, mary-ann", because space,
                        // comma and hyphen all split.
                        AddKeywords(keywords, (contact.FirstName + " " + contact.LastName).ToLower(), HyphensOptions.Split);
                        AddKeywords(keywords, (contact.LastName + ", " + contact.FirstName).ToLower(), HyphensOptions.Split);
                    }

                    if (contact.CompanyName != null && contact.CompanyName.Length > 0)
                    {
                        AddKeywords(keywords, contact.CompanyName.ToLower(), HyphensOptions.Split);
                    }

                    if (contact.Phones != null && contact.Phones.Count > 0)
                    {
                        foreach (IPhone phone in contact.Phones)
                        {
                            if (phone.Number != null && phone.Number.Length > 0)
                            {
                                // Hyphens are removed rather than split, so "(555) 010-0100"
                                // yields 555 and 0100100.
                                AddKeywords(keywords, phone.Number.ToLower(), HyphensOptions.Remove);
                            }
                        }
                    }

                    if (contact.Emails != null && contact.Emails.Count > 0)
                    {
                        foreach (IEmail email in contact.Emails)
                        {
                            if (email.EmailAddress != null && email.EmailAddress.Length > 0)
                            {
                                AddKeywords(keywords, email.EmailAddress.ToLower(), HyphensOptions.Remove);
                            }
                        }
                    }

                    if (contact.Messengers != null && contact.Messengers.Count > 0)
                    {
                        foreach (IContactPresence messenger in contact.Messengers)
                        {
                            if (messenger.LoginName != null && messenger.LoginName.Length > 0)
                            {
                                // Only logins from the two presence providers tested here are
                                // indexed; other messenger types are skipped.
                                if (messenger.PresenceProvider == PresenceProvider.MicrosoftLCS ||
                                    messenger.PresenceProvider == PresenceProvider.MicrosoftLync)
                                {
                                    AddKeywords(keywords, messenger.LoginName.ToLower(), HyphensOptions.Remove);
                                }
                            }
                        }
                    }
                }
                enm.Close();
                return keywords;
            }

            return null;
        }

        internal enum HyphensOptions
        {
            Remove,
            Keep,
            Split
        };

        /// <summary>
        /// Splits word on punctuations and skips empty pieces, then handles each piece by option.
        /// Split breaks it on '-' and drops empty parts, Remove deletes every '-', and any other
        /// option adds the piece unchanged.
        /// </summary>
        private static void AddKeywords(IList keywords, string word, HyphensOptions option)
        {
            foreach (string s in word.Split(punctuations))
            {
                if (s.Length > 0)
                {
                    switch (option)
                    {
                        case HyphensOptions.Split:
                            {
                                string[] split = s.Split(new[] { '-' }, StringSplitOptions.RemoveEmptyEntries);
                                foreach (string part in split)
                                {
                                    keywords.Add(part);
                                }
                                break;
                            }
                        case HyphensOptions.Remove:
                            {
                                // A piece made only of hyphens, such as the middle of "a - b",
                                // becomes an empty string here and is still added.
                                string social = s.Replace("-", string.Empty);
                                keywords.Add(social);
                                break;
                            }
                        default:
                            {
                                keywords.Add(s);
                                break;
                            }
                    }
                }
            }
        }

        /// <summary>
        /// Empty callback handed to the engine as InitSearchThreadCallBack in the constructor;
        /// search threads get no extra setup.
        /// </summary>
        private static void InitSearchThread()
        {
        }

        /// <summary>
        /// Strips a trailing RecursiveDirective: "C:\Docs&lt;+&gt;" becomes "C:\Docs", and other
        /// strings come back unchanged.
        /// </summary>
        public static string FolderPart(string f)
        {
            if (f.EndsWith(RecursiveDirective))
            {
                return f.Substring(0, f.Length - RecursiveDirective.Length);
            }
            return f;
        }

        /// <summary>
        /// Only successful runs stamp dates, so after a failed or cancelled run the source is still
        /// due at the next timer check. Index names are matched against the data-source IDs, and
        /// the dates are written into the current settings object in place.
        /// </summary>
        private void OnIndexFinished(object sender, IndexingCompleteEventArgs args)
        {
            if (args.CompletionCode != IndexingCompletionCode.Success)
                return;

            // The explicit try/finally with Dispose works like a using block and releases syncLock
            // even if stamping throws.
            TimedLock lock07 = TimedLock.Lock(syncLock);
            try
            {
                foreach (string indexName in args.IndexNames)
                {
                    if (indexName.Equals(FileSystemDataSource.DataSourceTypeID))
                    {
                        kmIndexSettings.FileSystemLastIndexingDate = DateTime.Now;
                    }
                    else if (indexName.Equals(OutlookDataSource.DataSourceTypeID))
                    {
                        kmIndexSettings.OutlookLastIndexingDate = DateTime.Now;
                    }
                }
            }
            finally
            {
                lock07.Dispose();
            }
        }

        private void OnKMSettingsChanged(EventArgs e)
        {
            // Skips raising when there are no subscribers; the KMIndexSettings setter calls this
            // with syncLock held.
            if (KMSettingsChanged != null)
            {
                KMSettingsChanged(this, e);
            }
        }

        private void OnKMNameDisplayFormatChanged(EventArgs e)
        {
            if (KMNameDisplayFormatChanged != null)
            {
                KMNameDisplayFormatChanged(this, e);
            }
        }

        /// <summary>
        /// Guards kmIndexSettings across caller threads, the auto-index timer thread and
        /// OnIndexFinished.
        /// </summary>
        readonly LockHelper syncLock = new LockHelper(LockHelper.ID.KMIndex_syncLock);
    }

}
