// Stand-in for the Lotus Domino COM back-end classes (Interop.Domino): databases, their views and
// documents, view entries and document collections, all in memory.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;

namespace Domino
{
    public interface IDatabase
    {
        bool IsOpen { get; }

        string Title { get; }

        string FileName { get; }

        string ReplicaID { get; }

        bool IsPrivateAddressBook { get; }

        bool IsPublicAddressBook { get; }

        object Views { get; }

        bool Open();

        NotesView GetView(string name);

        NotesDocumentCollection Search(string formula, object cutoff, int maxDocs);
    }

    /// <summary>
    /// Documents and views live only in these lists. Nothing is read from or written to the file at
    /// FilePath, as Domino would do.
    /// </summary>
    public class NotesDatabase : IDatabase
    {
        private static readonly Random random = new Random();
        private readonly List<NotesDocument> documents = new List<NotesDocument>();
        private readonly List<NotesView> views = new List<NotesView>();

        internal NotesDatabase(string server, string filePath)
        {
            Server = server;
            FilePath = filePath;
            lock (random)
            {
                // Each object draws a new random replica id, so two objects for the same path get
                // different ids. Domino reads the id stored in the database instead.
                ReplicaID = random.Next().ToString("X8") + random.Next().ToString("X8");
            }
        }

        public string Server { get; }

        public string FilePath { get; }

        public string FileName => Path.GetFileName(FilePath.Replace('\\', '/'));

        public string Title { get; set; } = string.Empty;

        public string ReplicaID { get; }

        public bool IsOpen { get; private set; }

        /// <summary>The client's own names.nsf is the personal address book.</summary>
        public bool IsPrivateAddressBook => Server.Length == 0 && IsNamesFile;

        /// <summary>A server's names.nsf is its Domino Directory.</summary>
        public bool IsPublicAddressBook => Server.Length != 0 && IsNamesFile;

        private bool IsNamesFile => FileName.Equals("names.nsf", StringComparison.OrdinalIgnoreCase);

        public object Views
        {
            get
            {
                lock (views)
                {
                    return views.ToArray();
                }
            }
        }

        /// <summary>
        /// This Open always succeeds and touches no file. Domino's Open can fail when the database
        /// cannot be opened.
        /// </summary>
        public bool Open()
        {
            IsOpen = true;
            return true;
        }

        /// <summary>The view with this name (names are not case sensitive), or null.</summary>
        public NotesView GetView(string name)
        {
            lock (views)
            {
                return views.FirstOrDefault(v => string.Equals(v.Name, name, StringComparison.OrdinalIgnoreCase));
            }
        }

        public NotesView CreateView(string viewName, string viewSelectionFormula)
        {
            var view = new NotesView(this, viewName, viewSelectionFormula);
            lock (views)
            {
                views.Add(view);
            }
            return view;
        }

        public NotesDocument CreateDocument()
        {
            return new NotesDocument(this);
        }

        /// <summary>
        /// The saved documents that the selection formula selects and that were modified after the
        /// cutoff date (all when it is null); at most maxDocs of them, all when 0.
        /// </summary>
        public NotesDocumentCollection Search(string formula, object cutoff, int maxDocs)
        {
            IEnumerable<NotesDocument> found = Select(new Formula(formula));
            // Only a DateTime cutoff filters. Any other object, such as the NotesDateTime that
            // Domino takes, is ignored, and all matches are kept.
            if (cutoff is DateTime date)
                found = found.Where(d => (DateTime)d.LastModified > date);
            if (maxDocs > 0)
                found = found.Take(maxDocs);
            return new NotesDocumentCollection(found);
        }

        public NotesDocument GetDocumentByUNID(string unid)
        {
            lock (documents)
            {
                NotesDocument doc = documents.FirstOrDefault(d => string.Equals(d.UniversalID, unid, StringComparison.OrdinalIgnoreCase));
                if (doc == null)
                    throw new COMException("Notes error: Invalid universal id", unchecked((int)0x80040FFF));
                return doc;
            }
        }

        internal void Save(NotesDocument document)
        {
            lock (documents)
            {
                if (!documents.Contains(document))
                    documents.Add(document);
            }
        }

        internal List<NotesDocument> Select(Formula formula)
        {
            lock (documents)
            {
                return documents.Where(formula.Selects).ToList();
            }
        }

        internal string NotesUrl(NotesDocument document)
        {
            return "notes://" + Server + "/" + ReplicaID + "/0/" + document.UniversalID + "?OpenDocument";
        }
    }

    public interface IView
    {
        string Name { get; }

        NotesViewEntryCollection AllEntries { get; }
    }

    public class NotesView : IView
    {
        private readonly NotesDatabase database;
        private readonly Formula selection;

        internal NotesView(NotesDatabase database, string name, string selectionFormula)
        {
            this.database = database;
            Name = name;
            selection = new Formula(selectionFormula);
        }

        public string Name { get; }

        /// <summary>The documents that the view's selection formula selects, in the order they were saved.</summary>
        public NotesViewEntryCollection AllEntries => new NotesViewEntryCollection(database.Select(selection));
    }

    public class NotesViewEntry
    {
        internal NotesViewEntry(NotesDocument document)
        {
            Document = document;
        }

        public NotesDocument Document { get; }
    }

    public class NotesViewEntryCollection
    {
        private readonly List<NotesViewEntry> entries;

        internal NotesViewEntryCollection(IEnumerable<NotesDocument> documents)
        {
            entries = documents.Select(d => new NotesViewEntry(d)).ToList();
        }

        public int Count => entries.Count;

        public NotesViewEntry GetFirstEntry()
        {
            return entries.FirstOrDefault();
        }

        /// <summary>The entry after the given one, or null after the last.</summary>
        public NotesViewEntry GetNextEntry(NotesViewEntry entry)
        {
            int index = entries.IndexOf(entry);
            return index >= 0 && index + 1 < entries.Count ? entries[index + 1] : null;
        }
    }

    public class NotesDocumentCollection
    {
        private readonly List<NotesDocument> documents;

        internal NotesDocumentCollection(IEnumerable<NotesDocument> documents)
        {
            this.documents = documents.ToList();
        }

        public int Count => documents.Count;

        public NotesDocument GetFirstDocument()
        {
            return documents.FirstOrDefault();
        }

        public NotesDocument GetNextDocument(NotesDocument document)
        {
            int index = documents.IndexOf(document);
            return index >= 0 && index + 1 < documents.Count ? documents[index + 1] : null;
        }
    }
}
