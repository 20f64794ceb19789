/*
 * Represents one Lotus Notes contact document as an address book item. The document constructor
 * copies names, company, Notes URL, emails, phones and a Sametime messenger entry out of the
 * document through LoadFromNotesDocument, and builds the id from the document. The name-based
 * constructor instead builds a detached item from a parsed name and the given lists. Subscribing
 * to Changed registers the item in the shared LotusNotesEventListener item pool under its
 * lower-cased id; removing the last handler takes it out again. FireChanged either marks the item
 * deleted or reloads its fields from a freshly fetched document, then raises Changed on a task.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Threading.Tasks;

using Elderix.Communicator.Collections;
using Elderix.Communicator.Models;

using SyriFen.PIM;
using SyriFen.PIM.BaseClasses;
using SyriFen.Search.Engine;
using SyriFen.Utilities;
using SyriFen.Text;

using Domino;

using Action = System.Action;
using Common.Logging;
using SyriFen.PIM.Framework;

namespace SyriFen.PIM.LotusNotes
{
    /// <summary>
    /// Quite a big difference between this and the SimpleAddressBookItem class.
    /// This is a proper full-featured item that maintains the notes doc object 
    /// reference and is fully navigable within Notes itself.
    /// </summary>
    internal class AddressBookItem : BaseAddressBookItem
    {
        /// <summary>
        /// Folder the item was created in, returned by Folder; stays null for items built without a
        /// document.
        /// </summary>
        private readonly IFolder parent;
        /// <summary>
        /// Set by the document constructor or by RefreshOnChanged; Exists reads it.
        /// </summary>
        private bool deleted;
        /// <summary>
        /// Notes URL of the source document; when empty, Display has nothing to open.
        /// </summary>
        private string notesUrl;
        /// <summary>
        /// Backing delegate for Changed. Whether it is null decides pool registration and whether
        /// FireChanged does anything.
        /// </summary>
        private ItemChangedEventHandler changed;

        private readonly ILog logger = LogManager.GetLogger<AddressBookItem>();

        #region Constructors and Destructor

        public AddressBookItem()
        {
            PIMType = PIMType.LotusNotes;
        }

        /// <summary>
        /// The name is split by ContactParser into first, middle and last parts, and any part that
        /// is not a string becomes empty. The lists must hold only IPhone and IEmail objects, or
        /// ToArray throws InvalidCastException.
        /// </summary>
        public AddressBookItem(string name, string company, ArrayList emails, ArrayList phones) : this()
        {           
            IList nameParts = ContactParser.ParseNameToFirstMiddleLast(name);
            FirstName       = nameParts[0] as string;
            FirstName       = FirstName ?? string.Empty;
            MiddleName      = nameParts[1] as string;
            MiddleName      = MiddleName ?? string.Empty;
            LastName        = nameParts[2] as string;
            LastName        = LastName ?? string.Empty;
            CompanyName     = company;
            Phones.Clear();
            Phones.AddRange(phones.ToArray(typeof(IPhone)) as IPhone[]);
            Emails.Clear();
            Emails.AddRange(emails.ToArray(typeof(IEmail)) as IEmail[]);
            // The id is not tied to any document, so every item built this way gets the same id.
            ID              = PIMID.BuildID("lotusnotes", "Unknown");
        }

        /// <summary>
        /// Creates an item from a Notes document.
        /// </summary>
        /// <param name="doc"></param>
        /// <param name="parent"></param>
        /// <param name="deleted"></param>
        public AddressBookItem(NotesDocument doc, IFolder parent, bool deleted) : this()
        {
            this.deleted    = deleted;
            this.parent     = parent;

            // The fields are filled before the id is built, and the parent is set first so it is
            // in place while loading.
            LoadFromNotesDocument(doc);

            ID              = PIMID.BuildID("lotusnotes", "AddressBookEntry/" + Tools.GetID(doc));

        }

        #endregion

        #region Static Methods

        /// <summary>
        /// Returns the rightmost characters of a string
        /// </summary>
        /// <param name="s"></param>
        /// <param name="length"></param>
        /// <returns></returns>
        public static string RightStr(string s, int length)
        {
            // Negative lengths count as zero, and a length past the string returns the whole
            // string. For example, ("abcdef", 2) gives start 4 and count 2, so "ef"; ("ab", 5)
            // gives start 0 and count 2, so "ab".
            length = Math.Max(0, length);
            return s.Substring(Math.Max(0, s.Length - length), Math.Min(s.Length, length));
        }

        #endregion

        #region Properties

        public override bool CanDisplay { get { return true; } }

        public override bool Deleted { get { return false; } }

        #endregion

        #region Methods

        public override bool Display()
        {
            // Starts the Notes executable with the document's Notes URL as its argument; returns
            // false when the item has no URL.
            if (!string.IsNullOrEmpty(notesUrl))
            {
                logger.Info(Tools.NotesExe);
                var processInfo = new ProcessStartInfo(Tools.NotesExe)
                                      {
                                          Arguments = notesUrl
                                      };
                Process.Start(processInfo);
                return true;
            }
            return false;
        }

        public override bool Exists
        {
            get { return !deleted; }
        }

        public override IFolder Folder
        {
            get
            {
                return parent;
            }
        }

        /// <summary>
        /// Fires whenever the adress book item is changed or deleted. This event is triggered by the
        /// event listener which has contacts changed events wired to it.        
        /// </summary>
        public override event ItemChangedEventHandler Changed
        {
            add
            {
                // Every subscription makes sure the item is pooled. The Contains check keeps an
                // entry already stored under the same lower-cased id from being replaced.
                changed += value;

                using (TimedLock.Lock(LotusNotesEventListener.Instance.ItemPool.SyncRoot, "Changed"))
                {
                    var itemId = ID.ToLower(CultureInfo.InvariantCulture);
                    if (!LotusNotesEventListener.Instance.ItemPool.Contains(itemId))
                    {
                        LotusNotesEventListener.Instance.ItemPool[itemId] = this;
                    }
                }
            }
            remove
            {
                changed -= value;

                // The item leaves the pool only once its last handler is gone, so the pool keeps
                // it while anyone is listening.
                if (changed == null)
                {
                    using (TimedLock.Lock(LotusNotesEventListener.Instance.ItemPool.SyncRoot, "Changed"))
                    {
                        LotusNotesEventListener.Instance.ItemPool.Remove(ID.ToLower(CultureInfo.InvariantCulture));
                    }
                }
            }
        }

        private void LoadFromNotesDocument(NotesDocument document)
        {
            if (document == null)
            {
                return;
            }

            bool isNotes8 = Constants.NotesVersionMajor.Equals("8");
            bool isNotes9 = Constants.NotesVersionMajor.Equals("9");
            
            Emails.Clear();
            Phones.Clear();
            Messengers.Clear();

            // The document's last-modified value is cast directly, so a value that is not a
            // DateTime throws InvalidCastException here.
            LastModificationTime    = (DateTime)document.LastModified;

            FirstName               = Tools.GetItemValue<string>(document, "FirstName") ?? string.Empty;
            LastName                = Tools.GetItemValue<string>(document, "LastName") ?? string.Empty;
            MiddleName              = Tools.GetItemValue<string>(document, "MiddleInitial") ?? string.Empty;
            CompanyName             = Tools.GetItemValue<string>(document, "CompanyName") ?? string.Empty;
            notesUrl                = document.NotesURL;

            string m = string.Empty;            
            
            if (!isNotes8 || !isNotes9)
            {
                // MailAddress, when present, becomes the first email, labelled with
                // LabelStrings.EMail.
                m = Tools.GetItemValue<string>(document, "MailAddress");
            }
            if (!string.IsNullOrEmpty(m))
            {
                Email notesMail = new Email(LabelStrings.EMail, m);
                Emails.Add(notesMail);
            }

            // Each table entry pairs a label item name (key) with a value item name (value); both
            // items are read from the document, with missing ones treated as empty.
            foreach (DictionaryEntry de in Constants.LabelsToFieldsTable)
            {                
                var lbl   = de.Key as string;
                var fld   = de.Value as string;
                var lblVal= Tools.GetItemValue<string>(document, lbl) ?? string.Empty;
                var fldVal= Tools.GetItemValue<string>(document, fld) ?? string.Empty;
             
                lbl = (lbl as string ) ?? string.Empty;
                fld = (fld as string ) ?? string.Empty;

                if (fldVal.Length > 0)
                {
                    // An empty label falls back to the Notes 8 default label for that label item
                    // when one exists, otherwise to the value item's name.
                    if (lblVal.Length == 0)
                    {
                        if (isNotes8 && Constants.DefaultNotes8Labels.ContainsKey(lbl))
                        {
                            lblVal = Constants.DefaultNotes8Labels[lbl];
                        }
                        else
                        {
                            lblVal = fld;
                        }
                    }
                    
                    // we're trying to figure out if lbl is of email or phone as we can have more than one (work, home, personal,etc...)
                    if ((((isNotes8 || isNotes9) && lbl.StartsWith("E")) 
                        || (!isNotes8 || !isNotes9) && AddressValidator.IsValidEmail(fldVal)))
                    {
                        //email                        
                        Emails.Add(new Email(lblVal, fldVal));
                    }                    
                    else 
                    {
                        //phone
                        Phones.Add(new Phone(lblVal, fldVal));
                    }  
                }
            }

            // special handling for notes8 'default' email and phone elements'
            if (Constants.NotesVersionMajor.Equals("8"))
            {
                var pickOne = Tools.GetItemValue<string>(document, "PrimaryPick");
                if (!string.IsNullOrEmpty(pickOne))
                {
                    // Keeps the text between the first '(' and the first ')'. For example, "Work
                    // (Office)" gives "Office". A value without brackets is used as it is.
                    var openIndex = pickOne.IndexOf('(');
                    var closeIndex = pickOne.IndexOf(')');
                    if (openIndex >= 0 && closeIndex > openIndex)
                    {
                        pickOne = pickOne.Substring(openIndex + 1, closeIndex - openIndex - 1);
                    }

                    // The first email whose label equals the extracted text becomes the default.
                    // With no match, DefaultEmail is left as it was, since this method never
                    // resets it.
                    foreach (var notesEmail in Emails.Where(notesEmail => notesEmail.Label == pickOne))
                    {
                        DefaultEmail = notesEmail;
                        break;
                    }
                }

                // This item holds a number, so it is compared with phone numbers rather than
                // labels, and the first exact match becomes the default.
                var pickTwo = Tools.GetItemValue<string>(document, "primaryPhoneNumber");
                if (!string.IsNullOrEmpty(pickTwo))
                {
                    foreach (var notesPhone in Phones.Where(phone => phone.Number == pickTwo))
                    {
                        DefaultPhone = notesPhone;
                        break;
                    }
                }
            }

            // messengers            
            var sametimeLogin = Tools.GetItemValue<string>(document, "SametimeLogin") ?? string.Empty;
            // A non-empty Sametime login adds one messenger entry with no presence provider.
            if (sametimeLogin.Length > 0)
            {
                Messengers.Add(new ContactPresence("Messenger", sametimeLogin, PresenceProvider.None));
            }
        }

        public override DateTime LastModificationTime { get; set; }

        /// <summary>
        /// A deletion only sets the flag. Otherwise the document is fetched again by id through the
        /// Lotus Notes PIMSource and reloaded; if no such source is registered, the old values
        /// stay.
        /// </summary>
        private void RefreshOnChanged(bool isDeleted)
        {
            if (isDeleted)
            {
                deleted = true;
                return;
            }

            var lotusNotesSource = PIMSources.LotusNotes as PIMSource;

            if (lotusNotesSource == null)
            {
                return;
            }

            var notesDocument = lotusNotesSource.GetDocument(ID, true);
            // A null document makes LoadFromNotesDocument return at once, keeping the current
            // fields.
            LoadFromNotesDocument(notesDocument);
        }

        /// <summary>
        /// Fires off the contact changed event.
        /// </summary>
        public void FireChanged(bool isDeleted)
        {                        
            // Without subscribers nothing happens, not even the reload. The reload runs on the
            // calling thread before the handlers start on a task, so handlers see the updated
            // fields, and their exceptions do not reach the caller.
            if (this.changed != null)
            {        
                RefreshOnChanged(isDeleted);
                Task.Factory.StartNew(() => this.changed(this, new ItemChangedEventArgs(this)));
            }            
        }

        #endregion
    }
}
