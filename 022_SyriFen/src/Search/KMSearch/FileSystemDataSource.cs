using System;
using System.Collections;
using System.Diagnostics;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Forms;
using Common.Logging;
using SyriFen.Utilities;
using SyriFen.Search.Engine;
using Elderix.Communicator.Models;
using Elderix.OutlookContracts;

namespace SyriFen.Search.KMSearch {
  /// <summary>
  /// A data source for documents that reside in the file system.  It maps file
  /// extensions to document types and opens documents through the Windows shell.
  /// </summary>
    public class FileSystemDataSource : IDataSource {

        public static readonly String DataSourceTypeID = "FileSystem";

        private static Hashtable extensionToDocType = null;
        private static readonly LockHelper typeLock = new LockHelper (LockHelper.ID.FileSystemDataSource_typeLock);

        /// <summary>
        /// An entry's position fixes its DocumentType value, counting up from 200: "doc" is 200,
        /// "xls" is 201, and so on to "xlsx" at 227. Add only at the end, and never repeat an
        /// entry, because Hashtable.Add throws on a duplicate.
        /// </summary>
        public static string[] supported_extensions = new String[] {
            "doc", "xls", "pdf", "htm", "html", "xml", "txt", "sam", 
            "no-dbf", "no-dbt", "no-mbx", 
            "rtf", "dat", "wps", "no-dox",
            // Free-floating notes
            "no-mm", "no-dbx",
            // Searching .oft templates
            "eml", "no-zip", "ppt",
            // New file types
            "wkb", "wri", "ws4", "ws5", "ws6", "wsd",
            // archived
            "docx", "xlsx"
        };
        private static void InitExtensionMap() {
        // The null check is repeated inside the lock so concurrent first calls fill the map only
        // once.
        using (TimedLock.Lock (typeLock, "FileSystemDataSource.InitExtensionMap")) {
          if (extensionToDocType != null) {
            return;
          }

          extensionToDocType = new Hashtable();

                    DocumentType docType = DocumentType.File_DOC;
                    foreach (string s in supported_extensions)
                    {
                        extensionToDocType.Add(s, docType);
                        ++docType;
                    }
                }
        }

    /// <summary>
    /// Linear scan in list order. Returns null for a type that no extension maps to.
    /// </summary>
    public static string GetExtensionFromType(DocumentType doctype) {
      if (extensionToDocType == null) {
        InitExtensionMap();
      }

      foreach (string ext in supported_extensions) {
        if ((DocumentType)extensionToDocType[ext] == doctype) {
          return ext;
        }
      }
      return null;
        }

        /// <summary>
        /// The text after the last dot is lowercased and looked up, so "C:\\a\\Report.DOC" gives
        /// the "doc" type. With no dot, the whole path is used. A dot in a folder name, as in
        /// "C:\\v1.2\\readme", yields "2\\readme" and so File_Unsupported.
        /// </summary>
        public static DocumentType GetDocumentType(string path) {
            if (extensionToDocType == null) {
                InitExtensionMap();
            }

            int i = path.LastIndexOf(".");
            String ext = path.Substring(i + 1).ToLower();
            if ((null != extensionToDocType) && extensionToDocType.Contains(ext)) {
                return (DocumentType)extensionToDocType[ext];
            }

            return DocumentType.File_Unsupported;
        }

        /// <summary>
        /// Splits at the last backslash: "C:\\docs\\a.txt" gives Location "C:\\docs\\" and Name
        /// "a.txt". A path with no backslash gives Location "" and the whole path as Name.
        /// </summary>
        public static void CompleteDocument(Document d) {
            d.CanDisplay = File.Exists(d.Path) || Directory.Exists(d.Path);

            int index = d.Path.LastIndexOf("\\");

            d.Location = d.Path.Substring(0, index + 1);
            d.Name = d.Path.Substring(index + 1);

            // With a trailing backslash, as in "C:\\docs\\", Name would be empty, so the folder
            // path becomes the Name and Location is cleared.
            if (d.Name == null || d.Name.Length == 0) {
                // workaround for "pure folder" case
                d.Name = d.Location;
                d.Location = "";
            }

            // The write time comes from the file or the directory. It is DateTime.MinValue when
            // the path does not exist.
            if (d.CanDisplay) {
                if (File.Exists(d.Path)) {
                    d.Date = File.GetLastWriteTime(d.Path);
                } else /* directory */ {
                    d.Date = Directory.GetLastWriteTime(d.Path);
                }
            } else {
                d.Date = DateTime.MinValue;
            }
        }

        /// <summary>
        /// Opens the path with its associated application through the shell. ErrorDialog lets the
        /// shell report failures to the user.
        /// </summary>
        public static void ViewDocument(Document d) {
            try {
                Process.Start(new ProcessStartInfo() 
          { FileName = d.Path, UseShellExecute = true, ErrorDialog = true });
            } catch (Exception e) {
        if (!(e is System.ComponentModel.Win32Exception)) {
          //pdf files cause a .NET system 32-bit exception to be thrown after everything has succeeded
          //As proof, look no further than the tried and true error dialog it post from the Windows shell.
          LogManager.GetCurrentClassLogger().Error(typeof(FileSystemDataSource).FullName, e);
        }
      }
        }

    /// <summary>
    /// Only file drops count; other clipboard formats are not accepted.
    /// </summary>
    public static bool IsDropTarget(System.Windows.Forms.IDataObject data) {
      if (data.GetDataPresent(System.Windows.Forms.DataFormats.FileDrop)) {
        return true;
      }
      return false;
    }

    public static string[] GetDropTargets(System.Windows.Forms.IDataObject data) {
      return (string[])data.GetData(System.Windows.Forms.DataFormats.FileDrop);
    }

        #region IDataSource Members

        public FileSystemDataSource(Object parameters) {
        }

        public string DocName {
            get {
                return null;
            }
        }

        public string DocDisplayName {
            get {
                return null;
            }
        }

        public DateTime DocModifiedDate {
            get {
                return DateTime.Now;
            }
        }

        public DateTime DocCreatedDate {
            get {
                return DateTime.Now;
            }
        }

        public string DocText {
            get {
                return null;
            }
        }

        public string DocFields {
            get {
                return "";
            }
        }

        /// <summary>
        /// Advance to the next populated document
        /// </summary>
        /// <returns>1 if successful, zero if there are no more documents</returns>
        public int GetNextDoc() {
            return 0;
        }

        public int Rewind() {
            return 0;
        }

    #endregion
    #region IDataSource (Elderix) Members

      /// <summary>
      /// info is ignored and the id is left empty. The document is built uncached, so the file
      /// system is checked right away.
      /// </summary>
      public Object GetDocumentFromID(string docFullName, string info)
      {
          DocumentType docType;
          docType =  GetDocumentType(docFullName);
          IDocument doc = new Document(docFullName, "", docType);
          
          return doc;
      }

      /// <summary>
      /// If doc is not a Document, Document ends up null. If item is not an IContact, ContactID
      /// stays null.
      /// </summary>
      public Object AssociateDocumentToItem(Object doc, Object item, int score)
      {
          Association al = new Association();
          al.AssociationType = AssociationType.SearchResult;
          al.Document = doc as Document;
          // Crash: Null Reference Exception from viewing a Yahoo file
          IContact contact = item as IContact;
          if (contact != null)
        al.ContactID = contact.ID;
          // Id 0 marks a link that has no stored id yet.
          al.Id = 0;
          al.Score = score;
          return al;
      }

      /// <summary>
      /// Initialize the data source.
      /// </summary>
      /// <returns>true if the document enumerator is valid to call, false otherwise.</returns>
      public bool Init(string[] folders) {
          return true;
      }

      /// <summary>
      /// Clean up any data that has been initialized (for example, shut down
      /// the document enumerator and release database memory).
      /// </summary>
      public void Close() {
      }

      /// <summary>
      /// Is this free-threaded apartment model (multi-threaded) so that concurrent calls to IDataSource methods
      /// are allowed?  If not free-threaded, all calls to the IDataSource have to occur on the same thread.
      /// </summary>
      public bool AllowConcurrentAccess {
        get {
          // Always true, so callers choose Init rather than InitSTA for this source.
          return true;
        }
      }
      
      /// <summary>
      /// Initialize a single-threaded apartment (STA) implemented object so that every method is called on the same thread.
      /// </summary>
      /// <returns>true if the document enumerator is valid to call, false otherwise.</returns>
      public bool InitSTA(string[] folders) {
          return Init(folders);
      }

      #endregion
  }

  /// <summary>
  /// The factory that instantiates file system data sources.  It is kept
  /// parallel with the other implementations of IDataSourceFactory.
  /// </summary>
  public class FileSystemDataSourceFactory : IDataSourceFactory {

      #region IDataSourceFactory Members

      public IDataSource CreateDataSource(object dataSourceParameters) {
          return new FileSystemDataSource(dataSourceParameters);
      }

      #endregion
  }

  public class FileSystemDataSourceParameters : IDataSourceParameters {
      #region IDataSourceParameters Members

      public string DataSourceTypeID {
          get { return FileSystemDataSource.DataSourceTypeID; }
      }

      public object Parameters {
          // Always null; the factory's constructor ignores its argument anyway.
          get { return null; }
      }

      public string[] Passwords {
          get {
                    return null;
            }
          // Assigned values are discarded.
          set {
            }
      }

      #endregion
  }
}
