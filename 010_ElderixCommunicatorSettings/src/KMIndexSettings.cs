/*
 * Holds the settings for an index built from two folder lists, KMOutlookFolders and KMFilePaths.
 * It also carries an auto-index switch and interval, a popup switch, ten flags choosing which
 * contact fields are indexed, two index directory paths, their last indexing dates and a window
 * size. Every setter raises PropertyChanged only when the value actually changes, so bound views
 * see real edits only. GetObjectData writes each setting under a fixed key, and the protected
 * constructor reads them back one key at a time. Clone builds a separate copy with its own lists.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.IO;
using System.Runtime.Serialization;
using System.Windows;

using Common.Logging;

namespace Elderix.Communicator.Settings
{
    [Serializable]
    public class KMIndexSettings : ISerializable, ICloneable, INotifyPropertyChanged
    {
        #region Fields
        /// <summary>
        /// Logs keys that the serialization constructor fails to read.
        /// </summary>
        private readonly ILog logger = LogManager.GetLogger<KMIndexSettings>();
        /// <summary>
        /// Field initializers run for every constructor, including the serialization one. So these
        /// defaults (auto-indexing on, interval 1, every IndexOn flag true) remain whenever a key
        /// is missing from stored data.
        /// </summary>
        private bool autoIndexEnabled = true;
        private int autoIndexInterval = 1;

        /// <summary>
        /// This field has no initializer, so the popup starts off (false), unlike the index flags
        /// below.
        /// </summary>
        private bool enableKMPopup;
        /// <summary>
        /// Both list fields start null and are created on first read by their properties, so code
        /// should use KMOutlookFolders and KMFilePaths rather than these fields.
        /// </summary>
        private ObservableCollection<string> kmOutlookFolders;
        private ObservableCollection<string> kmFilePaths;

        /// <summary>
        /// One flag per contact field. All start true, so every field is indexed unless it is
        /// turned off.
        /// </summary>
        private bool indexOnFirstName = true;
        private bool indexOnLastName = true;
        private bool indexOnFirstNameLastName = true;
        private bool indexOnLastNameFirstName = true;
        private bool indexOnCompanyName = true;
        private bool indexOnPhoneNumber = true;
        private bool indexOnEmailAddress = true;
        private bool indexOnPersonalEmailAddress = true;
        private bool indexOnPersonalPhoneNumber = true;
        private bool indexOnMSNID = true;
        /// <summary>
        /// The default constructor fills both paths; the serialization constructor leaves them null
        /// when their keys are absent.
        /// </summary>
        private string fileSystemIndexPath;
        private string outlookIndexPath;
        /// <summary>
        /// Both dates default to DateTime.MinValue until they are set or read from stored data.
        /// </summary>
        private DateTime fileSystemLastIndexingDate;
        private DateTime outlookLastIndexingDate;
        /// <summary>
        /// A WPF Size. It is never serialized, and both constructors set it to 505 by 341.
        /// </summary>
        private Size windowSize;
        #endregion

        public KMIndexSettings()
        {
            KMWindowSize = new Size(505, 341);

            // CreateDirectory makes UserDataDirectory\Indexes if it is absent and does nothing if
            // it exists. Its full name is then the base for both index paths. The two subfolders
            // themselves are not created here, and an I/O or access failure propagates out of the
            // constructor.
            var indexesFolder = Path.Combine(ApplicationSettings.Default.UserDataDirectory, "Indexes");
            var dir = Directory.CreateDirectory(indexesFolder);
            fileSystemIndexPath = Path.Combine(dir.FullName, "FileSystem");
            outlookIndexPath = Path.Combine(dir.FullName, "Outlook");
        }

        /// <summary>
        /// This constructor does not chain to the default one, so no Indexes folder is created.
        /// Each key is read in its own try: a missing key raises SerializationException, which is
        /// logged and leaves the field's initializer value. Other exception types are not caught
        /// here.
        /// </summary>
        protected KMIndexSettings(SerializationInfo info, StreamingContext context)
        {
            try
            {
                // Assigning through the property raises PropertyChanged, but no handler can be
                // attached during construction, so nobody is notified.
                AutoIndexEnabled = (bool)info.GetValue("AutoIndexEnabled", typeof(bool));
            }
            catch (SerializationException ex)
            {
                logger.ErrorFormat("Exception:", ex);
            }

            try
            {
                AutoIndexInterval = (int)info.GetValue("AutoIndexInterval", typeof(int));
            }
            catch (SerializationException ex)
            {
                logger.ErrorFormat("Exception:", ex);
            }

            try
            {
                EnableKMPopup = (bool)info.GetValue("EnableKMPopup", typeof(bool));
            }
            catch (SerializationException ex)
            {
                logger.ErrorFormat("Exception:", ex);
            }

            try
            {
                // The list is read as a StringCollection. If the value comes back as something
                // else, the as-cast yields null and the list stays empty.
                var list = info.GetValue("KMOutlookFolders", typeof(System.Collections.Specialized.StringCollection)) as System.Collections.Specialized.StringCollection;
                if (list != null)
                {
                    foreach (var item in list)
                    {
                        // Items are appended through the property, whose getter creates the
                        // collection on first use.
                        KMOutlookFolders.Add(item);
                    }
                }
            }
            catch (SerializationException ex)
            {
                logger.ErrorFormat("Exception:", ex);
            }

            try
            {
                var list = info.GetValue("KMFilePaths", typeof(System.Collections.Specialized.StringCollection)) as System.Collections.Specialized.StringCollection;
                if (list != null)
                {
                    foreach (var item in list)
                    {
                        KMFilePaths.Add(item);
                    }
                }
            }
            catch (SerializationException ex)
            {
                logger.ErrorFormat("Exception:", ex);
            }

            try
            {
                // Each IndexOn flag is read separately, so a missing one keeps its true default
                // without affecting the others.
                IndexOnFirstName = (bool)info.GetValue("IndexOnFirstName", typeof(bool));
            }
            catch (SerializationException ex)
            {
                logger.ErrorFormat("Exception:", ex);
            }

            try
            {
                IndexOnLastName = (bool)info.GetValue("IndexOnLastName", typeof(bool));
            }
            catch (SerializationException ex)
            {
                logger.ErrorFormat("Exception:", ex);
            }

            try
            {
                IndexOnFirstNameLastName = (bool)info.GetValue("IndexOnFirstNameLastName", typeof(bool));
            }
            catch (SerializationException ex)
            {
                logger.ErrorFormat("Exception:", ex);
            }

            try
            {
                IndexOnLastNameFirstName = (bool)info.GetValue("IndexOnLastNameFirstName", typeof(bool));
            }
            catch (SerializationException ex)
            {
                logger.ErrorFormat("Exception:", ex);
            }

            try
            {
                IndexOnCompanyName = (bool)info.GetValue("IndexOnCompanyName", typeof(bool));
            }
            catch (SerializationException ex)
            {
                logger.ErrorFormat("Exception:", ex);
            }

            try
            {
                IndexOnPhoneNumber = (bool)info.GetValue("IndexOnPhoneNumber", typeof(bool));
            }
            catch (SerializationException ex)
            {
                logger.ErrorFormat("Exception:", ex);
            }

            try
            {
                IndexOnEmailAddress = (bool)info.GetValue("IndexOnEmailAddress", typeof(bool));
            }
            catch (SerializationException ex)
            {
                logger.ErrorFormat("Exception:", ex);
            }

            try
            {
                IndexOnPersonalEmailAddress = (bool)info.GetValue("IndexOnPersonalEmailAddress", typeof(bool));
            }
            catch (SerializationException ex)
            {
                logger.ErrorFormat("Exception:", ex);
            }

            try
            {
                IndexOnPersonalPhoneNumber = (bool)info.GetValue("IndexOnPersonalPhoneNumber", typeof(bool));
            }
            catch (SerializationException ex)
            {
                logger.ErrorFormat("Exception:", ex);
            }

            try
            {
                IndexOnMSNID = (bool)info.GetValue("IndexOnMSNID", typeof(bool));
            }
            catch (SerializationException ex)
            {
                logger.ErrorFormat("Exception:", ex);
            }

            try
            {
                // Path and date keys are camel-cased while the flag keys are Pascal-cased; each
                // must match GetObjectData exactly.
                FileSystemIndexPath = (string)info.GetValue("fileSystemIndexPath", typeof(string));
            }
            catch (SerializationException ex)
            {
                logger.ErrorFormat("Exception:", ex);
            }

            try
            {
                OutlookIndexPath = (string)info.GetValue("outlookIndexPath", typeof(string));
            }
            catch (SerializationException ex)
            {
                logger.ErrorFormat("Exception:", ex);
            }

            try
            {
                FileSystemLastIndexingDate = (DateTime)info.GetValue("fileSystemLastIndexingDate", typeof(DateTime));
            }
            catch (SerializationException ex)
            {
                logger.ErrorFormat("Exception:", ex);
            }

            try
            {
                OutlookLastIndexingDate = (DateTime)info.GetValue("outlookLastIndexingDate", typeof(DateTime));
            }
            catch (SerializationException ex)
            {
                logger.ErrorFormat("Exception:", ex);
            }

            // The window size is not part of the stored data, so every load resets it to the
            // default.
            KMWindowSize = new Size(505, 341);
        }

        #region Events
        /// <summary>
        /// Property changed handler.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;
        #endregion

        #region Properties
        /// <summary>
        /// Every property below follows the same pattern: compare with the field, and only on a
        /// change store the value and raise PropertyChanged with the property's own name.
        /// </summary>
        public bool AutoIndexEnabled
        {
            get { return autoIndexEnabled; }
            set
            {
                if (autoIndexEnabled != value)
                {
                    autoIndexEnabled = value;
                    this.RaisePropertyChanged("AutoIndexEnabled");
                }
            }
        }

        public int AutoIndexInterval
        {
            get { return autoIndexInterval; }
            set
            {
                if (autoIndexInterval != value)
                {
                    autoIndexInterval = value;
                    this.RaisePropertyChanged("AutoIndexInterval");
                }
            }
        }

        public bool EnableKMPopup
        {
            get { return enableKMPopup; }
            set
            {
                if (enableKMPopup != value)
                {
                    enableKMPopup = value;
                    this.RaisePropertyChanged("EnableKMPopup");
                }
            }
        }

        public ObservableCollection<string> KMOutlookFolders
        {
            // The null-coalescing assignment creates an empty list on first read, so readers never
            // see null. Setting null lasts only until the next read, which builds a fresh empty
            // list. The setter compares references, so a new list with the same items still raises
            // PropertyChanged.
            get { return kmOutlookFolders ?? (kmOutlookFolders = new ObservableCollection<string>()); }
            set
            {
                if (kmOutlookFolders != value)
                {
                    kmOutlookFolders = value;
                    this.RaisePropertyChanged("KMOutlookFolders");
                }
            }
        }

        public ObservableCollection<string> KMFilePaths
        {
            // Uses the same lazy creation and reference comparison as KMOutlookFolders.
            get { return kmFilePaths ?? (kmFilePaths = new ObservableCollection<string>()); }
            set
            {
                if (kmFilePaths != value)
                {
                    kmFilePaths = value;
                    this.RaisePropertyChanged("KMFilePaths");
                }
            }
        }

        /// <summary>
        /// Gets or sets whether to include first name in the index.
        /// </summary>
        public bool IndexOnFirstName
        {
            get { return indexOnFirstName; }
            set
            {
                if (indexOnFirstName != value)
                {
                    indexOnFirstName = value;
                    this.RaisePropertyChanged("IndexOnFirstName");
                }
            }
        }

        /// <summary>
        /// Gets or sets whether to include last name in the index.
        /// </summary>
        public bool IndexOnLastName
        {
            get { return indexOnLastName; }
            set
            {
                if (indexOnLastName != value)
                {
                    indexOnLastName = value;
                    this.RaisePropertyChanged("IndexOnLastName");
                }
            }
        }

        /// <summary>
        /// Gets or sets whether to include first name last name in the index.
        /// </summary>
        public bool IndexOnFirstNameLastName
        {
            get { return indexOnFirstNameLastName; }
            set
            {
                if (indexOnFirstNameLastName != value)
                {
                    indexOnFirstNameLastName = value;
                    this.RaisePropertyChanged("IndexOnFirstNameLastName");
                }
            }
        }

        /// <summary>
        /// Gets or sets whether to include last name first name in the index.
        /// </summary>
        public bool IndexOnLastNameFirstName
        {
            get { return indexOnLastNameFirstName; }
            set
            {
                if (indexOnLastNameFirstName != value)
                {
                    indexOnLastNameFirstName = value;
                    this.RaisePropertyChanged("IndexOnLastNameFirstName");
                }
            }
        }

        /// <summary>
        /// Gets or sets whether to include company name in the index.
        /// </summary>
        public bool IndexOnCompanyName
        {
            get { return indexOnCompanyName; }
            set
            {
                if (indexOnCompanyName != value)
                {
                    indexOnCompanyName = value;
                    this.RaisePropertyChanged("IndexOnCompanyName");
                }
            }
        }

        /// <summary>
        /// Gets or sets whether to include phone number in the index.
        /// </summary>
        public bool IndexOnPhoneNumber
        {
            get { return indexOnPhoneNumber; }
            set
            {
                if (indexOnPhoneNumber != value)
                {
                    indexOnPhoneNumber = value;
                    this.RaisePropertyChanged("IndexOnPhoneNumber");
                }
            }
        }

        /// <summary>
        /// Gets or sets whether to include email address in the index.
        /// </summary>
        public bool IndexOnEmailAddress
        {
            get { return indexOnEmailAddress; }
            set
            {
                if (indexOnEmailAddress != value)
                {
                    indexOnEmailAddress = value;
                    this.RaisePropertyChanged("IndexOnEmailAddress");
                }
            }
        }

        /// <summary>
        /// Gets or sets whether to include personal email address in the index.
        /// </summary>
        public bool IndexOnPersonalEmailAddress
        {
            get { return indexOnPersonalEmailAddress; }
            set
            {
                if (indexOnPersonalEmailAddress != value)
                {
                    indexOnPersonalEmailAddress = value;
                    this.RaisePropertyChanged("IndexOnPersonalEmailAddress");
                }
            }
        }

        /// <summary>
        /// Gets or sets whether to include personal phone number in the index.
        /// </summary>
        public bool IndexOnPersonalPhoneNumber
        {
            get { return indexOnPersonalPhoneNumber; }
            set
            {
                if (indexOnPersonalPhoneNumber != value)
                {
                    indexOnPersonalPhoneNumber = value;
                    this.RaisePropertyChanged("IndexOnPersonalPhoneNumber");
                }
            }
        }

        /// <summary>
        /// Gets or sets whether to include MSN ID in the index.
        /// </summary>
        public bool IndexOnMSNID
        {
            get { return indexOnMSNID; }
            set
            {
                if (indexOnMSNID != value)
                {
                    indexOnMSNID = value;
                    this.RaisePropertyChanged("IndexOnMSNID");
                }
            }
        }

        /// <summary>
        /// Starts as UserDataDirectory\Indexes\FileSystem when built by the default constructor.
        /// </summary>
        public string FileSystemIndexPath
        {
            get { return fileSystemIndexPath; }
            set
            {
                if (fileSystemIndexPath != value)
                {
                    fileSystemIndexPath = value;
                    this.RaisePropertyChanged("FileSystemIndexPath");
                }
            }
        }

        /// <summary>
        /// Starts as the "Outlook" subfolder of UserDataDirectory\Indexes when built by the default
        /// constructor.
        /// </summary>
        public string OutlookIndexPath
        {
            get { return outlookIndexPath; }
            set
            {
                if (outlookIndexPath != value)
                {
                    outlookIndexPath = value;
                    this.RaisePropertyChanged("OutlookIndexPath");
                }
            }
        }

        public DateTime FileSystemLastIndexingDate
        {
            get { return fileSystemLastIndexingDate; }
            set
            {
                if (fileSystemLastIndexingDate != value)
                {
                    fileSystemLastIndexingDate = value;
                    this.RaisePropertyChanged("FileSystemLastIndexingDate");
                }
            }
        }

        public DateTime OutlookLastIndexingDate
        {
            get { return outlookLastIndexingDate; }
            set
            {
                if (outlookLastIndexingDate != value)
                {
                    outlookLastIndexingDate = value;
                    this.RaisePropertyChanged("OutlookLastIndexingDate");
                }
            }
        }

        public Size KMWindowSize
        {
            get
            {
                return windowSize;
            }
            set
            {
                // Size inequality compares Width and Height, so assigning an equal size raises no
                // event.
                if (windowSize != value)
                {
                    windowSize = value;
                    RaisePropertyChanged("KMWindowSize");
                }
            }
        }
        #endregion

        /// <summary>
        /// Writes 19 keys. The two lists are written with the declared type
        /// ObservableCollection&lt;string&gt;, and KMWindowSize is not written.
        /// </summary>
        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            info.AddValue("AutoIndexEnabled", AutoIndexEnabled);
            info.AddValue("AutoIndexInterval", AutoIndexInterval);
            info.AddValue("EnableKMPopup", EnableKMPopup);
            info.AddValue("KMOutlookFolders", KMOutlookFolders, typeof(ObservableCollection<string>));
            info.AddValue("KMFilePaths", KMFilePaths, typeof(ObservableCollection<string>));
            info.AddValue("IndexOnFirstName", IndexOnFirstName);
            info.AddValue("IndexOnLastName", IndexOnLastName);
            info.AddValue("IndexOnFirstNameLastName", IndexOnFirstNameLastName);
            info.AddValue("IndexOnLastNameFirstName", IndexOnLastNameFirstName);
            info.AddValue("IndexOnCompanyName", IndexOnCompanyName);
            info.AddValue("IndexOnPhoneNumber", IndexOnPhoneNumber);
            info.AddValue("IndexOnEmailAddress", IndexOnEmailAddress);
            info.AddValue("IndexOnPersonalEmailAddress", IndexOnPersonalEmailAddress);
            info.AddValue("IndexOnPersonalPhoneNumber", IndexOnPersonalPhoneNumber);
            info.AddValue("IndexOnMSNID", IndexOnMSNID);
            info.AddValue("fileSystemIndexPath", FileSystemIndexPath);
            info.AddValue("outlookIndexPath", OutlookIndexPath);
            info.AddValue("fileSystemLastIndexingDate", FileSystemLastIndexingDate);
            info.AddValue("outlookLastIndexingDate", OutlookLastIndexingDate);
        }

        /// <summary>
        /// Returns a KMIndexSettings typed as object, as ICloneable requires, so callers must cast
        /// the result.
        /// </summary>
        public object Clone()
        {
            // Building the clone runs the default constructor. That constructor creates the
            // Indexes folder under the user data directory again and computes paths that the
            // copies below then overwrite.
            var clone = new KMIndexSettings
            {
                AutoIndexEnabled = this.AutoIndexEnabled,
                AutoIndexInterval = this.AutoIndexInterval,
                EnableKMPopup = this.EnableKMPopup,
            };

            // Items are copied into the clone's own collections, so later adds or removes on
            // either list do not affect the other. The strings themselves are shared.
            foreach (var folder in KMOutlookFolders)
            {
                clone.KMOutlookFolders.Add(folder);
            }

            foreach (var path in KMFilePaths)
            {
                clone.KMFilePaths.Add(path);
            }

            clone.IndexOnFirstName = IndexOnFirstName;
            clone.IndexOnLastName = IndexOnLastName;
            clone.IndexOnFirstNameLastName = IndexOnFirstNameLastName;
            clone.IndexOnLastNameFirstName = IndexOnLastNameFirstName;
            clone.IndexOnCompanyName = IndexOnCompanyName;
            clone.IndexOnPhoneNumber = IndexOnPhoneNumber;
            clone.IndexOnEmailAddress = IndexOnEmailAddress;
            clone.IndexOnPersonalEmailAddress = IndexOnPersonalEmailAddress;
            clone.IndexOnPersonalPhoneNumber = IndexOnPersonalPhoneNumber;
            clone.IndexOnMSNID = IndexOnMSNID;
            clone.FileSystemIndexPath = FileSystemIndexPath;
            clone.OutlookIndexPath = OutlookIndexPath;
            clone.FileSystemLastIndexingDate = FileSystemLastIndexingDate;
            clone.OutlookLastIndexingDate = OutlookLastIndexingDate;
            // Unlike serialization, Clone carries KMWindowSize across.
            clone.KMWindowSize = KMWindowSize;

            // The clone starts with no PropertyChanged subscribers, so none of the setters above
            // notify anyone.
            return clone;
        }

        protected void RaisePropertyChanged(string propertyName)
        {
            // Reading the event into a local keeps the null check and the call on the same
            // delegate, so a last unsubscribe in between cannot cause a null invocation.
            var handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
