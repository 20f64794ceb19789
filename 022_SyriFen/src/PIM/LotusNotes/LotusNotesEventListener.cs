/*
 * Listens for change notices from Lotus Notes on a per-user Windows mailslot and passes them to
 * the PIM objects. One lazily created instance runs a background thread that waits for messages,
 * decodes each as UTF-8 text and splits it on spaces: the first word picks the target, the second
 * the action, and the rest are document IDs. Calendar notices raise a change event on the calendar
 * folder found in the lotusnotes tree. Other update or delete notices fire Changed on matching
 * address book items held in ItemPool, and notices matching none of them recreate the Notes
 * session. Start must run before notices are handled; Stop ends the thread and closes the slot.
 */
using Common.Logging;
using Elderix.Communicator.Settings;
using SyriFen.PIM;
using SyriFen.PIM.BaseClasses;
using SyriFen.Utilities;
using System;
using System.Collections;
using System.Globalization;
using System.IO;
using System.Text;
using System.Threading;

namespace SyriFen.PIM.LotusNotes
{
    internal class LotusNotesEventListener
    {
        #region Private members

        private Thread eventThread;
        /// <summary>
        /// Maps lower-cased address book item IDs to items. The event thread reads and updates it
        /// under its SyncRoot lock, so other code changing it should take the same lock.
        /// </summary>
        private readonly Hashtable itemPool;

        /// <summary>
        /// Set by Stop on the caller's thread and read by Wait through a ref parameter, which is
        /// how the loop learns to end.
        /// </summary>
        private bool stop;
        private MailslotStream mailSlot;
        /// <summary>
        /// Cached after the first successful lookup; while the lookup yields null, each calendar
        /// notice searches again.
        /// </summary>
        private CalendarItemFolder calenderFolder;

        private static LotusNotesEventListener instance;

        readonly ILog logger = LogManager.GetLogger<LotusNotesEventListener>();

        #endregion

        private LotusNotesEventListener()
        {
            this.itemPool = new Hashtable();
        }

        #region Public members

        /// <summary>
        /// Created on first access and reused afterwards.
        /// </summary>
        public static LotusNotesEventListener Instance
        {
            get
            {
                if (instance == null)
                    instance = new LotusNotesEventListener();

                return instance;
            }
        }

        /// <summary>
        /// Depth-first search that only enters Personal-scope folders. Any other folder and
        /// everything below it is skipped, and the first Calendar-type folder found wins.
        /// </summary>
        private static IFolder GetCalendar(IFolder root)
        {
            IFolder calendar = null;

            if (root != null)
            {
                foreach (IFolder folder in root.Folders)
                {
                    if (folder.FolderScope == FolderScope.Personal)
                    {
                        if (folder.FolderType == FolderType.Calendar)
                            return folder;
                        else
                            calendar = GetCalendar(folder);

                        if (calendar != null)
                            return calendar;
                    }
                }
            }

            return calendar;
        }

        private void ProcessLotusNotesEvent(string eventString)
        {
            this.logger.InfoFormat("Received notes event: {0}", eventString);

            string[] items = eventString.Split(' ');
            // Needs at least a target, an action and one ID. For example, "calendar update" alone
            // is ignored, even though calendar notices do not use the IDs.
            if (items.Length < 3)
                return;

            // deal with update or delete events only
            if (0 != string.Compare(items[1], "update", true) && 0 != string.Compare(items[1], "delete", true))
                return;

            // Any other first word is handled below as an address book notice.
            if (0 == string.Compare(items[0], "calendar", true))
            {
                if (this.calenderFolder == null)
                {
                    PIMView view = new PIMView();

                    try
                    {
                        IFolder root = view.GetObject("pim://lotusnotes/", WellKnownObject.PrimaryFolder) as IFolder;
                        // The as cast leaves the cache null if the calendar found is not a
                        // CalendarItemFolder; the temporary PIMView is disposed either way.
                        this.calenderFolder = GetCalendar(root) as CalendarItemFolder;
                    }
                    finally
                    {
                        if (view != null)
                            view.Dispose();
                    }
                }

                if (this.calenderFolder != null)
                    this.calenderFolder.RaiseCalendarChangedEvent();

                return;
            }

            using (TimedLock.Lock(ItemPool.SyncRoot, "ProcessLotusNotesEvent"))
            {
                bool found = false;
                // Each ID from the third word on is checked. For "contacts delete 1A2B" the key is
                // the lotusnotes AddressBookEntry/1A2B ID in lower case; a hit fires Changed with
                // true and then drops the item from the pool.
                for (int i = 2; i < items.Length; i++)
                {
                    string itemId = PIMID.BuildID("lotusnotes", "AddressBookEntry/" + items[i]);
                    // Lower-casing with the invariant culture means pool entries must be stored
                    // under lower-case keys to be found.
                    itemId = itemId.ToLower(CultureInfo.InvariantCulture); 
                    AddressBookItem item = this.ItemPool[itemId] as AddressBookItem;
                    if (item != null)
                    {
                        item.FireChanged(0 == string.Compare(items[1], "delete", true));
                        found = true;

                        if (0 == string.Compare(items[1], "delete", true))
                            this.ItemPool.Remove(itemId);
                    }
                }

                // When none of the IDs is in the pool, the lotusnotes source rebuilds its session,
                // provided that source is a PIMSource.
                if (!found)
                {
                    // The docid isn't in the local people db. Probably related to 
                    // changes in groups, write protected items, etc.
                    if (PIMSources.LotusNotes is PIMSource)
                        ((PIMSource)PIMSources.LotusNotes).RecreateSession();
                }
            }
        }

        private void ProcessingLoop()
        {
            // Wait blocks until a message may be waiting or stop is set. An exception from one
            // message is logged, and the loop goes on to the next.
            while (this.mailSlot.Wait(ref this.stop))
            {
                try
                {
                    string eventString;
                    this.mailSlot.Receive(out eventString);

                    if (eventString != null)
                        this.ProcessLotusNotesEvent(eventString);
                }
                catch (Exception x)
                {
                    this.logger.Error(x);
                }
            }
        }
        
        public Hashtable ItemPool
        {
            get { return this.itemPool; }
        }

        public void Start()
        {
            // A second Start while the thread runs does nothing. If the mailslot cannot be
            // created, no thread starts and eventThread stays null, so a later Start tries again.
            if (this.eventThread == null)
            {
                this.mailSlot = new MailslotStream(@"SyriFen.Mailslot.LotusNotesSync", true);
                if (this.mailSlot.IsMailslotCreated)
                {
                    this.stop = false;
                    this.eventThread = new Thread(new ThreadStart(this.ProcessingLoop));
                    this.eventThread.Name = "LotusNotesEventListener";
                    this.eventThread.Start();
                }
            }
        }

        public void Stop()
        {
            if (this.eventThread != null)
            {
                this.itemPool.Clear();
                // Join waits for the loop to see stop and exit, and the slot is closed only
                // afterwards, so the thread never reads a closed handle. Resetting eventThread
                // lets Start run again.
                this.stop = true;
                this.eventThread.Join();
                this.eventThread = null;                
                this.mailSlot.Close();
            }
        }

        #endregion

        #region MailslotStream class

        /// <summary>
        /// MemoryStream that holds the bytes of the most recently loaded mailslot message.
        /// </summary>
        private class MailslotStream : MemoryStream
        {
            #region Private members

            private const int InvalidHandle = -1;
            private IntPtr handle;

            readonly ILog logger = LogManager.GetLogger<MailslotStream>();

            #region Pinvoke defs

            private const string KernelDLL = "KERNEL32.DLL";

            [System.Runtime.InteropServices.DllImport(KernelDLL, EntryPoint = "CreateFile")]
            static extern IntPtr CreateFile(String name, FileAccess access, FileShare shareing, IntPtr secattr, FileMode mode, int attr, IntPtr template);

            [System.Runtime.InteropServices.DllImport(KernelDLL, EntryPoint = "CreateMailslot")]
            static extern IntPtr CreateMailslot(String name, uint size, int timeout, IntPtr secattr);

            [System.Runtime.InteropServices.DllImport(KernelDLL, EntryPoint = "ReadFile")]
            static extern bool ReadFile(IntPtr handle, byte[] buf, int len, ref int wlen, IntPtr overlapped);

            /// <summary>
            /// This overload sets SetLastError, which Wait needs so that Marshal.GetLastWin32Error
            /// reflects the zero-length read.
            /// </summary>
            [System.Runtime.InteropServices.DllImport(KernelDLL, EntryPoint = "ReadFile", SetLastError = true)]
            static extern bool ReadFile(IntPtr handle, byte[] buf, int len, IntPtr wlen, IntPtr overlapped);

            [System.Runtime.InteropServices.DllImport(KernelDLL, EntryPoint = "WriteFile")]
            static extern bool WriteFile(IntPtr handle, byte[] buf, int len, ref int wlen, IntPtr overlapped);

            [System.Runtime.InteropServices.DllImport(KernelDLL, EntryPoint = "GetMailslotInfo")]
            static extern bool GetMailslotInfo(IntPtr handle, IntPtr max, ref int size, IntPtr count, IntPtr timeout);

            [System.Runtime.InteropServices.DllImport(KernelDLL, EntryPoint = "CloseHandle")]
            static extern bool CloseHandle(IntPtr handle);

            [System.Runtime.InteropServices.DllImport(KernelDLL, EntryPoint = "GetLastError")]
            static extern int GetLastError();

            #endregion

            #region UTF8 codec, for convinience

            private readonly static Encoding encoding = Encoding.UTF8;

            #endregion UTF8 codec, for convinience

            #endregion

            public MailslotStream(String name, bool create)
            {
                // One slot per Windows user, e.g.
                // \\.\mailslot\SyriFen.Mailslot.LotusNotesSync\<user name>, so different users'
                // sessions do not share notices.
                name = String.Format(@"\\.\mailslot\{0}\{1}", name, System.Environment.UserName);
                this.logger.InfoFormat("Mailslot name: {0}", name);
                // With create set, this process becomes the slot's reader, with any message size
                // allowed and a 200 millisecond read timeout; otherwise the existing slot is
                // opened for writing.
                if (create)
                    handle = CreateMailslot(name, 0, 200, IntPtr.Zero);
                else
                    handle = CreateFile(name, FileAccess.Write, FileShare.ReadWrite, IntPtr.Zero, FileMode.Open, 0, IntPtr.Zero);
                if (!this.IsMailslotCreated)
                    this.logger.ErrorFormat("Failed to create mailslot for LotusNotes, error code={0}", GetLastError());
            }

            #region Properties

            public bool IsMailslotCreated
            {
                // -1 is the handle value that both CreateMailslot and CreateFile return on
                // failure.
                get { return this.handle != new IntPtr(InvalidHandle); }
            }
            #endregion

            public override void Close()
            {
                CloseHandle(this.handle);
                // Resetting to the invalid value makes IsMailslotCreated report false afterwards.
                this.handle = new IntPtr(InvalidHandle);
            }

            public void Load()
            {
                int size = 0;

                // GetMailslotInfo puts the size of the next message into size. A negative size,
                // which it reports when no message is waiting, throws just like a failed call.
                if (GetMailslotInfo(handle, IntPtr.Zero, ref size, IntPtr.Zero, IntPtr.Zero))
                {
                    if (size >= 0)
                    {
                        // SetLength grows the stream so GetBuffer returns an array of at least
                        // size bytes for ReadFile to fill.
                        this.SetLength(size);

                        int written = 0;
                        byte[] buffer = this.GetBuffer();

                        if (ReadFile(this.handle, buffer, size, ref written, IntPtr.Zero))
                        {
                            this.Position = 0;
                        }
                        else
                            throw new System.InvalidOperationException();
                    }
                    else
                        throw new System.InvalidOperationException();
                }
                else
                    throw new System.InvalidOperationException();
            }

            /// <summary>
            /// Issues zero-length reads in a loop and checks stop before each one. Any last error
            /// other than 121 is taken as a sign to try Receive.
            /// </summary>
            public bool Wait(ref bool stop)
            {
                while (!stop)
                {
                    ReadFile(this.handle, null, 0, IntPtr.Zero, IntPtr.Zero);
                    if (System.Runtime.InteropServices.Marshal.GetLastWin32Error() != 121)
                        return true;
                }
                return false;           // stop
            }

            /// <summary>
            /// Load throws InvalidOperationException when no message can be read, and
            /// ProcessingLoop logs it.
            /// </summary>
            public void Receive(out String str)
            {
                Load();

                if (this.Length > 0)
                {
                    byte[] bytes = this.GetBuffer();
                    // Decodes all but the final byte: for a 5-byte message the first 4 bytes
                    // become the string, and a 1-byte message gives an empty string.
                    str = encoding.GetString(bytes, 0, (int)this.Length - 1);
                }
                else
                    str = null;
            }
        }

        #endregion
    }
}
