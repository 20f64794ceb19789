/*
 * Builds the top Notes folder that holds one AddressBookItemFolder for each usable address book
 * database. The constructor walks session.AddressBooks. When that list is missing or empty, it
 * falls back to the first database named by the NAMES environment setting, then to names.nsf.
 * AddBook2Database opens each candidate, keeps only private or public address books, adds a child
 * folder for each and appends the database to the caller's list. Errors are logged and not
 * rethrown, so the folder can end up with fewer children or none, in which case it reports Leaf.
 * It never holds items itself.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Runtime.InteropServices;
using Domino;
using SyriFen.PIM.BaseClasses;
using SyriFen.Utilities;
using SyriFen.Text;
using Common.Logging;
using SyriFen.PIM.Framework;


namespace SyriFen.PIM.LotusNotes
{
    /// <summary>
    /// The root addressbook folder, contains all other addressbook folders
    /// </summary>
    internal class AddressBookRootFolder : BaseFolder
    {
        private readonly IFolder parent;
        private readonly IList<IFolder> folders;
        private readonly string name;
        private readonly NotesSession session;
        
        private readonly ILog logger = LogManager.GetLogger<AddressBookRootFolder>();


        #region Constructors and Destructor

        /// <summary>
        /// The caller's databases list receives each database that got a folder, in the same order
        /// as the folders.
        /// </summary>
        public AddressBookRootFolder(IFolder parent,  NotesSession session, IList databases)
        {

            // The id is fixed, so every root folder built here shares it.
            ID = PIMID.BuildID("lotusnotes", "AddressBooks");

            name = "AddressBooks";

            this.parent = parent;

            this.session = session;

            folders = new List<IFolder>();            

            try
            {
                Array books = this.session.AddressBooks as Array;
                NotesDatabase book = null;
                if (books == null || books.Length == 0)
                {
                    logger.Info("NotesSession's AddressBooks is null, try to open database according to the Notes.ini setting.");
                    var booksString = session.GetEnvironmentString("NAMES", true);
                    // Keeps the text before the first comma; for example, "names.nsf,other.nsf"
                    // becomes "names.nsf". A comma at index 0 is not cut, because the test needs
                    // an index above zero.
                    if (booksString != null && booksString.Length > 0)
                    {
                        // If there is more than one namebook, just get the fisrt namebook
                        if(booksString.IndexOf(",") > 0)
                        {
                             booksString = booksString.Substring(0, booksString.IndexOf(","));
                        }
                        // An empty server name opens the database on the local machine.
                        book = session.GetDatabase("", booksString, false);
                    }

                    if (book == null)
                    {
                        logger.Info("Failed to open database according to the Notes.ini setting, try to open names.nsf manually.");
                        // Try to open "names.nsf" according to document
                        // Almost every Domino environment has a names.nsf
                        book = session.GetDatabase("", "names.nsf", false);
                    }
                    if (book != null)
                    {
                        AddBook2Database(book, databases);
                    }
                    // The fallback path ends construction here; the loop below runs only for a
                    // non-empty AddressBooks list.
                    return;
                }

                for (var i = 0; i < books.Length; i++)
                {
                    book = books.GetValue(i) as NotesDatabase;

                    // A failure with one book is logged and the loop moves on to the next book.
                    try
                    {   
                        if(book != null)
                        {
                            AddBook2Database(book, databases);
                        }
                    }
                    catch (Exception ex)
                    {
                        logger.Error(ex);                        
                    }
                }
            }
            catch (COMException cex)
            {
                // Logs and swallows the error, keeping whatever folders were added before it.
                logger.Error(cex);                
            }
            catch (Exception ex)
            {
                logger.Error(ex);                
            }                        
        }

        #endregion

        #region Properties

        public override string Name
        {
            get { return name; }
        }

        public override FolderType FolderType
        {
            get { return FolderType.AddressBook; }
        }

        public override IEnumerable<IFolder> Folders
        {
            get { return folders; }
        }

        public override IEnumerable<IItem> Items
        {
            get { return Enumerable.Empty<IItem>(); }
        }

        /// <summary>
        /// Is the folder available for navigation, for this folder, returns true by default.
        /// </summary>
        public override bool Available
        {
            get { return true; }
        }

        public override bool Exists
        {
            get { return true; }
        }

        public override FolderScope FolderScope
        {
            get { return FolderScope.Global; }
        }

        public override IFolder Parent
        {
            get { return parent; }
        }

        /// <summary>
        /// The rootFolder is a leaf item when it holds no address books.
        /// </summary>
        public override bool Leaf
        {
            get 
            {
                // True when no address book could be added, for example when every database failed
                // to open.
                return folders.Count == 0;
            }
        }

        #endregion

        /// <summary>
        /// This folder never has item.
        /// </summary>
        public override bool HasItems
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// Opens the database if needed. Databases that are neither private nor public address
        /// books go into neither list. The new folder takes the database title as its name, and any
        /// failure is logged and the book skipped.
        /// </summary>
        private void AddBook2Database(IDatabase book, IList databases)
        {
            try
            {
                if (!book.IsOpen)
                {
                    book.Open();
                }

                if (book.IsPrivateAddressBook || book.IsPublicAddressBook)
                {
                    IFolder folder = new AddressBookItemFolder(book.Title, this, book);
                    folders.Add(folder);
                    databases.Add(book);
                }
            }
            catch (Exception ex)
            {
                logger.Error(ex);
            }
        }
    }
}
