using System;
using System.ComponentModel;
using System.IO;
using System.Windows;
using Common.Logging;
using GalaSoft.MvvmLight.Messaging;
using Elderix.Communicator.Models;
using Elderix.Communicator.Settings;
using SyriFen.PIM.BaseClasses;
using SyriFen.PIM.Framework;

namespace SyriFen.PIM.Act
{
    /// <summary>
    /// Act! PIM source object. This class cannot be derived from.
    /// </summary>
    internal sealed class PIMSource : BasePIMSource, IActPIMSource
    {
        /// <summary>
        /// Shared instance. Each construction subscribes to Tools.ActUpdateContacts, so every extra
        /// instance also receives those events.
        /// </summary>
        public static readonly PIMSource Instance = new PIMSource();
        private readonly SimpleFolder rootFolder;
        private DatabaseCollection databases;
        private bool open;
        private readonly Object syncObj;
        private readonly IActServiceProvider actProvider;
        private string db_name;
        private string db_filename;
        private string db_username;
        private string db_password;
        private ActContactsDelegate cc;
        private readonly ILog logger = LogManager.GetLogger<PIMSource>();

        public PIMSource()
        {
            this.rootFolder = new SimpleFolder();
            this.databases = new DatabaseCollection();
            this.syncObj = new Object();
            Tools.ActUpdateContacts += this.FireActExportContacts;
            this.actProvider = new ActServiceProvider();
        }

        /// <summary>
        /// Chains to the default constructor first, which builds an ActServiceProvider; this then
        /// replaces it with the supplied service.
        /// </summary>
        public PIMSource(IActServiceProvider service)
            : this()
        {
            this.actProvider = service;
        }

        /// <summary>
        /// Builds the folder tree only after every database signs in. Any failed sign-in throws
        /// before open is set, so the caller's Cleanup signs the rest out again.
        /// </summary>
        private void Startup()
        {
            if (this.IsInstalled)
            {
                Tools.Initialize();
                // A configured file replaces whatever databases were added earlier; AddDatabase
                // throws if that file no longer exists.
                if (this.db_filename != null)
                {
                    this.databases = new DatabaseCollection();
                    this.AddDatabase(this.db_name, this.db_filename, this.db_username, this.db_password);
                }
                if (this.databases.Count > 0)
                {
                    foreach (IDatabaseAdmin db in this.databases)
                    {
                        if (!db.Logon())
                            Throw(Constants.ExceptionMessage);
                    }
                    this.rootFolder.Name = this.DisplayName;
                    this.open = true;

                    // These constructors attach themselves to rootFolder, so their results need
                    // not be kept.
                    new AddressBookRootFolder(this.databases, this.rootFolder, this.actProvider);
                    new ScheduleRootFolder(this.databases, this.rootFolder, this.actProvider);
                    new CalendarRootFolder(this.databases, this.rootFolder, this.actProvider);

                    // The ready message goes out only after open is true and all three roots are
                    // attached.
                    Messenger.Default.ThreadSafeSend(new PimReadyMessage(PIMType.Act));
                }
                else
                {
                    Throw(Constants.ExceptionMessage);
                }
            }
            else
            {
                Throw(Constants.ExceptionMessage);
            }
        }

        /// <summary>
        /// Runs after every Open. It returns early when Startup succeeded and tears everything down
        /// when it did not, so Close must clear open before calling it.
        /// </summary>
        private void Cleanup()
        {
            if (this.open)
                return;
            foreach (IDatabaseAdmin db in this.databases)
            {
                db.LogOff();
            }
            // Folders are cleared after sign-off so a later Open can rebuild the tree from
            // scratch.
            this.rootFolder.Folders.Clear();
            Tools.Close();
        }

        protected override bool CheckIfInstalled()
        {
            var version = this.actProvider.GetActVersion();
            // An empty version string means not installed. The licence check runs only for an
            // installed product, and its result is ignored here.
            var result = version.Length > 0;
            if (result)
            {
                logger.InfoFormat("Sage Act version: {0}", version);
                this.actProvider.IsLicensed();
            }
            return result;
        }

        private static void Throw(string msg)
        {
            throw new GeneralFailureException(msg);
        }

        private void FireActExportContacts(ActContactsEventArgs args)
        {
            if (this.cc != null)
            {
                this.cc(args);
            }
        }

        #region Standard properties
        /// <summary>
        /// Gets the PIM type of this source.
        /// </summary>
        public override PIMType PIMType => PIMType.Act;

        /// <summary>
        /// Gets the name of this source.
        /// </summary>
        public override string Name => Constants.SourceName;

        /// <summary>
        /// Gets the display name of this source.
        /// </summary>
        public override string DisplayName => Constants.FolderName;
        #endregion //Standard properties

        #region Methods

        /// <summary>
        /// Gets an object by its identifier.
        /// </summary>
        /// <param name="id">The identifier of the object.</param>
        /// <returns>The object (or <c>null</c>) if the id cannot be resolved to an object.</returns>
        public override object GetObject(string id)
        {
            // Ids no longer than the prefix have no local part and resolve to null instead of
            // throwing on Substring.
            if (id == null)
                throw new ArgumentNullException(nameof(id));
            //check the id has something after the identifier
            if (id.Length <= Tools.IDPrefixLength)
                return null;
            //pull the object name off the path
            var localID = id.Substring(Tools.IDPrefixLength);
            //see if the object can be resolved
            var res = this.actProvider.GetObject(localID, this.databases)
                      ?? RecursiveFindFolder(this.rootFolder, localID);
            // The service lookup comes first; folder names are searched only when it finds
            // nothing.
            return res;
        }

        /// <summary>
        /// Depth-first search by display name. The first match wins, so duplicate names resolve to
        /// the earliest folder in tree order.
        /// </summary>
        private static object RecursiveFindFolder(IFolder folder, string id)
        {
            if ((id == null) || (folder == null))
                return null;
            if (id == folder.Name)
                return folder;
            foreach (var f in folder.Folders)  // Enumerate all folders below the given folder
            {
                if (id == f.Name)
                    return f;

                var tmp = RecursiveFindFolder(f, id);  // Otherwise recursively call this routine to search inside of the folder...
                if (tmp != null)
                    return tmp;
            }
            return null;
        }

        /// <summary>
        /// Gets the object for the well known type from the source.
        /// </summary>
        /// <param name="obj">The object to retrieve.</param>
        /// <returns>The root folder, or <c>false</c> for any other object.</returns>
        public override object GetObject(WellKnownObject obj)
        {
            if (WellKnownObject.RootFolder == obj)
            {
                return this.rootFolder;
            }
            else
            {
                // Returns the boxed value false rather than null, so callers testing for null will
                // not see a miss.
                return false;
            }
        }

        /// <summary>
        /// Gets the object from the data object.
        /// </summary>
        /// <param name="obj">The object with the underlying identifier.</param>
        /// <returns>Always <c>null</c>.</returns>

        public override object GetObject(IDataObject obj)
        {
            return null;
        }

        /// <summary>
        /// Determines if the well known object data is in the source.
        /// </summary>
        /// <param name="obj">The well known object to check for.</param>
        /// <returns><c>true</c> if the source contains the object; otherwise <c>false</c>.</returns>

        public override bool HasObject(WellKnownObject obj)
        {
            if (WellKnownObject.RootFolder == obj)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Determines if the PIM object data is in the source.
        /// </summary>
        /// <param name="obj">The identifiable object that the source may have.</param>
        /// <returns>Always <c>false</c>.</returns>

        public override bool HasObject(IDataObject obj)
        {
            return false;
        }

        /// <summary>
        /// Opens the source.  When a source must associate a security context for file access, it must be ready
        /// after this method has been called.
        /// </summary>
        public override void Open()
        {
            if (this.IsInstalled)
            {
                lock (this.syncObj)
                {
                    if (this.open)
                        return;
                    try
                    {
                        this.Startup();
                    }
                    finally
                    {
                        this.Cleanup();
                    }
                }
            }
            else
            {
                Throw(Constants.ExceptionMessage);
            }
        }

        /// <summary>
        /// Opens the source.  When a source must associate a security context for file access, it must be ready
        /// after this method has been called.
        /// </summary>
        /// <param name="callback">The delegate to call when the database has been opened or not.</param>

        public override void Open(AsyncCallback callback)
        {
            // Any exception from Open is reduced to false; the callback then runs synchronously on
            // the calling thread.
            Boolean b;

            try
            {
                this.Open();

                b = true;
            }
            catch (Exception)
            {
                b = false;
            }
            IAsyncResult result = new AsyncResult<Boolean>(callback, b);

            callback(result);
        }

        /// <summary>
        /// Closes the container.
        /// </summary>

        public override void Close()
        {
            lock (this.syncObj)
            {
                // Clearing open first is what lets Cleanup actually sign out and tear down.
                this.open = false;
                this.Cleanup();
            }
        }
        #endregion //Methods

        #region Properties
        /// <summary>
        /// Gets a value indicating if the container is open (i.e. if the LogOn method has
        /// been called and completed).
        /// </summary>
        /// <value><c>true</c> if it is open; otherwise <c>false</c>.</value>

        public override bool IsOpen => this.open;

        /// <summary>
        /// Gets a value indicating if the source is completely configured and has enough infomration
        /// to open storage.
        /// </summary>
        public override bool IsConfigured => (this.db_filename != null) && (this.db_filename.ToUpper().EndsWith(".PAD"))
                                             && (File.Exists(this.db_filename));

        /// <summary>
        /// Gets or sets the associated PIM configuration object for the source.
        /// </summary>
        /// <value>The PIM configuration object for the source.</value>
        public override PIMConfig Configuration
        {
            get
            {
                lock (this.syncObj)
                {
                    var config = new PIMConfig();
                    config["Name"].Data = this.db_name;
                    config["FileName"].Data = this.db_filename;
                    // A missing name is derived from the file name minus four characters. For
                    // example, "Sales.pad" gives "Sales". This is written to the field after
                    // config["Name"] was already set, so it appears only on the next read.
                    if (String.IsNullOrEmpty(this.db_name) && !String.IsNullOrEmpty(this.db_filename))
                    {
                        var name = new FileInfo(this.db_filename).Name;
                        this.db_name = name.Substring(0, name.Length - 4);
                    }
                    config["UserName"].Data = this.db_username;
                    config["Password"].Data = this.db_password;
                    // Flags the password for encrypted storage.
                    config["Password"].Encrypt = true;
                    return config;
                }
            }
            set
            {
                lock (this.syncObj)
                {
                    // Configuration changes are ignored while the source is open.
                    if (this.open)
                    {
                        return;
                    }

                    // A null value closes the source and clears all four settings.
                    if (value == null)
                    {
                        this.Close();
                        this.db_name = null;
                        this.db_filename = null;
                        this.db_username = null;
                        this.db_password = null;
                    }

                    if(value != null)
                    {
                        this.db_name = (string)value["Name"].Data;
                        this.db_filename = (string)value["FileName"].Data;
                        this.db_username = (string)value["UserName"].Data;
                        this.db_password = (string)value["Password"].Data;
                    }
                }
            }
        }
        #endregion //Properties

        #region IActPIMSource Members

        /// <summary>
        /// Adds a database only if its file exists now, and throws a GeneralFailureException naming
        /// the path otherwise. Duplicate paths are not checked.
        /// </summary>
        public IDatabase AddDatabase(string name, string filename, string username, string password)
        {
            if (File.Exists(filename))
            {
                var db = new Database(this.actProvider, name, filename, username, password);
                this.databases.Add(db);
                return db;
            }
            var message = String.Format(Constants.FileDoesNotExistExceptionMessage, filename);
            throw new GeneralFailureException(message);
        }

        public DatabaseCollection Databases => this.databases;

        #endregion

        /// <summary>
        /// Lock-free add and remove: the combined delegate is swapped in only if cc has not changed
        /// meanwhile, and the loop retries otherwise.
        /// </summary>
        public event ActContactsDelegate ActUpdateContacts
        {
            add
            {
                ActContactsDelegate tmp = this.cc;
                ActContactsDelegate comparand;
                do
                {
                    comparand = tmp;
                    ActContactsDelegate combined = (ActContactsDelegate)Delegate.Combine(comparand, value);
                    tmp = System.Threading.Interlocked.CompareExchange(ref this.cc, combined, comparand);
                } while (tmp != comparand);
            }
            remove
            {
                ActContactsDelegate tmp = this.cc;
                ActContactsDelegate comparand;
                do
                {
                    comparand = tmp;
                    ActContactsDelegate combined = (ActContactsDelegate)Delegate.Remove(comparand, value);
                    tmp = System.Threading.Interlocked.CompareExchange(ref this.cc, combined, comparand);
                } while (tmp != comparand);
            }
        }
    }//class
}
