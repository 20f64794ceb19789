/*
 * Connects the application to Outlook through a separate service-host process reached over a WCF
 * named pipe. Open stops running service hosts in the current session, starts a new host with a
 * named event and a fresh pipe name, waits for the event, then builds the static Proxy; Close ends
 * the proxy session and releases the host. The GetObject overloads resolve IDs, drag-and-drop data
 * or well-known objects through the proxy or the cached root folder and return null while closed.
 * The Callbacks class routes contact updates into UpdateItem, which refreshes wrappers that
 * entered ItemPool through their Changed events.
 */
namespace SyriFen.PIM.OutlookEx
{
    using System;
    using System.Collections.Generic;
    using System.Collections.Specialized;
    using System.ComponentModel;
    using System.Configuration;
    using System.Diagnostics;
    using System.Globalization;
    using System.IO;
    using System.Linq;
    using System.ServiceModel;
    using System.Threading;
    using System.Windows;
    using GalaSoft.MvvmLight.Messaging;
    using GalaSoft.MvvmLight.Threading;
    using Common.Logging;
    using Elderix.Communicator.Messaging;
    using Elderix.Communicator.Models;
    using Elderix.Communicator.Settings;
    using Elderix.OutlookContracts;
    using SyriFen.PIM.BaseClasses;
    using SyriFen.PIM.Framework;
    using SyriFen.PIM.InteropServices;

    /// <summary>
    /// Exposed only through Instance, since the constructor is private.
    /// </summary>
    public class PIMSource : BasePIMSource, IOutlookExPIMSource
    {
        /// <summary>
        /// Built once at type initialization, so the constructor's version check runs then; Open
        /// reads the version again.
        /// </summary>
        private static readonly PIMSource PimSourceInstance = new PIMSource();

        /// <summary>
        /// Counts Open calls for the process lifetime; each Open increments it before logging.
        /// </summary>
        private static int restarcounter = 0;

        /// <summary>
        /// Returned for the well-known root and primary folders and for IDs with no data part, and
        /// used as the parent of today's events folder.
        /// </summary>
        private readonly RootFolder rootFolder = new RootFolder();

        private string version;
        private string logonProfile;
        private string logonPassword;
        /// <summary>
        /// Open waits on this named event for the service host's ready signal.
        /// </summary>
        private EventWaitHandle clientWaitHandle;
        private bool isOpen;
        private string endPointUri;
        /// <summary>
        /// Set when Open begins and cleared only after a proxy is created.
        /// </summary>
        private bool isStarting;
        private Process processHost;
        
        /// <summary>
        /// Guards the profile and password pair so Configuration reads and writes see both
        /// together.
        /// </summary>
        private readonly object configSync = new object();
        /// <summary>
        /// Serializes UpdateItem so one refresh and its Changed handlers finish before the next
        /// starts.
        /// </summary>
        private readonly object updateLock = new object();
        private readonly ILog logger = LogManager.GetLogger<PIMSource>();

        PIMSource()
        {
            ItemPool = new Dictionary<string, IItem>();
            version = Tools.GetInstallVersion();
            IsInstalled = !string.IsNullOrWhiteSpace(version);
        }

        public event EventHandler OutlookReady;

        /// <summary>
        /// Static connection to the service host, replaced by CreateProxy and set to null by Close
        /// once the session ends.
        /// </summary>
        public static SafeProxy Proxy { get; set; }

        public static PIMSource Instance
        {
            get { return PimSourceInstance; }
        }

        public bool IsOnline { get; set; }

        public override PIMConfig Configuration
        {
            get
            {
                // A new PIMConfig is built on each read; edits to it are stored only when assigned
                // back.
                lock (this.configSync)
                {
                    var result = new PIMConfig();
                    result["Profile"].Data = this.logonProfile;
                    result["Password"].Data = this.logonPassword;

                    return result;
                }
            }
            set
            {
                lock (this.configSync)
                {
                    // The open check comes first, so assigning null while open raises
                    // GeneralFailureException rather than ArgumentNullException.
                    if (this.IsOpen)
                    {
                        PIMSource.Throw("Configuration cannot be applied while open.");
                    }

                    if (value == null)
                    {
                        throw new ArgumentNullException("value");
                    }

                    // Each Data is cast to string; a non-string value throws InvalidCastException,
                    // and if only the password's cast fails the profile has already been replaced.
                    this.logonProfile = (string)value["Profile"].Data;
                    this.logonPassword = (string)value["Password"].Data;
                }
            }
        }

        public override bool IsConfigured
        {
            get
            {
                return Tools.IsOutlookConfigured();
            }
        }

        public string ActiveProfile { get; private set; }

        public string SharedProfile { get; private set; }

        /// <summary>
        /// Keyed by the outlook-prefixed item ID; wrappers add themselves when a Changed handler is
        /// attached and the ID is absent, and UpdateItem looks them up here.
        /// </summary>
        public Dictionary<string, IItem> ItemPool { get; set; }

        public override string Name
        {
            get { return "outlook"; }
        }

        public override bool IsOpen
        {
            get { return this.isOpen; }
        }

        public override string DisplayName
        {
            get { return "Microsoft Outlook"; }
        }

        public override bool HasFolders
        {
            get { return this.rootFolder.Folders.Any(); }
        }

        public override IFolder TodaysEvents
        {
            // A new folder is built on each read, and enumerating its items queries the proxy
            // afresh.
            get { return new TodaysEventsFolder(this.logger); }
        }

        public override PIMType PIMType
        {
            get { return PIMType.Outlook; }
        }

        /// <summary>
        /// Reentrant mode lets a callback make outgoing calls, such as GetItemById in AddItem,
        /// while the host's call is still in progress.
        /// </summary>
        [CallbackBehavior(ConcurrencyMode = ConcurrencyMode.Reentrant)]
        internal class Callbacks : ICallbacks
        {
            private readonly PIMSource pimSource;
            private readonly ILog logger;

            public Callbacks(PIMSource source, ILog logger)
            {
                this.pimSource = source;
                this.logger = logger;
            }

            public void DeleteItem(string id)
            {
                this.logger.InfoFormat("Received delete event for {0}.", id);
            }

            /// <summary>
            /// Contact updates go into UpdateItem, which refreshes a pooled wrapper with the same
            /// ID and raises its Changed event.
            /// </summary>
            public void UpdateContact(OutlookAddressBookItem item)
            {
                this.pimSource.UpdateItem(item);
            }

            public void DeleteContact(string id)
            {
            }

            public void AddItem(string id)
            {
                // The item is fetched by ID and the result is not kept.
                PIMSource.Proxy.GetItemById(id);
            }

            public void CalendarChanged()
            {
                // Invoke blocks the callback thread until the calendar message has been sent on
                // the UI thread.
                DispatcherHelper.UIDispatcher.Invoke(() =>
                {
                    Messenger.Default.ThreadSafeSend(new CalendarUpdatedMessage());
                });
            }
        }

        /// <summary>
        /// Calendar folder under the root whose items are today's calendar entries, fetched from
        /// the proxy on each enumeration; it has no subfolders.
        /// </summary>
        private class TodaysEventsFolder : BaseFolder
        {
            private readonly TodaysEventsCollection items;

            public TodaysEventsFolder(ILog logger)
            {
                this.items = new TodaysEventsCollection(logger);
            }

            public override bool Available
            {
                get { return true; }
            }

            public override IFolder Parent
            {
                get { return PIMSource.Instance.rootFolder; }
            }

            public override FolderType FolderType
            {
                get { return FolderType.Calendar; }
            }

            public override IEnumerable<IFolder> Folders
            {
                get { return Enumerable.Empty<IFolder>(); }
            }

            public override IEnumerable<IItem> Items
            {
                get { return this.items; }
            }

            public override FolderScope FolderScope
            {
                get { return FolderScope.Personal; }
            }

            public override string Name
            {
                get { return "Todays Events"; }
            }

            public override bool Exists
            {
                get { return true; }
            }

            /// <summary>
            /// The proxy calls take no cursor argument, so the position between them is held on the
            /// proxy or host side; each enumeration restarts with the first item.
            /// </summary>
            private class TodaysEventsCollection : ICollection<IItem>
            {
                private readonly ILog logger;

                public TodaysEventsCollection(ILog logger)
                {
                    this.logger = logger;
                }

                /// <summary>
                /// Enumerates lazily over the pipe. A failure on the first call yields nothing; a
                /// failure on a later call ends the enumeration.
                /// </summary>
                public System.Collections.Generic.IEnumerator<IItem> GetEnumerator()
                {
                    OutlookCalendarItem calendarItem = null;

                    try
                    {
                        calendarItem = PIMSource.Proxy.GetFirstCalendarItemForToday();
                    }
                    catch (Exception ex)
                    {
                        this.logger.Error(ex);
                    }

                    while (calendarItem != null)
                    {
                        // Each entry is wrapped with no folder.
                        yield return new CalendarItem(null, calendarItem);

                        try
                        {
                            calendarItem = PIMSource.Proxy.GetNextCalendarItemForToday();
                        }
                        catch (Exception ex)
                        {
                            this.logger.Error(ex);
                            calendarItem = null;
                        }
                    }
                }

                System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
                {
                    return this.GetEnumerator();
                }

                public void Add(IItem item)
                {
                    throw new NotImplementedException();
                }

                public void Clear()
                {
                    throw new NotImplementedException();
                }

                public bool Contains(IItem item)
                {
                    throw new NotImplementedException();
                }

                public void CopyTo(IItem[] array, int arrayIndex)
                {
                    throw new NotImplementedException();
                }

                public bool Remove(IItem item)
                {
                    throw new NotImplementedException();
                }

                public int Count
                {
                    get { throw new NotImplementedException(); }
                }

                public bool IsReadOnly
                {
                    get { return true; }
                }
            }
        }

        /// <summary>
        /// Always returns an empty array.
        /// </summary>
        public IProfile[] GetProfiles()
        {
            return new IProfile[0];
        }

        /// <summary>
        /// A null id throws ArgumentNullException even when closed, and any other id gives null
        /// while closed. IDs with more than three non-empty segments are treated as folder paths.
        /// Other IDs go through PIMID.ParseID: a non-empty data part is fetched through the proxy,
        /// and an empty one yields the root folder.
        /// </summary>
        public override object GetObject(string id)
        {
            if (id == null)
            {
                throw new ArgumentNullException("id");
            }

            if (!this.isOpen)
            {
                return null;
            }

            var parts = id.Split(new string[] { "/" }, StringSplitOptions.RemoveEmptyEntries);
            if (parts.Length > 3)
            {
                var path = GetPath(parts);
                return this.GetFolder(path, this.rootFolder);
            }

            string type;
            string data;
            PIMID.ParseID(id, out type, out data);

            if (data.Length > 0)
            {
                try
                {
                    var item = PIMSource.Proxy.GetItemById(data);
                    return item == null ? null : Tools.ContractItemToIItem(item);
                }
                catch (FaultException<ExchangeError> ex)
                {
                    // Only Exchange faults become ExchangeUnavailableException with the fault's
                    // message; other exceptions from the proxy pass through unchanged.
                    this.logger.Info("Exchange is unavailable.");
                    throw new ExchangeUnavailableException(ex.Message);
                }
            }

            return this.rootFolder;
        }

        public override object GetObject(IDataObject data)
        {
            if (data == null)
            {
                throw new ArgumentNullException("data");
            }

            if (!this.IsOpen)
            {
                return null;
            }

            return this.GetObjectFromDnD(data);
        }

        public override object GetObject(WellKnownObject obj)
        {
            if (!this.IsOpen)
            {
                return null;
            }

            switch (obj)
            {
                case WellKnownObject.PrimaryFolder:
                case WellKnownObject.RootFolder:
                    return this.rootFolder;
            }

            return null;
        }

        /// <summary>
        /// Answers without checking IsOpen: only the root and primary folders are reported as
        /// available.
        /// </summary>
        public override bool HasObject(WellKnownObject obj)
        {
            switch (obj)
            {
                case WellKnownObject.RootFolder:
                case WellKnownObject.PrimaryFolder:
                    return true;
            }

            return false;
        }

        public override bool HasObject(IDataObject obj)
        {
            // True only when the drag data parses into a CollectionStream with at least one entry;
            // unlike GetObject this runs even while closed.
            var col = this.GetObjectFromDnD(obj) as CollectionStream;
            return (col != null) && col.Any();
        }

        private static IList<string> GetPath(IEnumerable<string> parts)
        {
            // Works on a copy, and List.Remove drops only the first occurrence of each marker.
            // Example: 'pim:', 'outlook', 'Folder', 'Inbox' becomes just 'Inbox'.
            var ids = new List<string>(parts);

            ids.Remove("pim:");
            ids.Remove("outlook");
            ids.Remove("Folder");

            return ids;
        }

        // Search recursively on the folder
        private IFolder GetFolder(IList<string> idParts, IFolder folder)
        {
            // Consumes idParts from the front as it descends, so the caller's list is changed. An
            // empty list returns the current folder; a folder without children returns null even
            // if parts remain.
            if (idParts.Count == 0)
            {
                return folder;
            }

            if (!folder.Folders.Any())
            {
                return null;
            }

            var part = idParts[0];
            // Only the first child with the matching name is followed; the loop returns on its
            // first pass.
            foreach (var child in folder.Folders.Where(child => child.Name == part))
            {
                idParts.RemoveAt(0);
                return this.GetFolder(idParts, child);
            }

            // When no child matches, the whole tree is searched for a folder whose ID ends with
            // the current part, and any parts after it are ignored.
            var tmp = this.GetFolder(part);

            return tmp;
        }

        //Search all folders from root
        private IFolder GetFolder(string id)
        {
            var s = new Stack<IFolder>();
            s.Push(this.rootFolder);

            while (s.Count > 0)
            {
                var folder = s.Pop();

                if (folder == null)
                {
                    continue;
                }

                if (!string.IsNullOrWhiteSpace(folder.ID))
                {
                    var folderId = folder.ID.Substring("pim://outlook/Folder/".Length);
                    if (id.EndsWith(folderId))
                    {
                        return folder;
                    }
                }

                foreach (var child in folder.Folders)
                {
                    s.Push(child);
                }
            }

            return null;
        }

        private object GetObjectFromDnD(IDataObject dobj)
        {
            try
            {
                // Reads the 'RenPrivateMessages' stream from the drag data; without it there is
                // nothing to parse and null is returned.
                var stream = OleTools.GetStreamData(dobj, "RenPrivateMessages");
                if (stream == null)
                {
                    return null;
                }

                // Installed versions starting with 14 or 15 set the xmlType flag passed to
                // CollectionStream.
                var xmlType = this.version.StartsWith("14") || this.version.StartsWith("15");
                return new CollectionStream(stream, xmlType);
            }
            catch (System.Runtime.InteropServices.COMException ce)
            {
                this.logger.Error(ce);
            }
            catch (System.IO.IOException ie)
            {
                this.logger.Error(ie);
            }

            // COM and IO errors are logged and give null; other exceptions propagate.
            return null;
        }

        /// <summary>
        /// Runs Open synchronously and calls back on the same thread before returning. Success is
        /// isOpen afterwards, so an Open that returns without opening reports false; any exception
        /// is swallowed and also reports false.
        /// </summary>
        public override void Open(AsyncCallback callback)
        {
            bool success;
            try
            {
                this.Open();
               success = this.isOpen;
            }
            catch (Exception)
            {
                success = false;
            }

            IAsyncResult r = new AsyncResult<bool>(callback, success);
            callback(r);
        }

        public override void Close()
        {
            try
            {
                // The proxy is cleared only after CloseSession returns; if it throws, Proxy keeps
                // the old instance.
                if (PIMSource.Proxy != null)
                {
                    PIMSource.Proxy.CloseSession();
                    PIMSource.Proxy = null;
                }

                // Process.Close and Dispose release this object's resources; they do not end the
                // host process, and a host that has already exited keeps its Process reference.
                if (this.processHost != null && !this.processHost.HasExited)
                {
                    this.processHost.Close();
                    this.processHost.Dispose();
                    this.processHost = null;
                }
            }
            catch (Exception ex)
            {
                this.logger.Error(ex);
            }

            // The sync time and closed state are set even when shutdown threw.
            ApplicationSettings.Default.LastPimSync = DateTime.Now;
            this.isOpen = false;
        }

        /// <summary>
        /// Starts a fresh service host and connects to it. Throws SpecificFailureException when no
        /// Outlook version is found, the host executable is missing, or the host does not signal
        /// within the timeout. Returns without opening if the startup directory is null or the
        /// proxy cannot be created.
        /// </summary>
        public override void Open()
        {
            this.isStarting = true;
            this.logger.InfoFormat("PIM start count: {0}", restarcounter = restarcounter + 1);
            
            version = Tools.GetInstallVersion();

            if (string.IsNullOrEmpty(version))
            {
                throw new SpecificFailureException("Could not find Outlook installed path or its version info");
            }

            this.logger.InfoFormat("Outlook version: {0} {1}", version, Tools.GetOutlookBitness());

            //Kill all hosts in current session.
            var thisSession = Process.GetCurrentProcess().SessionId;
            // Only hosts in this logon session are stopped. Each gets a close request, up to 500
            // ms to exit, then Kill; a failure on one is logged and the rest are still handled.
            foreach (var proc in Process.GetProcessesByName("Elderix.PIM.ServiceHost").Where(proc => proc.SessionId == thisSession))
            {
                try
                {
                    proc.CloseMainWindow();
                    proc.WaitForExit(500);
                    if (!proc.HasExited)
                        proc.Kill();
                    proc.Dispose();
                }
                catch (Exception excetion)
                {
                    this.logger.Error(excetion);
                }
            }

            // A new GUID per Open gives each host its own pipe endpoint; the same GUID goes to the
            // host as its second argument.
            var pipeGuid = Guid.NewGuid().ToString();
            this.endPointUri = "net.pipe://localhost/OutlookService/" + pipeGuid;
            this.logger.InfoFormat("Will be listening on the pipe named '{0}'.", this.endPointUri);

            // The host executable is looked for next to the path in the first command-line
            // argument.
            var callLocation = Environment.GetCommandLineArgs()[0];
            string startupPath = Path.GetDirectoryName(callLocation);

            if (startupPath == null)
            {
                // Returning here leaves isOpen false and isStarting true without an exception.
                return;
            }

            var servicePath = Path.Combine(startupPath, "Elderix.PIM.ServiceHost.exe");

            if (!File.Exists(servicePath))
            {
                throw new SpecificFailureException("Could not find " + servicePath);
            }

            // The host receives the event name and pipe GUID, matching the event created below and
            // the endpoint the proxy connects to.
            var startInfo = new ProcessStartInfo(servicePath)
            {
                Arguments = @"Local\{1ffe926b-1552-4b93-bbc6-ea3a0532b785} " + pipeGuid
            };

            bool waitHandleCreatedNew;
            this.clientWaitHandle = new EventWaitHandle(false, EventResetMode.ManualReset, @"Local\{1ffe926b-1552-4b93-bbc6-ea3a0532b785}", out waitHandleCreatedNew);
            // Reset clears a signal left on an existing event of the same name, so the wait below
            // only counts a signal given after this point.
            this.clientWaitHandle.Reset();

            this.logger.Info("Starting Outlook service host...");
            this.processHost = Process.Start(startInfo);

            // The default wait is 16 seconds, and an integer OutlookTimeOut in the PIMSettings
            // section replaces it. Example: OutlookTimeOut=30 waits 30000 ms, while a missing or
            // non-numeric value keeps 16000 ms.
            int timeout = 16;
            var section = (NameValueCollection)ConfigurationManager.GetSection("PIMSettings");
            if (section != null)
            {
                int configuredTimeout;
                if (int.TryParse(section["OutlookTimeOut"], out configuredTimeout))
                {
                    timeout = configuredTimeout;
                }
            }

            // On timeout the started host is left running and the exception leaves isOpen false.
            if (!this.clientWaitHandle.WaitOne(timeout * 1000))
            {
                throw new SpecificFailureException("PIM Service host did not start within an acceptable time. There may be something wrong with Outlook.");
            }

            this.logger.Info("Received message that Outlook service is ready for requests.");

            // OutlookReady is raised before isOpen is set, so its handlers still see IsOpen false
            // and get null from GetObject.
            if (this.CreateProxy(this.endPointUri))
            {
                if (this.OutlookReady != null)
                {
                    this.OutlookReady(this, EventArgs.Empty);
                }

                this.logger.Info("Subscribing to Outlook events.");

                this.ActiveProfile = string.Empty;
                this.SharedProfile = string.Empty;
                this.isOpen = true;

                this.isStarting = false;
                // PimReadyMessage and IsOnline follow only after isOpen is true.
                Messenger.Default.ThreadSafeSend(new PimReadyMessage(PIMType.Outlook));
                this.IsOnline = true;
            }
        }

        protected override bool CheckIfInstalled()
        {
            return Tools.IsInstalled;
        }

        /// <summary>
        /// Does nothing unless an item with the same outlook-prefixed ID is pooled and implements
        /// IUpdatable. Update and FireChanged run inside updateLock, so Changed handlers run while
        /// other UpdateItem callers wait.
        /// </summary>
        public void UpdateItem(OutlookItem updatedItem)
        {
            //check if item is in our list. If so, update it.
            lock (this.updateLock) //Added lock here to solve several issues between event update(delete) and foreach "list changes" in viewmodels
            {
                var key = PIMID.BuildID("outlook", updatedItem.ID);
                if (!this.ItemPool.ContainsKey(key))
                {
                    return;
                }

                var currentItem = this.ItemPool[key];
                var updatable = currentItem as IUpdatable;

                if (updatable == null)
                {
                    return;
                }

                updatable.Update(updatedItem);
                updatable.FireChanged();
            }
        }

        /// <summary>
        /// Raises GeneralFailureException; used for the Configuration open check.
        /// </summary>
        private static void Throw(string msg)
        {
            throw new GeneralFailureException(msg);
        }

        private bool CreateProxy(string endpoint)
        {
            // Up to five attempts. Each failure is logged and followed by a 500 ms sleep, the
            // fifth included, so a connection that never succeeds costs about 2.5 seconds before
            // false is returned.
            for (var i = 5; i != 0; i--)
            {
                try
                {
                    PIMSource.Proxy = new SafeProxy(endpoint, this);
                    return true;
                }
                catch (Exception ce)
                {
                    this.logger.Error(ce);
                }

                Thread.Sleep(500);
            }
            return false;
        }
    }
}
