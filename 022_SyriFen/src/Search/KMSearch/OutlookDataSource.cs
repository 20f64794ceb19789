/*
 * Exposes PIM items from a set of folders to the search engine as documents, and maps stored IDs
 * back to items for display, drag-and-drop and result completion. The engine calls Init with
 * folder IDs, then GetNextDoc repeatedly, reading the Doc* properties after each call that
 * returned 0; Rewind or Close drop the iterator so the next pass rebuilds it. DocFields packs an
 * item's name, date, folder path and type into an encoded string that GetDocumentFromID(id,
 * infostr) turns back into a Document without opening the PIM. Most public static methods open a
 * short-lived PIMView in a using block.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Globalization;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows;

using SyriFen.PIM;
using SyriFen.Search.Engine;

using Elderix.Communicator.Settings;
using Elderix.Communicator.Models;

namespace SyriFen.Search.KMSearch
{
    public class OutlookDataSource : IDataSource
    {
        public static readonly string DataSourceTypeID = "Outlook";

        #region Private Implementation

        /// <summary>
        /// Snapshot of an item's name, short date, folder path and document type, convertible to
        /// and from one comma-separated string.
        /// </summary>
        private class Info
        {
            public readonly string Name;
            public readonly string Date;
            public readonly string Location;
            public readonly DocumentType Type;

            public Info(IItem item)
            {
                this.Name = (item.Name != null) ? item.Name : string.Empty;
                this.Date = OutlookDataSource.FormatDate(item.Date);
                this.Location = OutlookDataSource.GetFullPath(item.Folder);
                this.Type = OutlookDataSource.TranslateType(item);
            }

            /// <summary>
            /// Turns a match of backslash, decimal digits, backslash back into the single character
            /// with that code; Decode(string) applies it to every such sequence.
            /// </summary>
            private static string Decode(System.Text.RegularExpressions.Match m)
            {
                int i = System.Convert.ToInt32(m.Groups[1].Value);
                return System.Convert.ToChar(i).ToString();
            }

            private static string Decode(string str)
            {
                return System.Text.RegularExpressions.Regex.Replace(str, @"\\(\d+)\\", Decode);
            }

            private static string Encode(System.Text.RegularExpressions.Match m)
            {
                int i = System.Convert.ToInt32(m.Value[0]);
                return string.Format(@"\{0}\", i);
            }

            /// <summary>
            /// Replaces every non-word character, commas and backslashes included, with a
            /// backslash, its decimal code and a backslash, so a,b becomes a\44\b; this keeps raw
            /// commas out of each field so the join in ToString and the Split in the parsing
            /// constructor line up.
            /// </summary>
            private static string Encode(string str)
            {
                return System.Text.RegularExpressions.Regex.Replace(str, @"\W", Encode);
            }

            private static DocumentType ToType(string str)
            {
                // Finds the enum member whose name equals the text written by Type.ToString(); an
                // unknown name gives a null FieldInfo, so the next line throws.
                System.Reflection.FieldInfo f = typeof(DocumentType).GetField(str);
                return (DocumentType)f.GetValue(null);
            }

            /// <summary>
            /// Parses the ToString format; fields start as empty strings and Unknown, and any
            /// failure, such as too few parts or an unknown type name, is swallowed, leaving every
            /// field not yet assigned at its default.
            /// </summary>
            public Info(string stuff)
            {
                this.Name = string.Empty;
                this.Date = string.Empty;
                this.Location = string.Empty;
                this.Type = DocumentType.Unknown;

                try
                {
                    string[] sa = stuff.Split(',');
                    int i = 0;
                    Name = Decode(sa[i++]);
                    Date = Decode(sa[i++]);
                    Location = Decode(sa[i++]);
                    Type = ToType(Decode(sa[i]));
                }
                catch
                {
                }
            }

            public override string ToString()
            {
                string[] sa = new string[] {
          Encode(Name),
          Encode(Date),
          Encode(Location),
          Encode(Type.ToString())
        };
                return string.Join(",", sa);
            }
        }

        #endregion

        #region Helpers
        /// <summary>
        /// The invariant short date pattern gives month/day/four-digit-year, the same layout
        /// GetDocumentFromID reads back with MM/dd/yyyy.
        /// </summary>
        private static string FormatDate(IFormattable dt)
        {
            return dt.ToString("d", CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Builds a backslash-separated path by prefixing each ancestor's name until Parent is
        /// null: an item named N in folder Inbox under Root gives Root\Inbox\N. Objects that are
        /// neither items nor folders give an empty string.
        /// </summary>
        private static string GetFullPath(object o)
        {
            string path = string.Empty;
            IFolder parent;
            if (o is IItem)
            {
                IItem item = o as IItem;
                path = item.Name;
                parent = item.Folder;
            }
            else if (o is IFolder)
            {
                IFolder folder = o as IFolder;
                path = folder.Name;
                parent = folder.Parent;
            }
            else
            {
                return path;
            }
            while (parent != null)
            {
                path = parent.Name + "\\" + path;
                parent = parent.Parent;
            }
            return path;
        }

        /// <summary>
        /// Tests the interfaces in a fixed order and returns the first match, so an object
        /// implementing several gets the earliest type listed; anything else, including null, is
        /// unsupported.
        /// </summary>
        private static DocumentType TranslateType(object item)
        {
            if (item is IAddressBookItem)
            {
                return DocumentType.Outlook_Contact;
            }
            else if (item is ICalendarItem)
            {
                return DocumentType.Outlook_Appointment;
            }
            else if (item is IJournalItem)
            {
                return DocumentType.Outlook_Log;
            }
            else if (item is IMailboxItem)
            {
                return DocumentType.Outlook_Message;
            }
            else if (item is INotepadItem)
            {
                return DocumentType.Outlook_Note;
            }
            else if (item is IScheduleItem)
            {
                return DocumentType.Outlook_Task;
            }
            else
            {
                return DocumentType.Outlook_Unsupported;
            }
        }
        #endregion

        #region Public Statics

        public static DocumentType GetDocumentType(string id)
        {
            using (PIMView pim = new PIMView())
            {
                return TranslateType(pim.GetObject(id));
            }
        }

        /// <summary>
        /// Fills a Document's display fields from the live item when it still exists, otherwise
        /// from the document's stored path.
        /// </summary>
        public static void CompleteDocument(Document d)
        {
            using (PIMView p = new PIMView())
            {
                try
                {
                    IItem o = p.GetObject(d.ID) as IItem;
                    if (o != null)
                    {
                        if (!string.IsNullOrEmpty(o.Name))
                        {
                            byte[] utf8Bytes = UTF8Encoding.UTF8.GetBytes(o.Name);
                            byte[] unicodeBytes = System.Text.Encoding.Convert(System.Text.Encoding.UTF8, System.Text.Encoding.Unicode, utf8Bytes);
                            d.Name = System.Text.Encoding.Unicode.GetString(unicodeBytes);
                        }
                        else
                        {
                            d.Name = string.Empty;
                        }
                        d.Date = o.Date;
                        d.CanDisplay = true;
                    }
                    else
                    {
                        // Splits the stored path at its last backslash: A\B\C gives name C and
                        // Location A\B\ with its trailing backslash; a path with no backslash
                        // becomes the name, with an empty Location.
                        int last = d.Path.LastIndexOf("\\");
                        string name = d.Path.Substring(last + 1);
                        d.Name = name;
                        d.Location = d.Path.Substring(0, d.Path.Length - name.Length);
                        d.Date = DateTime.MinValue;
                        d.CanDisplay = false;
                    }
                }
                catch
                {
                    // Any failure keeps the fields already set and only replaces a null Location
                    // or Name with N/A.
                    if (d.Location == null)
                    {
                        d.Location = "N/A";
                    }
                    if (d.Name == null)
                    {
                        d.Name = "N/A";
                    }
                }
            }
        }

        public static bool IsInstalled()
        {
            var OutlookPIM = SyriFen.PIM.PIMViewSource.Find("outlook");
            // Find returns null when no matching source exists, which counts as not installed.
            return OutlookPIM != null && OutlookPIM.UnderlyingSource.Application.IsInstalled;
        }

        public static void ViewDocument(Document d)
        {
            using (PIMView p = new PIMView())
            {
                IItem o = p.GetObject(d.ID) as IItem;
                if (o != null)
                {
                    o.Display();
                }
            }
        }

        public static string ResolvePath(string id)
        {
            using (PIMView p = new PIMView())
            {
                // Resolves the folder part of the ID to a display path and re-appends the
                // recursive directive when the ID carried it; an ID that doesn't resolve to a
                // folder gives an empty string.
                string folderID = KMIndex.FolderPart(id);
                IFolder f = p.GetObject(folderID) as IFolder;
                if (f != null)
                {
                    string path = OutlookDataSource.GetFullPath(f);
                    return id.EndsWith(KMIndex.RecursiveDirective) ? path + KMIndex.RecursiveDirective : path;
                }
                return string.Empty;
            }
        }
        #endregion

        #region Drag/Drop
        public static bool IsDropTarget(IDataObject data)
        {
            string[] pathids = GetDropTargets(data);
            return (pathids.Length > 0);
        }
        /// <summary>
        /// Collects the ID of every item in the dragged data, whether it resolves to a collection
        /// or one item; other objects are skipped, so IsDropTarget is true only when at least one
        /// ID was found.
        /// </summary>
        public static string[] GetDropTargets(IDataObject dragdata)
        {
            using (PIMView view = new PIMView())
            {
                ArrayList paths = new ArrayList();
                object val = view.GetObject(dragdata);
                if (val is System.Collections.ICollection)
                {
                    foreach (object o in (ICollection)val)
                    {
                        if (o is IItem)
                        {
                            IItem item = (IItem)o;
                            paths.Add(item.ID);
                        }
                    }
                }
                if (val is IItem)
                {
                    IItem item = (IItem)val;
                    paths.Add(item.ID);
                }
                return ((string[])paths.ToArray(typeof(string)));
            }
        }
        #endregion
        #region Implementation of IDataSource

        /// <summary>
        /// Folder IDs from Init, each optionally ending with the recursive directive.
        /// </summary>
        private string[] folders = new string[0];
        /// <summary>
        /// Created lazily by GetNextDoc and disposed by Rewind or Close; null means the next
        /// GetNextDoc starts a fresh pass over the folders.
        /// </summary>
        private ItemIterator iterator;
        private IItem current;

        private void CreateIterator()
        {
            this.iterator = new ItemIterator();
            foreach (string queriedFolder in this.folders)
            {
                // An entry ending with the directive is queued as a recursive task, with the
                // directive stripped from the folder ID.
                bool recursive = queriedFolder.EndsWith(KMSearch.KMIndex.RecursiveDirective);
                string folderId = KMSearch.KMIndex.FolderPart(queriedFolder);
                iterator.AddTask(folderId, recursive);
            }
        }

        public string DocName
        {
            get { return this.current.ID; }
        }

        public string DocDisplayName
        {
            get { return this.current.Name; }
        }

        public DateTime DocModifiedDate
        {
            get { return DateTime.Now; }
        }

        public DateTime DocCreatedDate
        {
            get { return DateTime.Now; }
        }

        public string DocText
        {
            get { return this.current.ToString(); }
        }

        /// <summary>
        /// Packs the item's Info under the field name Info: the name, a NUL, the encoded Info
        /// string, then two NULs.
        /// </summary>
        public string DocFields
        {
            get
            {
                Info i = new Info(current);
                StringBuilder b = new StringBuilder();
                b.Append("Info");
                b.Append((char)0);
                b.Append(i.ToString());
                b.Append((char)0);
                b.Append((char)0);
                return b.ToString();
            }
        }

        public int GetNextDoc()
        {
            if (iterator == null)
            {
                CreateIterator();
            }
            this.current = this.iterator.GetNext() as IItem;

            // Returns 0 while current holds an item and -1 once the iterator returns null or any
            // object that isn't an IItem.
            return ((this.current != null) ? 0 : -1);
        }

        public int Rewind()
        {
            // Disposing and clearing the iterator makes the next GetNextDoc rebuild it from the
            // same folders.
            if (iterator != null)
            {
                iterator.Dispose();
                iterator = null;
            }
            return 0;
        }

        /// <summary>
        /// Looks the item up live and builds a Document from its full path, ID and type; returns
        /// null when the ID no longer resolves to an item.
        /// </summary>
        public object GetDocumentFromID(string ID)
        {
            using (PIMView p = new PIMView())
            {
                IItem o = p.GetObject(ID) as IItem;
                if (o != null)
                {
                    return new Document(GetFullPath(o), o.ID, TranslateType(o));
                }
                return null;
            }
        }

        public object GetDocumentFromID(string id, string infostr)
        {
            if (infostr == null)
            {
                return GetDocumentFromID(id);
            }
            // Rebuilds the Document from the stored Info without opening the PIM; its path is the
            // stored folder path plus the item name.
            Info i = new Info(infostr);

            return new Document(i.Location + "\\" + i.Name, id, i.Type, true)
            {
                Name = i.Name,
                Location = i.Location,
                Date = DateTime.ParseExact(i.Date, "MM/dd/yyyy", CultureInfo.InvariantCulture),
                CanDisplay = true,
            };
        }

        /// <summary>
        /// Wraps a document as a search-result association with Id 0 and the given score; ContactID
        /// is set only when item is an IContact, and the document's display fields are completed
        /// from the PIM.
        /// </summary>
        public object AssociateDocumentToItem(object doc, object item, int score)
        {
            Association a = new Association();
            a.AssociationType = AssociationType.SearchResult;
            a.Document = doc as Document;
            IContact c = item as IContact;
            if (c != null)
            {
                a.ContactID = c.ID;
            }
            a.Id = 0;
            a.Score = score;
            Document d = doc as Document;
            if (d != null)
            {
                CompleteDocument(d);
            }
            return a;
        }

        public bool Init(string[] folders)
        {
            // A null folder list becomes empty, so CreateIterator queues no tasks.
            this.folders = folders ?? new string[0];
            return true;
        }

        public bool AllowConcurrentAccess
        {
            get { return true; }
        }

        public bool InitSTA(string[] folders)
        {
            return this.Init(folders);
        }

        public void Close()
        {
            if (iterator != null)
            {
                iterator.Dispose();
                iterator = null;
            }
        }
        #endregion
    }
}
