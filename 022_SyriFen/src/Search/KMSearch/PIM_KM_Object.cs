using System;
using SyriFen.Search.Engine;
using SyriFen.Search.PIMSearch;
using Elderix.Communicator.Models;
using Elderix.Communicator.DataProviders;
using Elderix.OutlookContracts;
using System.Windows;
using Common.Logging;


namespace SyriFen.Search.KMSearch {
  /// <summary>
  /// The types of associations that are possible between a Communicator
  /// IContact and a KM IDocument.
  /// </summary>
  public enum AssociationType {
        /// <summary>
        /// The value every new Association starts with until a caller sets a type.
        /// </summary>
        Unknown,

        /// <summary>
        /// The document is associated to the contact because it matched
        /// the result of a KM search using a contact name.
        /// </summary>
        SearchResult,

        /// <summary>
        /// The result is associated to the contact because the contact
        /// needed to be filled up with the associated document (i.e.
        /// the contact was a Live Outlook contact that was found in the
        /// KM database, so the associated document needed to be loaded
        /// to the contact).
        /// </summary>
        Live,

        /// <summary>
        /// The result is associated to the contact because the document
        /// links in it the contact.
        /// </summary>
        Overwrite,

        /// <summary>
        /// The document is a file the user added to the contact's associations.
        /// </summary>
        NewFile
    };

  /// <summary>
  /// An instance of Association links one KM IDocument to a Communicator
  /// IContact.  It is essentially a tuple containing a line in a SQL table
  /// in StorageLayer.cs.
  /// </summary>
  public class Association : IAssociation, IEquatable<Association> {
        private AssociationType associationType;
        string contactID;
        IDocument document;
        int id;
        int score;

        /// <summary>
        /// Create a new association.  When the constructor returns,
        /// AssociationType = SyriFen.Search.KMSearch.AssociationType.Unknown,
        /// Document = null, ContactID = null, Id = 0 and Score = 0.
        /// </summary>
        public Association() {
            // contactID is not assigned here; it keeps the field default of null.
            associationType = AssociationType.Unknown;
            document = null;
            id = 0;
            score = 0;
        }

        /// <summary>
        /// The type of this association
        /// </summary>
        public AssociationType AssociationType {
            get { return associationType; }
            set { associationType = value; }
        }

        #region Observables

        /// <summary>
        /// The document associated with a contact
        /// </summary>
        public IDocument Document
        {
            get { return document; }
            set { document = value; }
        }

        /// <summary>
        /// The contactID for the contact that was associated
        /// </summary>
        public string ContactID
        {
            get { return contactID; }
            set { contactID = value; }
        }

        /// <summary>
        /// The ID associated with this association table entry
        /// </summary>
        public int Id
        {
            get { return id; }
            set { id = value; }
        }
        
        /// <summary>
        /// The rank
        /// </summary>
        public int Score
        {
            get { return score; }
            set { score = value; }
        }

        /// <summary>
        /// The type of the document in the search result
        /// </summary>
        public DocumentType DocumentType 
        {
          get;
          set;
        }

        /// <summary>
        /// The path to the doument in the search result
        /// </summary>
        public string DocumentPath
        {
          get;
          set;
        }

        // Handle dups from KM search
        public string DocumentId
        {
          get;
          set;
        }

        #endregion

        #region IEquatable<Association> Members

        /// <summary>
        /// Only reference identity, type, contact id and document take part. Id, Score,
        /// DocumentType, DocumentPath and DocumentId are ignored, so two rows with different ids
        /// can compare equal.
        /// </summary>
        public bool Equals(Association other)
        {
            return (object)this == (object)other ||
                (other != null &&
                 associationType == other.associationType &&
                 ContactID == other.ContactID &&
                 object.Equals(document, other.Document));
        }

        #endregion
    }

  /// <summary>
  /// To index PIMs in a thread-safe way via PIMIndex, PIMIndex must access
  /// the Communicator contacts as well as the active PIM data source.
  /// This class walks both by means of a callback from PIMIndex.
  /// </summary>
  public class ContactEnumerator {
    private readonly IContactsProvider contactManager;
    private readonly PIMIndex pimIndex;
    private readonly ILog logger = LogManager.GetLogger<ContactEnumerator>();

    //The contact manager variables
    private bool isInitialized;
    private System.Collections.ObjectModel.ObservableCollection<IContact> ya_contacts;
    /// <summary>
    /// Stays -1 until Init sets it to 0.
    /// </summary>
    private int ya_index = -1;

    //The PIM manager variables
    private PIMDataSource activePIM;

    public ContactEnumerator(PIMIndex pimIndex, IContactsProvider contactManager) {
      this.contactManager = contactManager;
      this.pimIndex = pimIndex;
    }

    /// <summary>
    /// Called by IndexCommunicatorContacts
    /// Initialize the yahoo contact and MAPI contact enumerations.
    /// In this way, by factoring out the code that initializes the
    /// yahoo contacts, PIMIndex building is decoupled from
    /// knowledge of the yahoo contacts manager.
    /// </summary>
    public bool Init() {
      // Never throws. Any failure, including a second call, is logged as a warning and reported by
      // returning false.
      bool ret = false;

      try {
        if (isInitialized) {
          throw new ApplicationException("Contact Enumerator Already Initialized");
        }

        ya_contacts = contactManager.Contacts;
        ya_index = 0;

        String outlookIndexName = pimIndex.ActivePIMIndex;
        // An empty index name means there is no active PIM. Only the Communicator contacts are
        // then walked.
        if (outlookIndexName != "") {
          IDataSourceParameters activePimParameters = pimIndex.GetPIMDataSourceParameters(outlookIndexName);
          IDataSourceFactory factory = pimIndex.GetDataSourceFactory(outlookIndexName);
          // The "as" cast gives null when the factory builds some other kind of source, and that
          // case is treated as a failed initialization.
          activePIM = factory.CreateDataSource(activePimParameters) as PIMDataSource;
          if (activePIM == null) {
            throw new ApplicationException("Initialization of PIM data source failed");
          }

          //Needs to be initialized in another thread than a Communicator app, which initialized it through Outlook Manager
          if (activePIM.AllowConcurrentAccess) {
            if (!activePIM.Init()) {
              throw new ApplicationException("Initialization of PIM data source failed");
            }
          } else {
            // Sources that do not allow concurrent access get the STA initialization on the
            // calling thread, with no folder list.
            if (!activePIM.InitSTA(null)) {
              throw new ApplicationException("Initialization of PIM data source failed");
            }
          }
        }

        // Set only after every step succeeds, so an Init that failed part way can be tried again.
        isInitialized = true;
        ret = true;
      } catch (Exception e) {
        logger.WarnFormat("Exception caught on initializing contact enumerator: {0}", e.Message);
      }

      return ret;
    }

    /// <summary>
    /// Called by IndexCommunicatorContacts
    /// Return the next Notes or MAPI contact in a sequence that begins with
    /// all the Communicator contacts. This sequence is designed in this
    /// way to permit all the Yahoo/Communicator results to appear in the list
    /// before the products, and is followed by the MAPI contacts, and finally
    /// the Notes contacts.
    /// </summary>
    public IContact GetNextContact() {
      // The Communicator contacts come first, in collection order. After them, each call defers to
      // the active PIM. Null means the sequence is exhausted or there is no active PIM. Count is
      // read on every call, so contacts added before the index passes the end are still returned.
      IContact ret = null;
      if (ya_index < ya_contacts.Count) {
        ret = ya_contacts[ya_index];
        ya_index++;
      } else {
        if (activePIM != null) {
          ret = activePIM.GetNextContact();
        }
      }

      return ret;
    }

    /// <summary>
    /// Called by IndexCommunicatorContacts
    /// Close the active PIM data source, if any.
    /// </summary>
    public void Close() {
      // Only the PIM source is closed. isInitialized stays true, so this enumerator cannot be
      // initialized again.
      if (activePIM != null) {
        activePIM.Close();
      }
    }
  }
}
