using System;
using System.Collections.Generic;
using System.Reflection;
using System.Windows;
using System.Windows.Forms;
using System.Windows.Controls;
using System.Threading;
using Common.Logging;
using SyriFen.Utilities;
using SyriFen.Search.Engine;
using Elderix.Communicator.Models;
using Elderix.OutlookContracts;

namespace SyriFen.Search.KMSearch {
    /// <summary>
    /// An IDocument is an encapsulation of the uniform data that is
    /// returned by a KM search.
    /// </summary>
    public class Document : IDocument, IEquatable<Document> {
        /// <summary>
        /// Mapping between DocumentTypes and IDataSource Types
        /// </summary>
    private static Dictionary<DocumentType, Type> docTypeToDataSource;

        private readonly string id;
    /// <summary>
    /// Guards the one-time construction of the shared type table.
    /// </summary>
    private static readonly LockHelper typeLock = new LockHelper (LockHelper.ID.Document_typeLock);
    private readonly ILog logger = LogManager.GetLogger<Document>();

        private string path;
        private DocumentType docType;
        private bool candisplay = false;

        // idem - Overload constructors for lazy initialization
        public Document() {
        }

        /// <summary>
        /// Unless cached is true, CompleteDocument runs at once. That needs InitTable to have run,
        /// and it needs doctype to map to a non-null data source type.
        /// </summary>
        public Document(string path, string id, DocumentType doctype, bool cached) {
            this.path = path;
            this.id = id;
            this.docType = doctype;
            // Placeholders; the data source fills them in during CompleteDocument.
            this.Location = null;
            this.Name = null;
            this.Date = DateTime.MinValue;
            this.candisplay = false;

            if (!cached) {
                CompleteDocument(this);
            }
        }

        public Document(string path, string id, DocumentType doctype)
            : this(path, id, doctype, false) {
        }

     #region IDocument Members

        /// <summary>
        /// The path of the document, consisted of the folder path and the document
        /// name (and extension, if appropriate)
        /// </summary>
        public string Path
        {
            get { return path; }
            set { path = value; }
        }

        /// <summary>
        /// The location of the document, i.e. the folder path
        /// </summary>
        public string Location
        {
            get;
            set;
        }

        /// <summary>
        /// The name of the document, consisted of the document
        /// name and possible extension name.
        /// </summary>
        public string Name
        {
            get;
            set;
        }

        /// <summary>
        /// The unique id of the document, must be unique among all KM documents ever indexed.
        /// </summary>
        public string ID {
            get { return id; }
        }

        /// <summary>
        /// The document type of the document, must be consistent the DocumentType
        /// property of the Association object associating with this document
        /// </summary>
        public DocumentType DocumentType
        {
            get { return docType; }
            set { docType = value; }
        }

        /// <summary>
        /// Last modified date of the documnet
        /// </summary>
        public DateTime Date
        {
            get;
            set;
        }

        /// <summary>
        /// Whether or not this document can be displayed
        /// </summary>
        public bool CanDisplay
        {
            get { return candisplay; }
            set { candisplay = value; }
        }

     #endregion

     /// <summary>
     /// Make the mapping between DocumentType and IDataSource type.
     /// </summary>
     public static void InitTable() {
       // Idempotent. The null check is made inside the lock, so callers that race build the table
       // once.
       using (TimedLock.Lock (typeLock, "Document.InitTable")) {
         // Already initialized
         if (docTypeToDataSource != null) {
           return;
         }

           docTypeToDataSource = new Dictionary<DocumentType, Type>() 
           { {DocumentType.Unknown,null},
               {DocumentType.Outlook_Message,typeof(SyriFen.Search.KMSearch.OutlookDataSource)},
               {DocumentType.Outlook_Contact,typeof(SyriFen.Search.KMSearch.OutlookDataSource)},
               {DocumentType.Outlook_Appointment,typeof(SyriFen.Search.KMSearch.OutlookDataSource)},
               {DocumentType.Outlook_Note,typeof(SyriFen.Search.KMSearch.OutlookDataSource)},
               {DocumentType.Outlook_Task,typeof(SyriFen.Search.KMSearch.OutlookDataSource)},
               {DocumentType.Outlook_Log,typeof(SyriFen.Search.KMSearch.OutlookDataSource)},
               {DocumentType.Outlook_Unsupported,typeof(SyriFen.Search.KMSearch.OutlookDataSource)}};
           // Every enum value from File_DOC through File_Ext25 maps to the file system source.
           // This relies on those values being contiguous.
           for ( uint i = (uint)DocumentType.File_DOC; i <= (uint)DocumentType.File_Ext25; ++i ) {
               docTypeToDataSource.Add((DocumentType)i, typeof(SyriFen.Search.KMSearch.FileSystemDataSource));
           }
           // These types are added one by one. Each must lie outside the range above, because
           // Dictionary.Add throws on a duplicate key.
           docTypeToDataSource.Add(DocumentType.File_DOCX, typeof(SyriFen.Search.KMSearch.FileSystemDataSource));
           docTypeToDataSource.Add(DocumentType.File_XLSX, typeof(SyriFen.Search.KMSearch.FileSystemDataSource));
           docTypeToDataSource.Add(DocumentType.File_Unsupported, typeof(SyriFen.Search.KMSearch.FileSystemDataSource));
       }
     } 


     /// <summary>
     /// The implemetation of displaying function of IDocument.
     /// This function can not be called from non-main threads.  If this document resides in PIM,
     /// then it needs to be handled by a different technique.
     /// </summary>
     public void Display()
     {
       // Does nothing when CanDisplay is false. Failures, including reflection-wrapped ones, are
       // logged rather than passed to the caller.
       if (candisplay)
       {
           try
           {
           ViewDocument(this);
           }
           catch (Exception e)
           {
           logger.Error(e);
           } 
       }
     }

     /// <summary>
     /// Test if a document equal to another document
     /// two documents evaluate as equal if their path, type and external ids all match.
     /// </summary>
     public bool Equals(Document that) {
       // Ids are compared first, then paths, then the type. For ids and paths, null equals only
       // null. Location, Name, Date and CanDisplay are ignored.
       if (that == null) {
         return false;
       } else if (that == this) {
         return true;
       }

       if (that.id == null && id != null)
         return false;
       else if (that.id != null && id == null)
         return false;
       else if (that.id != null && id != null &&
           !that.id.Equals(id))
         return false;

       if (that.path == null && path != null)
         return false;
       else if (that.path != null && path == null)
         return false;
       else if (that.path != null && path != null &&
           !that.path.Equals(path))
         return false;

       return that.docType == docType;
     }

     /// <summary>
     /// Calls the public static CompleteDocument(Document) of the mapped source type by reflection.
     /// Every type in the table must expose that method.
     /// </summary>
     private static void CompleteDocument(Document d) {
       Type t = docTypeToDataSource[d.docType];
       MethodInfo mif = t.GetMethod("CompleteDocument", BindingFlags.Public | BindingFlags.Static);
       t.InvokeMember("CompleteDocument",
          BindingFlags.Public | BindingFlags.Static | BindingFlags.InvokeMethod, null,
          null, new object[] { d });

     }

     /// <summary>
     /// Same dispatch as CompleteDocument, using the source type's public static
     /// ViewDocument(Document).
     /// </summary>
     private static void ViewDocument(Document d) {
       Type t = docTypeToDataSource[d.docType];
       MethodInfo mif = t.GetMethod("ViewDocument", BindingFlags.Public | BindingFlags.Static);
       t.InvokeMember("ViewDocument",
          BindingFlags.Public | BindingFlags.Static | BindingFlags.InvokeMethod, null,
          null, new object[] { d });
     }
  }

}
