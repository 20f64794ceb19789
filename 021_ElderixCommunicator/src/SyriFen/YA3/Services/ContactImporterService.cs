using System.Windows;
using System.Windows.Threading;
using Common.Logging;
using GalaSoft.MvvmLight.Messaging;
using GalaSoft.MvvmLight.Threading;
using Elderix.Communicator.DataProviders;
using Elderix.Communicator.ExtensionMethods;
using Elderix.Communicator.Messaging;
using Elderix.Communicator.Services;
using Elderix.Communicator.Settings;
using Elderix.Communicator.Views;
using Elderix.Communicator.Views.ViewModels;
using SyriFen.DesktopAssistant.PIM;
using SyriFen.Library;
using SyriFen.PIM;
using SyriFen.YA3.ContactImportCheckerService;
using SyriFen.YA3.DataProviders;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading;
using Elderix.Communicator.Models;
using System.Collections;

namespace SyriFen.YA3.Services
{
    /// <summary>
    /// This class imports contacts from a PIM and deposits them 
    /// into the contact manager.  It will do so in a seperate thread.
    /// </summary>
    public class ContactImporterService
    {
        private readonly ILog logger = LogManager.GetLogger<ContactImporterService>();

        private ContactIterator iterator;

        /// <summary>
        /// The thread for processing the import.
        /// </summary>
        private Thread thread;

        /// <summary>
        /// The contacts provider to check the uniqueness of the imported contacts
        /// </summary>
        private readonly IContactsProvider contactsProvider;

        /// <summary>
        /// Previously found ids. Will contain the raw entryID of outlook items.
        /// </summary>
        private readonly Dictionary<string, string> idCache = new Dictionary<string, string>();

        /// <summary>
        /// view model
        /// </summary>
        private ContactFolderTreeViewModel viewModel;
        private readonly ContactImportChecker contactImportChecker;
        private readonly IPIMService pimService;

        public ContactImporterService(IContactsProvider contactsProvider, IPIMService pimService)
        {
            this.contactsProvider = contactsProvider;
            this.pimService = pimService;
            this.contactImportChecker = new ContactImportChecker(this.contactsProvider, pimService);
            // The handlers are registered only if the setting is on when the service is
            // constructed.
            if (ApplicationSettings.Default.SaveContactInDB)
            {
                Messenger.Default.ThreadSafeRegister<EditContactsMessage>(this, HandleContactsUpdateMessage);
                Messenger.Default.ThreadSafeRegister<DeleteContactMessage>(this, HandleContactsDeleteMessage);
            }
        }

        /// <summary>
        /// Shows the import window to the user, and if
        /// the user selects "Import" then the import process
        /// is started.
        /// </summary>
        public void Import(bool failSilently)
        {
            logger.InfoFormat("Showing Contact Importer Form..");
            if (pimService.IsSomeApplicationInstalledAndConfigured())
            {
                // Start is passed as the callback that runs when the user chooses to import.
                viewModel = new ContactFolderTreeViewModel(GetLocations().ToList(), LocalizationHelper.FindString("ContactImportServiceTitle"), Start, false) { HelpTopic = "import_contacts.htm" };
                bool? dialogResult = ServiceLocator.Get<IDialogFactory>().ShowDialog("ContactFolderWindow", viewModel);
                // Only an explicit false counts as a refusal. A null result falls through without
                // setting Cancel.
                if (dialogResult != null && !dialogResult.Value)
                {
                    Cancel = true;
                    return;
                }
            }
            else if (!failSilently)
            {
                // Without a running WPF application there is nowhere to show the message, so the
                // method returns quietly.
                if (Application.Current == null)
                {
                    return;
                }
                StringBuilder sb = new StringBuilder();

                // Lists every supported source, one per line, as the argument for the error text.
                foreach (var contactSourceType in PIMViewSource.All)
                {
                    sb.Append("\n");
                    sb.Append(contactSourceType.DisplayName);
                }

                ServiceLocator.Get<IMessageBoxHelper>().ShowMessage("ContactImportServiceErrorCaption", "ContactImportServiceErrorDetailNoApplication", new object[] { sb.ToString() });
            }
        }

        private bool Cancel { get; set; }

        /// <summary>
        /// Get locations for contact import from application settings
        /// </summary>
        private IEnumerable<ContactLocation> GetLocations()
        {
            return ApplicationSettings.Default.ContactImportSettings.Select(location => new ContactLocation(location));
        }

        /// <summary>
        /// Save locations for contact import to application settings
        /// </summary>
        private void SetLocations(IEnumerable<IContactLocation> contactLocations)
        {
            // The stored list is replaced as a whole, not merged. GetLocations reads it back
            // through ContactLocation.
            ApplicationSettings.Default.ContactImportSettings.Clear();
            foreach (IContactLocation contactLocation in contactLocations)
            {
                ApplicationSettings.Default.ContactImportSettings.Add(contactLocation.Data);
            }
        }

        /// <summary>
        /// Performs the actual importing of the contacts.
        /// NOTE: This is run in a sperate thread.
        /// </summary>
        private void DoImporting()
        {
            try
            {
                List<IAddressBookItem> items = new List<IAddressBookItem>();

                logger.Info("Starting to import contacts...");

                // Runs until the user cancels or the iterator has nothing left. Cancel is set by
                // Stop, or by the dialog being refused in Import.
                while (!Cancel)
                {
                    var t = iterator.Dequeue();

                    // A null from Dequeue means every queued folder has been walked. Items
                    // gathered so far are still saved below, unless the import was cancelled.
                    if (t == null)
                        break;

                    // A dequeued object may be a contact, a folder or neither. The two checks are
                    // independent, so both are tried on every object.
                    IAddressBookItem item = t as IAddressBookItem;

                    if (item != null)
                    {
                        string id = item.ID;

                        /*
                         Item is already cached. Does not need to be processed again
                        */
                        if (idCache.ContainsKey(id))
                        {
                            // The same item can be reached twice, for example through a recursive
                            // location and also through its own location. Only the first
                            // occurrence is kept.
                            continue;
                        }

                        // The ID is recorded before the item is queued, so any later copy with the
                        // same ID is skipped.
                        idCache.Add(id, id);

                        items.Add(item);

                        logger.InfoFormat("PIM {0} added to the cache...{1}", item.FirstName, item.LastName);

                    }

                    IFolder folder = t as IFolder;

                    if (folder != null)
                    {
                        // Set the current folder!
                        viewModel.Info = folder.Name;
                    }
                }

                // A cancelled import saves nothing, and the collected items are dropped.
                if (!Cancel)
                {
                    string info = LocalizationHelper.FindString("Saving");
                    // at the time of import, default will be the recycling channel since this is new contact group
                    var groupHierarchy = contactsProvider.ContactHierarchy;
                    // Without a recycling group nothing is saved. In that case Stop is not hooked
                    // to the checker either.
                    IContactGroup selectedGroup = groupHierarchy.GetRecyclingGroup();
                    if (selectedGroup != null)
                    {
                        // This method runs on the background import thread. View model changes
                        // must happen on the UI thread, so Invoke marshals them there and waits.
                        if (Application.Current.CheckAccess())
                        {
                            viewModel.Info = info;
                            viewModel.SetCancel(false);
                        }
                        else
                        {
                            DispatcherHelper.UIDispatcher.Invoke((Action)(() =>
                            {
                                viewModel.Info = info;
                                viewModel.SetCancel(false);
                            }));
                        }
                        // Hooked before processing starts, so the checker's end event runs Stop.
                        // Stop unhooks it again, so repeated imports do not stack handlers.
                        contactImportChecker.EndImportProcess += Stop;
                        ProcessImports(items, selectedGroup, true);
                    }
                }
            }
            catch (Exception ex)
            {
                logger.Error(ex);
            }

            // This sits outside the try, so the cache is emptied even after an error and the next
            // import starts with no known IDs.
            idCache.Clear();
        }

        private void Start()
        {
            // Reset so that a cancel from an earlier run does not end this run at once.
            Cancel = false;
            IEnumerable<IContactLocation> contactLocations = viewModel.ContactLocations.ToList();
            if (contactLocations.Any())
            {
                var dialogResult =
                    ServiceLocator.Get<IMessageBoxHelper>().ShowIgnorableYesNoMessage("ContactImportServiceTitle", "ContactImportServiceWarning", "ContactImportServiceWarning") == ElderixMessageBoxResult.Yes;
                if (!dialogResult)
                {
                    viewModel.CancelCommand.Execute(new object());
                    return;
                }
                iterator = new ContactIterator();

                // The selection is stored even if some folders fail to resolve below.
                SetLocations(contactLocations);

                // Second, look for the folder they're interested in.
                using (PIMView v = new PIMView())
                {
                    foreach (ContactLocation item in contactLocations)
                    {
                        try
                        {
                            logger.InfoFormat("adding ContactLocation: {0}", item.FolderPath);
                            // A location that resolves to null is skipped. A PIMException on one
                            // location is logged and does not stop the others.
                            IFolder folder = item.Resolve(v);

                            if (folder != null)
                            {
                                iterator.AddTask(folder, item.IsRecursive);
                            }
                        }
                        catch (PIMException ex)
                        {
                            logger.Error(ex);
                        }
                    }
                }

                // A background thread does not keep the process alive if the application exits
                // mid-import.
                thread = new Thread(DoImporting) { IsBackground = true, Name = "ContactImporterSvc" };
                thread.Start();
            }
            else
            {
                logger.Info("No contact folders were selected for import.");
                viewModel.CancelCommand.Execute(new object());
            }
        }

        private void Stop(Object sender, EventArgs e)
        {
            // Cancel is set before Join, so the import loop can leave at its next check and Join
            // can return.
            Cancel = true;

            if (thread != null)
            {
                thread.Join();
                thread = null;
            }
            contactImportChecker.EndImportProcess -= Stop;
            // Lets the checker know the import has ended.
            contactImportChecker.IsAborted = true;

            if (iterator != null)
            {
                iterator.Dispose();

                iterator = null;
            }

            if (viewModel != null)
            {
                viewModel.RaiseCloseRequest();
            }
        }

        /// <summary>
        ///     Process Imports - Sanitize and submit the collection of imported PIM contacts to the ContactImportChecker service
        /// for polling the ContactManager before committing the new contacts to DB.
        /// The responsibility is delegated to the ContactImportChecker service as there are no GUI elements here.
        /// </summary>
        /// <param name="imported">Collection of imported PIM (Outlook, OSX etc) contacts</param>
        /// <param name="selectedGroup">Existing contacts will be saved in this group</param>
        /// <param name="seperateThreaded">Execute this method in the seperate thread</param>
        public void ProcessImports(IList<IAddressBookItem> imported, IContactGroup selectedGroup, bool seperateThreaded)
        {
            IList<IContact> importedContacts = ConvertAddressBookItemsToContacts(imported);
            // Each contact is paired with the source item at the same position. This relies on the
            // conversion keeping input order.
            for (int i = 0; i < importedContacts.Count; i++)
            {
                IContact contact = importedContacts[i];
                IAddressBookItem imp = imported[i];
                pimService.PimSynchronizerService.AddMonitor(contact, imp);
            }

            contactImportChecker.ProcessImports(importedContacts, selectedGroup, seperateThreaded);
        }

        /// <summary>
        /// Convert PIM Contacts to IContact
        /// </summary>
        /// <param name="items">IAddressBookItems</param>
        /// <returns>IContacts</returns>
        private static IList<IContact> ConvertAddressBookItemsToContacts(ICollection<IAddressBookItem> items)
        {
            // Capacity is preset to the input count, the most that can be produced.
            IList<IContact> outList = new List<IContact>(items.Count);

            // As PIM can be expensive we only copy some of the properties to a new list
            // The downside is that we then need to recreate the PIMContact entry
            foreach (IAddressBookItem item in items)
            {
                if (item != null)
                {
                    IAddressBookItem abi = item as IAddressBookItem;
                    IContact contactToAdd = new Elderix.Communicator.Models.Contact
                    {
                        ContactType = abi.Permanent ? ContactType.PERMANENT : ContactType.TEMPORARY,
                        PIMType = abi.PIMType,
                        ForeignKey = abi.ForeignKey,
                        CompanyName = abi.CompanyName,
                        Address = abi.Address,
                        ID = abi.ID
                    };

                    // The combined Name is split only when first, middle and last are all empty
                    // and Name is not. The result is read by position: 0 first, 1 middle, 2 last.
                    if (string.IsNullOrEmpty(abi.FirstName) && string.IsNullOrEmpty(abi.MiddleName) && string.IsNullOrEmpty(abi.LastName) && !string.IsNullOrEmpty(abi.Name))
                    {
                        ArrayList nameParsed = StringTools.ParseNameToFirstMiddleLast(abi.Name);
                        contactToAdd.FirstName = (string)nameParsed[0];
                        contactToAdd.MiddleName = (string)nameParsed[1];
                        contactToAdd.LastName = (string)nameParsed[2];
                    }
                    else
                    {
                        contactToAdd.FirstName = abi.FirstName;
                        contactToAdd.MiddleName = abi.MiddleName;
                        contactToAdd.LastName = abi.LastName;
                    }

                    contactToAdd.Emails.AddRange(abi.Emails);
                    contactToAdd.DefaultEmail = abi.DefaultEmail;
                    contactToAdd.Phones.AddRange(abi.Phones);
                    contactToAdd.DefaultPhone = abi.DefaultPhone;
                    contactToAdd.Messengers.AddRange(abi.Messengers);
                    outList.Add(contactToAdd);
                }
            }
            return outList;
        }

        /// <summary>
        /// Handles any incoming messages for editing a contact.
        /// 
        /// Makes sure to both change the contact in the contact service and the SQLite database
        /// </summary>
        /// <param name="editContactMessage">EditContactsMessage</param>
        private void HandleContactsUpdateMessage(EditContactsMessage editContactMessage)
        {
            // A message without contact information is ignored, and the database is not opened.
            if (editContactMessage.ContactInformation != null)
            {
                SQLContactProvider contactsDb = new SQLContactProvider(ApplicationSettings.Default.ContactDBPath,
                                                                                  ApplicationSettings.Default.ContactDBName,
                                                                                  ApplicationSettings.Default.ContactTable);

                //retrieves matching contact for the updated contact based on foreign key
                var contactToEdit = contactsProvider.Contacts.Where(item => item.ForeignKey.Equals(editContactMessage.ContactInformation.ForeignKey)).FirstOrDefault();

                if (contactToEdit != null)
                {
                    editContactMessage.ContactInformation.UUID = contactToEdit.UUID;
                }
                // This save runs even when no match was found. The message's own UUID is then
                // kept.
                contactsDb.SavePimContact(editContactMessage.ContactInformation);

                // now re-save IContact into the HomeGroup,
                // Pimsync manager is now using this new contact (replace old thing through new thing)
                // Generic Home Group Contact are used only for Search purpose
                List<IContactGroupMember> groups = contactsProvider.ContactHierarchy.ToList();
                // Every group that holds a contact with the same ForeignKey gets the edited object
                // in place of the old one. Only the first match in each group is replaced.
                groups.ForEach((IContactGroupMember i) =>
                {
                    IContactGroup g = i as IContactGroup;
                    if (g != null)
                    {
                        // Members of the group whose ID is "Corporate Directory" are never
                        // replaced.
                        if (g.ID != "Corporate Directory")
                        {
                            IContactGroupMember member = g.Members.Where(x => x is Elderix.Communicator.Models.IContact && (x as Elderix.Communicator.Models.IContact).ForeignKey.Equals(editContactMessage.ContactInformation.ForeignKey)).FirstOrDefault();
                            if (member != null)
                            {
                                g.Members.Remove(member);
                                g.Members.Add(editContactMessage.ContactInformation);
                            }
                        }
                    }
                });
                contactsDb.Dispose();
            }
        }

        /// <summary>
        /// Handles any incoming messages for deleteing a contact.
        /// 
        /// Makes sure to delete the contact in the SQLite database
        /// </summary>
        /// <param name="deleteContactMessage">DeleteContactMessage</param>
        private void HandleContactsDeleteMessage(DeleteContactMessage deleteContactMessage)
        {
            // A new provider is opened for each message and disposed at the end.
            SQLContactProvider contactsDb = new SQLContactProvider(ApplicationSettings.Default.ContactDBPath,
                                                                          ApplicationSettings.Default.ContactDBName,
                                                                          ApplicationSettings.Default.ContactTable);
            try
            {
                contactsDb.DeletePimContactByForeignKey(deleteContactMessage.ContactInformation.ForeignKey);
                logger.InfoFormat("Contact deleted from SQLite Database: {0}", deleteContactMessage.ContactInformation.ForeignKey);
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("Exception raised during delete by key {0}", deleteContactMessage.ContactInformation.ForeignKey, ex);
            }
            contactsDb.Dispose();
        }

        /// <summary>
        /// Stop is run only when the service was not already cancelled. The view model is cleaned
        /// up in either case.
        /// </summary>
        ~ContactImporterService()
        {
            if (!Cancel)
            {
                Stop(this, EventArgs.Empty);
            }
            if (viewModel != null)
            {
                viewModel.Cleanup();
            }
        }
    }
}
