/*
 * Backs a window that lists the documents associated with one contact. It merges two asynchronous
 * sources into one list and lets the user stage additions and removals. Construction subscribes to
 * service events and starts both a contact search and an association fetch. Each callback merges
 * new entries into associationList, marks its done flag and calls OnResults, which reports results
 * and raises HaveKnowledge once both flags are set. LoadAssociations rebuilds the bound
 * Associations collection from associationList through the selected document-type filter.
 * Additions and deletions wait in addedItems and deletedItems until Ok sends them to the
 * association manager; Cancel closes without sending them.
 */
namespace Elderix.Communicator.Views.ViewModels
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Linq;
    using System.Text;
    using System.Threading;
    using System.Windows.Input;
    using GalaSoft.MvvmLight;
    using GalaSoft.MvvmLight.Command;
    using Microsoft.Win32;
    using Elderix.Communicator.Collections;
    using SyriFen.KMCore;
    using SyriFen.Library;
    using SyriFen.Library.Advisory;
    using SyriFen.Search.Engine;
    using SyriFen.Search.KMSearch;
    using Elderix.Communicator.Models;
    using Elderix.Communicator.Services;
    using Elderix.Communicator.Views.HelperClasses;

    [Sound]
    public class KMWindowViewModel : ContactWindowViewModelBase, ISoundScheme, IKeyedInstanceViewModel
    {
        /// <summary>
        /// Full set of document-type values that counts as no filtering. It is entry 0 of
        /// filterList, and LoadAssociations falls back to it while docFilter is still null, so both
        /// cases show the same items.
        /// </summary>
        private static readonly uint[] NoFilterValues = 
        {
            100u, 101u, 102u, 103u, 104u, 105u, 199u,
            200u, 226u, 201u, 227u, 202u,
            203u, 204u, 205u, 206u,
            207u, 208u, 209u, 210u, 211u, 212u, 213u, 214u, 215u, 216u,
            217u, 218u, 219u, 220u, 221u, 222u, 223u, 224u, 225u,
            999u
        };

        /// <summary>
        /// Associations removed by the user that came from the service; Ok sends each to
        /// AsyncDeleteAssociation. Items added and then removed in the same session never land
        /// here, because DeleteAssociation takes them out of addedItems instead.
        /// </summary>
        private readonly List<Association> deletedItems = new List<Association>();

        /// <summary>
        /// Associations created in this window and not yet sent; Ok passes each to
        /// AsyncAddAssociation.
        /// </summary>
        private readonly List<Association> addedItems = new List<Association>();

        /// <summary>
        /// Unfiltered working set for the contact, fed by the search, the association fetch,
        /// manager events and user edits. Every entry must be an Association because
        /// LoadAssociations casts to it.
        /// </summary>
        private readonly ThreadSafeObservableCollection<IAssociation> associationList =
            new ThreadSafeObservableCollection<IAssociation>();

        private readonly IKMService kmService;
        /// <summary>
        /// Wrapped, filtered view of associationList that the UI binds through Associations; it is
        /// cleared and refilled on every LoadAssociations call.
        /// </summary>
        private readonly ThreadSafeObservableCollection<AssociationWrapper> filteredItems =
            new ThreadSafeObservableCollection<AssociationWrapper>();

        /// <summary>
        /// Document types currently shown; stays null until the first filter change after loading.
        /// </summary>
        private uint[] docFilter;

        private ICommand cancelCommand;
        private ICommand okCommand;
        private ICommand newCommand;
        private ICommand deleteCommand;
        private ICommand openCommand;
        private ICommand mouseDoubleClickCommand;

        /// <summary>
        /// Filter choices indexed by SelectedFilterIndex; starts empty so InitItemFilterList fills
        /// it on its first call.
        /// </summary>
        private IList<uint[]> filterList = new List<uint[]>();

        /// <summary>
        /// These two flags record that the search and the association fetch have finished,
        /// successfully or not; OnResults needs both.
        /// </summary>
        private bool kmSearchDone;
        private bool assocGetDone;
        /// <summary>
        /// Set by Ok and never cleared here; while true, NewAssociation and the manager event
        /// handlers do nothing.
        /// </summary>
        private bool savingChanges;
        /// <summary>
        /// Set at the end of OnLoaded; OnFilterChanged ignores changes before that.
        /// </summary>
        private bool loaded;

        /// <summary>
        /// ID of the pending search job. OnSearchComplete drops results with a different ID and
        /// sets this to null once a matching result arrives.
        /// </summary>
        private string searchId = string.Empty;

        private bool resultsAvailable;

        private int selectedFilterIndex;

        private string contactHeader;

        private string criteriaHeader;

        /// <summary>
        /// Order matters here. The filter list exists before any index is applied, and handlers are
        /// attached before OnLoaded starts the search and fetch. The SelectedFilterIndex = 0
        /// assignment does not call OnFilterChanged, because the field already holds 0.
        /// </summary>
        public KMWindowViewModel(IContact contact, IKMService kmService)
            : base(contact)
        {
            this.kmService = kmService;
            InitItemFilterList();
            SelectedFilterIndex = 0;
            this.kmService.KMIndex.KMNameDisplayFormatChanged += OnKMNameDisplayFormatChanged;
            this.kmService.AssociationManager.AssociationAdded += OnAssociationAdded;
            this.kmService.AssociationManager.AssociationDeleted += OnAssociationDeleted;
            SetHeader(GetSearchCriteria());
            AudibleAlerts.Monitor(this);
            OnLoaded();
        }

        /// <summary>
        /// Detaches the same three handlers as UnsubscribeServiceEvents. Removing a handler that is
        /// not attached has no effect, so this does no harm after Cancel or Ok have already run.
        /// </summary>
        ~KMWindowViewModel()
        {
            kmService.KMIndex.KMNameDisplayFormatChanged -= OnKMNameDisplayFormatChanged;
            kmService.AssociationManager.AssociationAdded -= OnAssociationAdded;
            kmService.AssociationManager.AssociationDeleted -= OnAssociationDeleted;
        }

        public event EventHandler WindowClosed;

        /// <summary>
        /// Public accessors forward to the private HaveKnowledgeEvent, which FireHaveKnowledge
        /// raises once both lookups have reported.
        /// </summary>
        [Sound("UCA_KMPopup", "KnowledgeAvailableSoundLabel")]
        public event EventHandler HaveKnowledge
        {
            add
            {
                HaveKnowledgeEvent += value;
            }

            remove
            {
                HaveKnowledgeEvent -= value;
            }
        }

        private event EventHandler HaveKnowledgeEvent;

        /// <summary>
        /// True only for a selected NewFile association; DeleteCommand uses it as its can-execute
        /// check, and DeleteAssociation repeats the same test.
        /// </summary>
        public bool CanDelete
        {
            get
            {
                var sel = SelectedItem;
                return sel != null && sel.AssociationType == AssociationType.NewFile;
            }
        }

        public AssociationWrapper SelectedItem { get; set; }

        public bool CanOpen
        {
            get
            {
                return SelectedItem != null;
            }
        }

        /// <summary>
        /// Each command is created on first access and cached in its field, so later reads return
        /// the same instance.
        /// </summary>
        public ICommand NewCommand
        {
            get
            {
                return newCommand ?? (newCommand = new RelayCommand(NewAssociation));
            }
        }

        public ICommand DeleteCommand
        {
            get
            {
                return deleteCommand ?? (deleteCommand = new RelayCommand(DeleteAssociation, () => CanDelete));
            }
        }

        public ICommand OpenCommand
        {
            get
            {
                return openCommand ?? (openCommand = new RelayCommand(OpenAssociation, () => CanOpen));
            }
        }

        public ICommand CancelCommand
        {
            get
            {
                return cancelCommand ?? (cancelCommand = new RelayCommand(Cancel));
            }
        }

        public ICommand OkCommand
        {
            get
            {
                return okCommand ?? (okCommand = new RelayCommand(Ok));
            }
        }

        /// <summary>
        /// Setting a different index runs OnFilterChanged before the change notification, so the
        /// list is already refiltered when listeners hear of it. Once loading has finished, the
        /// value must stay within filterList's 0 to 9 range.
        /// </summary>
        public int SelectedFilterIndex
        {
            get
            {
                return selectedFilterIndex;
            }

            set
            {
                if (value != selectedFilterIndex)
                {
                    selectedFilterIndex = value;
                    OnFilterChanged();
                    RaisePropertyChanged("SelectedFilterIndex");
                }
            }
        }

        public ThreadSafeObservableCollection<AssociationWrapper> Associations
        {
            get
            {
                return filteredItems;
            }
        }

        public bool ResultsAvailable
        {
            get
            {
                return resultsAvailable;
            }

            set
            {
                if (resultsAvailable != value)
                {
                    resultsAvailable = value;
                    RaisePropertyChanged("ResultsAvailable");
                }
            }
        }

        public string ContactHeader
        {
            get
            {
                return contactHeader;
            }

            set
            {
                if (contactHeader != value)
                {
                    contactHeader = value;
                    RaisePropertyChanged("ContactHeader");
                }
            }
        }

        public string CriteriaHeader
        {
            get
            {
                return criteriaHeader;
            }

            set
            {
                if (criteriaHeader != value)
                {
                    criteriaHeader = value;
                    RaisePropertyChanged("CriteriaHeader");
                }
            }
        }

        /// <summary>
        /// Combines the contact ID with a fixed suffix, so a contact with ID 42 yields 42KMWindow.
        /// </summary>
        public string Key
        {
            get
            {
                return this.Contact.ID + "KMWindow";
            }
        }

        public ICommand MouseDoubleClickCommand
        {
            get
            {
                return mouseDoubleClickCommand ?? (mouseDoubleClickCommand = new RelayCommand(OpenAssociation));
            }
        }

        /// <summary>
        /// Copies the delegate to a local before the null check, so a handler removed in between
        /// cannot cause a call on null.
        /// </summary>
        public void OnWindowClosed(EventArgs e)
        {
            var ev = WindowClosed;

            if (ev != null)
            {
                ev(this, e);
            }
        }

        /// <summary>
        /// Discards staged changes: addedItems and deletedItems are never sent, and the close
        /// request carries false.
        /// </summary>
        public void Cancel()
        {
            UnsubscribeServiceEvents();
            RaiseCloseRequest(false);
        }

        /// <summary>
        /// Returns true for every input without using its arguments.
        /// </summary>
        public bool HandlePlaySound(string appkey, string sndkey, string wavfile)
        {
            return true;
        }

        /// <summary>
        /// Runs on a thread-pool thread queued by OpenAssociation; state that is not a Document is
        /// ignored.
        /// </summary>
        private static void DisplayItemThread(object ostate)
        {
            var item = ostate as Document;
            if (item != null)
            {
                item.Display();
            }
        }

        private void FireHaveKnowledge(EventArgs e)
        {
            var ev = HaveKnowledgeEvent;

            if (ev != null)
            {
                ev(this, e);
            }
        }

        /// <summary>
        /// Builds the criteria header as the contact's search string in spaced parentheses,
        /// removing a backslash in front of any phone number that starts with + or -. For example,
        /// \+100 becomes +100 when the contact has phone +100. Any exception, including one from
        /// GetSearchFilter, yields the localized no-filter text instead, so the result is never
        /// empty.
        /// </summary>
        private string GetSearchCriteria()
        {
            var sb = new StringBuilder();
            try
            {
                var searchFilter = kmService.KMIndex.GetSearchFilter(Contact);
                // Aggregate starts from the raw search string and applies one Replace per matching
                // phone in turn.
                var numberString = Contact.Phones.Where(
                    p => p.Number.StartsWith("+") || p.Number.StartsWith("-"))
                    .Aggregate(searchFilter.SearchString, 
                        (current, p) => current.Replace("\\" + p.Number, p.Number));
                sb.Append(" ( ").Append(numberString).Append(" )");
            }
            catch (Exception)
            {
                sb.Append(" ( " + LocalizationHelper.FindString("km_no_filter") + " )");
            }

            return sb.ToString();
        }

        private void OnKMNameDisplayFormatChanged(object sender, EventArgs e)
        {
            SetHeader(GetSearchCriteria());
        }

        /// <summary>
        /// Leaves both headers unchanged for null or empty criteria. Otherwise it also refreshes
        /// the contact name, which matters when the name display format changes.
        /// </summary>
        private void SetHeader(string criteria)
        {
            if (string.IsNullOrEmpty(criteria))
            {
                return;
            }

            ContactHeader = DisplayName;
            CriteriaHeader = criteria;
        }

        /// <summary>
        /// Does nothing once the list has entries, so repeated calls keep the first list. Entry
        /// positions are the values SelectedFilterIndex selects; for example, entry 3 keeps types
        /// 200 and 226.
        /// </summary>
        private void InitItemFilterList()
        {
            if (filterList != null && filterList.Count > 0)
            {
                return;
            }

            filterList = new List<uint[]>
                             {
                                     NoFilterValues,
                                        new[] { 100u },
                                        new[] { 101u },
                                        new[] { 200u, 226u },
                                        new[] { 201u, 227u },
                                        new[] { 202u },
                                        new[] { 203u, 204u },
                                        new[] { 205u },
                                        new[] { 206u },
                                        new[] { 
                                            207u, 208u, 209u, 210u, 211u, 212u, 213u, 214u, 215u, 216u,
                                            217u, 218u, 219u, 220u, 221u, 222u, 223u, 224u, 225u, 999u
                                        }
                             };

            // Has no visible effect during construction: the index is already 0, so the setter
            // returns without calling OnFilterChanged.
            SelectedFilterIndex = 0;
        }

        // Adds a document association for the current contact.
        private void AddAssociationHelper(object document)
        {
            var association = new Association()
                {
                    AssociationType = AssociationType.NewFile, 
                    Document = document as Document,
                    ContactID = this.Contact.ID
                };
            // adds it to the UI list and the save list
            AddAssociation(association);
        }

        // Adds an association to the UI list and list of associations to save.
        private void AddAssociation(Association association)
        {
            // if association isn't already in list
            if (!AssociationExists(association))
            {
                // add it to the temporary list of added items (used when saving changes).
                addedItems.Add(association);
                // Staged in both lists so Ok can send it while the UI shows it at once.
                associationList.Add(association);

                // Populate the ListView and refresh the list.
                LoadAssociations();
            }
            else
            {
                // Reached when any listed association already points at the same document path,
                // whatever its type or origin.
                ServiceLocator.Get<IMessageBoxHelper>().ShowMessage(
                    "KnowledgeManagementAddFailed",
                    "KnowledgeManagementErrorAssociationAlreadyExists");
            }
        }

        // Removes an association from the UI list and its saved state if present.
        private void DeleteAssociation()
        {
            var association = SelectedItem;
            // Only NewFile associations may be removed, matching CanDelete.
            if (association == null || association.AssociationType != AssociationType.NewFile)
            {
                return;
            }

            // An item still in addedItems was never sent, so dropping it from there cancels the
            // add; only associations that came from the service are queued for deletion. For
            // example, adding a file and deleting it before Ok sends nothing.
            if (!addedItems.Remove(association.Association))
            {
                deletedItems.Add(association.Association);
            }

            // Removes the underlying Association, not the wrapper, since associationList holds the
            // unwrapped objects.
            associationList.Remove(association.Association);

            // Populate the ListView and refresh the list.
            LoadAssociations();
        }

        // Adds a new association to the listview.
        private void NewAssociation()
        {
            // No new files can be staged once Ok has started saving.
            if (savingChanges)
            {
                return;
            }

            var dialog = new OpenFileDialog
                             {
                                 FileName = "Association",
                                 DefaultExt = ".doc", 
                                 Filter = LocalizationHelper.FindString("rs_document_files") + " (*.*)|*.*", 
                                 FilterIndex = 1
                             };

            // Show open file dialog box
            if (dialog.ShowDialog() == true)
            {
                var filename = dialog.FileName;

                AddFileAssociation(filename);
            }

            // Populate the ListView and refresh the list.
            LoadAssociations();
        }
#pragma warning disable
        // Saves association changes (if any) from the two external lists to the service.
        private void Ok()
        {
            // Set first so the AssociationAdded and AssociationDeleted events raised for these
            // same changes are ignored instead of altering associationList. Deletes are issued
            // before adds, and the outcome of these calls is not checked here.
            savingChanges = true;
            foreach (var association in deletedItems)
            {
                kmService.AssociationManager.AsyncDeleteAssociation(association);
            }

            foreach (var association in addedItems)
            {
                kmService.AssociationManager.AsyncAddAssociation(association);
            }

            // Detaches from the service before closing; the close request carries true.
            UnsubscribeServiceEvents();
            RaiseCloseRequest(true);
        }
#pragma warning restore
        private void OpenAssociation()
        {
            // Shared by OpenCommand and MouseDoubleClickCommand. The latter has no can-execute
            // check, so this null test covers a double-click with nothing selected. Display runs
            // on the thread pool, not on the caller's thread.
            var selected = SelectedItem;
            if (selected == null)
            {
                return;
            }

            // Launch the doc/pg display thread
            ThreadPool.QueueUserWorkItem(DisplayItemThread, selected.Document);
        }

        // Adds a file association for the current contact.
        private void AddFileAssociation(string filename)
        {
            // Unknown document types are rejected with a message, and nothing is staged.
            if (FileSystemDataSource.GetDocumentType(filename) == DocumentType.Unknown)
            {
                ServiceLocator.Get<IMessageBoxHelper>().ShowMessage(
                    "KnowledgeManagementAddFailed",
                    "KnowledgeManagementErrorFileItemUnknown");
                return;
            }

            // The document gets an empty second argument and its type is looked up a second time.
            AddAssociationHelper(new Document(filename, string.Empty, FileSystemDataSource.GetDocumentType(filename)));
        }

        /// <summary>
        /// Rebuilds the visible list from scratch. With docFilter null it uses NoFilterValues, and
        /// an association stays only if its document type, as a uint, is in the filter. For
        /// example, with filter entry 3 an item of type 226 is shown and one of type 100 is not.
        /// </summary>
        private void LoadAssociations()
        {
            var docFilt = docFilter != null
                ? new List<uint>(docFilter)
                : new List<uint>(NoFilterValues);

            // Cast throws if an entry is not an Association. ToArray materializes the result
            // before filteredItems is cleared.
            var filteredList = associationList
                .Cast<Association>()
                .Where(item => docFilt.Contains((uint)item.Document.DocumentType)).ToArray();
            
            filteredItems.Clear();

            foreach (var item in filteredList)
            {
                filteredItems.Add(new AssociationWrapper(item));
            }
        }

        /// <summary>
        /// Callback for AsyncGetAssociationsForContact. Entries already present are skipped, and
        /// null results show an error. Either way the fetch counts as done, so OnResults can
        /// report.
        /// </summary>
        private void OnGetAssociations(IEnumerable<IAssociation> results)
        {
            if (results != null)
            {
                foreach (var association in results.Where(a => !associationList.Contains(a)))
                {
                    associationList.Add(association);
                }

                LoadAssociations();
            }
            else
            {
                ServiceLocator.Get<IMessageBoxHelper>().ShowMessage(
                    "KnowledgeManagementAddFailed",
                    "KnowledgeManagementErrorRetrievingAssociations");
            }

            assocGetDone = true;
            OnResults();
        }

        /// <summary>
        /// Aborted searches are ignored without marking the search done, so ResultsAvailable stays
        /// false in that case. Results for any job other than the current searchId are dropped.
        /// Clearing searchId afterwards makes a repeated delivery for the same job drop too.
        /// </summary>
        private void OnSearchComplete(ISearchResults results)
        {
            if (results.CompletionCode == SearchCompletionCode.Aborted)
            {
                return;
            }

            if (results.SearchJobID != searchId)
            {
                return;
            }

            if (results.SearchJobID == searchId)
            {
                searchId = null;
            }

            if (results.CompletionCode == SearchCompletionCode.Success)
            {
                // Items is cast to an object array; entries already in associationList are not
                // added again.
                foreach (var item in (object[])results.Items)
                {
                    var association = item as Association;

                    // check that the result isn't already listed in the UI before adding it
                    if (!associationList.Contains(association))
                    {
                        associationList.Add(association);
                    }
                }

                LoadAssociations();
            }
            else if (results.CompletionCode == SearchCompletionCode.Error)
            {
                // Errors show the exception but still fall through to mark the search done; other
                // non-aborted codes just mark it done.
                ServiceLocator.Get<IMessageBoxHelper>().ShowException(
                    "KnowledgeManagementAddFailed",
                    "KnowledgeManagementErrorRetrievingSearchResults",
                    results.Exception);
            }

            kmSearchDone = true;
            OnResults();
        }

        private void OnResults()
        {
            // True only when both the search and the fetch have finished.
            ResultsAvailable = kmSearchDone && assocGetDone;

            // HaveKnowledge is raised every time this runs with both flags set.
            if (resultsAvailable)
            {
                FireHaveKnowledge(EventArgs.Empty);
            }
        }

        private void OnFilterChanged()
        {
            // Ignored before OnLoaded finishes, so docFilter keeps its null value until then.
            if (!loaded)
            {
                return;
            }

            var filterIndex = SelectedFilterIndex;
            // For example, index 3 picks types 200 and 226, and the visible list is reloaded with
            // them.
            docFilter = filterList[filterIndex];
            LoadAssociations();
        }

        private void OnAssociationAdded(object sender, AssociationEventArgs args)
        {
            if (savingChanges)
            {
                return;
            }

            // Accepts only successful additions for this contact that are not already listed. This
            // updates associationList but not the visible list, which picks the entry up on the
            // next LoadAssociations.
            if (args.Exception == null && Contact.ID.Equals(args.Association.ContactID) && !associationList.Contains(args.Association))
            {
                associationList.Add(args.Association);
            }
        }

        private void OnAssociationDeleted(object sender, AssociationEventArgs args)
        {
            if (savingChanges)
            {
                return;
            }

            // Same checks as OnAssociationAdded without the duplicate test; the visible list is
            // likewise refreshed only by a later LoadAssociations.
            if (args.Exception == null && Contact.ID.Equals(args.Association.ContactID))
            {
                associationList.Remove(args.Association);
            }
        }
        
        private void OnLoaded()
        {
            try
            {
                searchId = kmService.KMIndex.SearchContact(
                    Contact,
                    OnSearchComplete);
            }
            catch (Exception ex)
            {
                // A NoSearchFieldException shows no message; any failure to start marks the search
                // done at once, so OnResults can still report.
                if (!(ex is NoSearchFieldException))
                {
                    ServiceLocator.Get<IMessageBoxHelper>().ShowException(
                        "KnowledgeManagementAddFailed",
                        "KnowledgeManagementErrorFailToInitiateSearch",
                        ex);
                }

                searchId = null;
                kmSearchDone = true;
            }

            try
            {
                kmService.AssociationManager.AsyncGetAssociationsForContact(Contact, OnGetAssociations);
            }
            catch (Exception ex)
            {
                ServiceLocator.Get<IMessageBoxHelper>().ShowException(
                    "KnowledgeManagementAddFailed",
                    "KnowledgeManagementErrorRetrievingAssociations",
                    ex);
                // A failed fetch start is likewise marked done, so the window is not left waiting
                // for a callback.
                assocGetDone = true;
            }

            // When both lookups failed to start, no callback will come, so results are reported
            // here.
            if (kmSearchDone && assocGetDone)
            {
                OnResults();
            }

            // Set last, enabling OnFilterChanged from here on.
            loaded = true;
        }

        /// <summary>
        /// Called by Cancel and Ok, so a closed window no longer reacts to service events.
        /// </summary>
        private void UnsubscribeServiceEvents()
        {
            kmService.KMIndex.KMNameDisplayFormatChanged -= OnKMNameDisplayFormatChanged;
            kmService.AssociationManager.AssociationAdded -= OnAssociationAdded;
            kmService.AssociationManager.AssociationDeleted -= OnAssociationDeleted;
        }

        private bool AssociationExists(Association association)
        {
            // Two associations count as the same when their document paths are equal by ordinal
            // string comparison; type and contact are not compared.
            return associationList.Any(item => item.Document.Path == association.Document.Path);
        }
    }
}
