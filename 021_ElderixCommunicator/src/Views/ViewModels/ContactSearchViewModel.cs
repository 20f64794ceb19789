/*
 * Drives a type-ahead contact search. Once the corporate contact sync has finished, the provider's
 * contacts are wrapped in a filtered collection view, and FilterCommand pushes the typed text into
 * that view. Each Filter call restarts a 250 ms one-shot timer; its handler may first pull
 * contacts matching the text by phone number from a local database, then refreshes the view and
 * raises change notifications. Reading PartialFilteredContacts caps the results at MaxNumberItems,
 * subscribes presence for contacts that entered that window and unsubscribes those that left, and
 * can expand each contact into per-number rows. ItemSelectedCommand turns a row index into a
 * contact and phone, rewrites the filter text, optionally dials, and raises
 * SelectedItemChangedEvent.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using GalaSoft.MvvmLight.Messaging;
using GalaSoft.MvvmLight.Threading;
using Elderix.Communicator.Collections;
using Elderix.Communicator.DataProviders;
using Elderix.Communicator.ExtensionMethods;
using Elderix.Communicator.Messaging;
using Elderix.Communicator.Models;
using Elderix.Communicator.WebServices;
using SyriFen.Library;
using SyriFen.YA3.DataProviders;
using System;
using System.Timers;
using System.Windows.Data;
using System.Windows.Input;
using Elderix.Communicator.Settings;

namespace Elderix.Communicator.Views.ViewModels
{
    /// <summary>
    /// Implements IDataErrorInfo so bindings can flag an empty FilterText when AllowEmptyText is
    /// false; no other property is validated.
    /// </summary>
    public class ContactSearchViewModel : ViewModelBase, IDataErrorInfo
    {
        /// <summary>
        /// Cap on the rows shown by PartialFilteredContacts and the threshold that PartialList
        /// compares against: with 15 matches only the first 10 are shown and PartialList is true.
        /// </summary>
        private const int MaxNumberItems = 10;

        private readonly IContactActions contactActions;
        private readonly IContactsProvider contactsProvider;
        private readonly IViewModelFactory viewModelFactory;
        private readonly IWebServicesService webServicesService;
        /// <summary>
        /// Filter text recorded at the moment of a selection. While FilterText still equals it,
        /// HasMatches and HasOffLineMatches report false so the result list stays closed; any
        /// change of FilterText clears it.
        /// </summary>
        private string selectedItemFilterText;
        private bool fillNumberOnSelection;
        /// <summary>
        /// Projection of contactsProvider.Contacts into ContactViewModel instances, built on the UI
        /// thread once the corporate sync has finished; it is null until then, so callers check for
        /// null first.
        /// </summary>
        private ReadOnlyLinkedCollection<IContact, ContactViewModel> filteredContacts;
        private FilteredContactGroupMemberViewModelCollectionView filteredContactsView;
        /// <summary>
        /// Last list handed out by PartialFilteredContacts; the next read diffs against it to
        /// decide which presence subscriptions to add or drop.
        /// </summary>
        private ListCollectionView partialFilteredContacts;
        private string filterText;
        /// <summary>
        /// One-shot debounce timer for Filter; it is replaced on each call and disposed by its own
        /// Elapsed handler.
        /// </summary>
        private Timer searchTimer;
        private bool separateResultsOnNumber;
        private ICommand cancelSelectionCommand;
        private ICommand filterCommand;
        private ICommand itemSelectedCommand;

        private IContact selectedContact;
        private bool dialOnSelection = true;
        private bool allowEmptyText;
        private bool hasError;
        private bool showDisplayNameInFilterText;
        /// <summary>
        /// Contacts to hide from the results; pushed into the filtered view now, or applied when
        /// the view is built.
        /// </summary>
        private IList<IContact> exclusionList = new List<IContact>();
        private bool subscribForPresence = true;
        /// <summary>
        /// Set from MinetOffLineCallMessage; decides which of HasMatches and HasOffLineMatches can
        /// be true.
        /// </summary>
        private bool isSipOffLineCallAllow = false;

        public event EventHandler SelectedItemChangedEvent;

        public ContactSearchViewModel(IContactActions contactActions, IContactsProvider contactsProvider, IViewModelFactory viewModelFactory, IWebServicesService webServicesService)
        {
            this.contactActions = contactActions;
            this.contactsProvider = contactsProvider;
            this.viewModelFactory = viewModelFactory;
            this.webServicesService = webServicesService;
            selectedContact = null;
            allowEmptyText = true;
            showDisplayNameInFilterText = false;

            // If the sync has already completed, the collection is built right away (still queued
            // to the UI thread). Otherwise construction waits for the sync message, and until then
            // FilteredContacts is null.
            if (this.contactsProvider.InitialCorporateContactsSyncComplete)
                HandleCorporateContactsSyncFinished(new CorporateContactsSyncFinishedMessage());
            else
                Messenger.Default.ThreadSafeRegister<CorporateContactsSyncFinishedMessage>(this, HandleCorporateContactsSyncFinished);

            Messenger.Default.ThreadSafeRegister<MinetOffLineCallMessage>(this, HandleMinetOffLineCallMessage);
            searchTimer = null;
        }

        public ICommand CancelSelectionCommand
        {
            get
            {
                if (cancelSelectionCommand == null)
                {
                    cancelSelectionCommand = new RelayCommand(() => { CancelSelection(); });
                }
                return cancelSelectionCommand;
            }
        }

        public ICommand FilterCommand
        {
            get
            {
                if (filterCommand == null)
                {
                    filterCommand = new RelayCommand(() => { Filter(); });
                }
                return filterCommand;
            }
        }

        public ICommand ItemSelectedCommand
        {
            get
            {
                if (itemSelectedCommand == null)
                    itemSelectedCommand = new RelayCommand<int>(ItemSelected);
                return itemSelectedCommand;
            }
        }

        public bool ShowDisplayNameInFilterText
        {
            get { return showDisplayNameInFilterText; }
            set
            {
                if (showDisplayNameInFilterText != value)
                {
                    showDisplayNameInFilterText = value;
                    RaisePropertyChanged("ShowDisplayNameInFilterText");
                }
            }
        }

        public bool DialOnSelection
        {
            get { return dialOnSelection; }
            set
            {
                if (dialOnSelection != value)
                {
                    dialOnSelection = value;
                    RaisePropertyChanged("DialOnSelection");
                }
            }
        }

        public bool FillNumberOnSelection
        {
            get { return fillNumberOnSelection; }
            set
            {
                if (fillNumberOnSelection != value)
                {
                    fillNumberOnSelection = value;
                    RaisePropertyChanged("FillNumberOnSelection");
                }
            }
        }

        public bool SeparateResultsOnNumber
        {
            get { return separateResultsOnNumber; }
            set
            {
                if (separateResultsOnNumber != value)
                {
                    separateResultsOnNumber = value;
                    RaisePropertyChanged("SeparateResultsOnNumber");
                }
            }
        }

        public bool SubscribForPresence
        {
            get { return subscribForPresence; }
            set
            {
                if (subscribForPresence != value)
                {
                    subscribForPresence = value;
                    RaisePropertyChanged("SubscribForPresence");
                }
            }
        }

        public string FilterText
        {
            get { return filterText; }
            set
            {
                // Clearing selectedItemFilterText on any real change re-enables the match flags
                // once the user edits the text after a selection. A null current value always
                // counts as a change.
                if (filterText == null || !filterText.Equals(value))
                {
                    filterText = value;
                    selectedItemFilterText = null;
                    RaisePropertyChanged("FilterText");
                }
            }
        }

        public FilteredContactGroupMemberViewModelCollectionView FilteredContacts
        {
            get
            {
                return filteredContactsView;
            }
        }

        /// <summary>
        /// True only when isSipOffLineCallAllow is set, the view has items and no selection has
        /// just been made; since HasMatches is false in that mode, at most one of the two flags is
        /// true.
        /// </summary>
        public bool HasOffLineMatches
        {
            get
            {
               
                // This also holds at startup, when both values are null, so no matches are
                // reported before any text is entered.
                if (selectedItemFilterText == FilterText)
                    return false;
                return isSipOffLineCallAllow &&  (FilteredContacts != null && FilteredContacts.Count > 0);
            }
        }

        public ListCollectionView PartialFilteredContacts
        {

            // The getter has side effects. Each read rebuilds the list and sends presence
            // subscribe or unsubscribe messages for the difference from the previous read, so it
            // runs on every PropertyChanged raised for it and on every ItemSelected.
            get
            {
                ListCollectionView previousContacts = partialFilteredContacts;
                ListCollectionView currentContacts = FilteredContacts;
                ListCollectionView sortedList;

                // With separated results the cached list also holds per-number rows. Only
                // ContactViewModel entries are kept, so the diff below compares contacts with
                // contacts.
                if (SeparateResultsOnNumber && previousContacts != null)
                {
                    sortedList = new ListCollectionView(new List<ContactViewModel>());
                    foreach (var item in previousContacts)
                    {
                        if (item is ContactViewModel)
                            sortedList.AddNewItem(item);
                    }

                    previousContacts = sortedList;
                }

                if (currentContacts != null)
                {
                    // Keeps at most MaxNumberItems contacts, in the view's current order.
                    var contactList = currentContacts.Cast<ContactViewModel>().ToList().Select(t => t).Take(MaxNumberItems);
                    currentContacts = new ListCollectionView(contactList.ToList());
                }

                if (SubscribForPresence)
                {
                    if (currentContacts != null && previousContacts != null)
                    {
                        // Set difference by equality: with previous {A,B,C} and current {B,C,D}, D
                        // is subscribed and A is unsubscribed, while B and C are left untouched.
                        var addedInPartialFilteredContacts = currentContacts.Cast<ContactViewModel>().ToList().Except(previousContacts.Cast<ContactViewModel>().ToList());

                        // add presence for item added in partialFilteredContacts
                        foreach (var dt in addedInPartialFilteredContacts)
                        {
                            Messenger.Default.ThreadSafeSend(new SubscribeForPresenceMessage("ContactSearchViewModel.PartialFilteredContacts1", dt.Contact));
                        }

                        // remove presence for item removed in partialFilteredContacts
                        var removedFromPartialFilteredContacts = previousContacts.Cast<ContactViewModel>().ToList().Except(currentContacts.Cast<ContactViewModel>().ToList());
                        foreach (var dt in removedFromPartialFilteredContacts)
                        {
                            Messenger.Default.ThreadSafeSend(new UnsubscribeForPresenceMessage("ContactSearchViewModel.PartialFilteredContacts", dt.Contact));
                        }


                    }
                    else if (currentContacts != null && previousContacts == null)
                    {
                        // With no previous list, every contact in the window is subscribed; when
                        // the current list is null nothing is sent.
                        foreach (ContactViewModel t in currentContacts)
                        {
                            Messenger.Default.ThreadSafeSend(new SubscribeForPresenceMessage("ContactSearchViewModel.PartialFilteredContacts2", t.Contact));
                        }
                    }

                }
                
                // Expansion happens after the presence diff, so only contacts are subscribed, not
                // their number rows.
                if (SeparateResultsOnNumber && currentContacts != null)
                    {
                        var groupMemberList = SeparateResultsOnNumberOperation(currentContacts.Cast<ContactViewModel>().ToList());
                        currentContacts = new ListCollectionView(groupMemberList.ToList());
                    }

                // Cached before returning so the next read diffs against this list; its number
                // rows are filtered out again at the top.
                partialFilteredContacts = currentContacts;
                // Only applied when there is more than one row; a single result keeps its current
                // position.
                if (partialFilteredContacts != null && partialFilteredContacts.Count > 1 && partialFilteredContacts.CurrentPosition != -1)
                    partialFilteredContacts.MoveCurrentTo(-1);

                return partialFilteredContacts;
            }
        }

        public bool HasMatches
        {
            get
            {
                // Hidden right after a selection, and always false while offline calls are
                // flagged, in which case HasOffLineMatches takes over.
                if (selectedItemFilterText == FilterText)
                    return false;
                else if (isSipOffLineCallAllow)
                    return false;
                return FilteredContacts != null && FilteredContacts.Count > 0;
            }
        }

        public bool PartialList
        {
            get
            {
                // True when the view holds at least MaxNumberItems items, meaning the shown window
                // may be truncated; 10 or more matches give true.
                return filteredContacts != null && (filteredContactsView.Count >= MaxNumberItems);
            }
        }

        public IContact SelectedContact
        {
            get { return selectedContact; }
            set
            {
                if (!ReferenceEquals(selectedContact, value))
                {
                    selectedContact = value;
                    RaisePropertyChanged("SelectedContact");
                }
            }
        }

        public bool AllowEmptyText
        {
            get
            {
                return this.allowEmptyText;
            }
            set
            {
                this.allowEmptyText = value;
                // Raises FilterText rather than AllowEmptyText, so bound validation re-runs the
                // indexer for the filter text under the new rule.
                RaisePropertyChanged("FilterText");
            }
        }

        public bool HasError
        {
            get
            {
                return this.hasError;
            }

            set
            {
                this.hasError = value;
            }
        }

        public IList<IContact> ExclusionList
        {
            get
            {
                return this.exclusionList;
            }
            set
            {
                if (this.exclusionList != value)
                {
                    this.exclusionList = value;
                    // If the view is not built yet, the list is applied when
                    // HandleCorporateContactsSyncFinished creates it.
                    if (this.FilteredContacts != null)
                        this.FilteredContacts.ExclusionList = this.exclusionList;
                    this.RaisePropertyChanged("ExclusionList");
                }
            }
        }

        #region IDataErrorInfo Members

        public string Error
        {
            get
            {
                return null;
            }
        }

        public string this[string name]
        {
            get
            {
                string errorValue = null;
                // hasError is reset on every lookup, whatever the property name, and set only by
                // the FilterText rule below; HasError therefore reports the result of the latest
                // lookup.
                this.hasError = false;
                switch (name)
                {
                    case "FilterText":
                        if (!AllowEmptyText && string.IsNullOrEmpty(this.FilterText))
                        {
                            this.hasError = true;
                            errorValue = LocalizationHelper.FindString("SeachTextValdiationEmpty");
                        }
                        break;

                    default:
                        break;
                }

                return errorValue;
            }
        }
        #endregion

        /// <summary>
        /// Clears the view's filter without touching FilterText, so the list shows everything while
        /// the text box keeps its content; then re-raises the list properties.
        /// </summary>
        public void CancelSelection()
        {
            if (FilteredContacts != null)
            {
                FilteredContacts.FilterText = string.Empty;
                FilteredContacts.Refresh();
            }

            NotifyListChanged();
        }

        public void Clear()
        {
            // Empties the bound text as well, then clears the view's filter and refreshes the list
            // properties through CancelSelection.
            FilterText = string.Empty;
            CancelSelection();
        }

        /// <summary>
        /// Flattens contacts into rows, each contact followed by one ContactNumberViewModel per
        /// phone: a contact with two phones yields three rows, and one without phones yields one
        /// row.
        /// </summary>
        public IList<IContactGroupMemberViewModel> SeparateResultsOnNumberOperation(IList<ContactViewModel> contactList)
        {

            var contactNumberList = new List<IContactGroupMemberViewModel>();

            foreach (var contactItem in contactList)
            {
                var contactViewModel = contactItem;
                contactNumberList.Add(contactViewModel);

                for (var i = 0; i < contactItem.Contact.Phones.Count; i++)
                {
                    var phoneItem = contactItem.Contact.Phones[i];
                    var numberViewModel = new ContactNumberViewModel(contactItem.Contact, contactItem.DisplayName, phoneItem);
                    contactNumberList.Add(numberViewModel);
                }

            }
            return contactNumberList;
        }
       
        /// <summary>
        /// Runs once per Filter call after the delay, on the UI thread, then disposes its timer.
        /// </summary>
        private void OnSearchTimer(Object source, ElapsedEventArgs e)
        {
            // The timer fires on a thread-pool thread, so all view work is queued to the UI
            // dispatcher.
            DispatcherHelper.RunAsync(
                () =>
                {
                    if (this.FilteredContacts != null)
                    {
                        // The database lookup runs only when it is enabled in settings and the
                        // filter text is non-empty, and it happens before Refresh.
                        if (ApplicationSettings.Default.SaveContactInDB)
                        {
                            if (filterText != null && filterText.Length > 0)
                            {
                                SearchContactOnTimerTick();
                            }

                        }

                        FilteredContacts.Refresh();
                    }
                    NotifyListChanged();
                    // Only the timer that raised this callback is disposed; if Filter has already
                    // replaced it, the newer timer is left running.
                    if (searchTimer != null && ReferenceEquals(searchTimer, source))
                    {
                        searchTimer.Dispose();
                        searchTimer = null;
                    }
                });
        }

        /// <summary>
        /// Debounces typing. The text is applied to the view at once, but the refresh waits until
        /// 250 ms pass without another Filter call: three calls 100 ms apart produce one refresh,
        /// 250 ms after the last. Does nothing until the view exists.
        /// </summary>
        private void Filter()
        {
            if (FilteredContacts != null)
            {
                FilteredContacts.FilterText = FilterText;
                if (searchTimer != null)
                {
                    searchTimer.Dispose();
                    searchTimer = null;
                }
                searchTimer = new System.Timers.Timer(250);
                searchTimer.Elapsed += new System.Timers.ElapsedEventHandler(OnSearchTimer);
                searchTimer.Enabled = true;
                searchTimer.AutoReset = false;
            }
        }

        private void HandleCorporateContactsSyncFinished(CorporateContactsSyncFinishedMessage message)
        {
            DispatcherHelper.RunAsync(
                () =>
                {

                    // Each provider contact is wrapped by the factory's CreateContactViewModel,
                    // with null as the first argument.
                    filteredContacts = new ReadOnlyLinkedCollection<IContact, ContactViewModel>(
                        contactsProvider.Contacts, member => this.viewModelFactory.CreateContactViewModel(null, member));

                    filteredContactsView = new FilteredContactGroupMemberViewModelCollectionView(this.filteredContacts);
                    // Applies any exclusion list that was set before the view existed.
                    filteredContactsView.ExclusionList = this.exclusionList;
                    RaisePropertyChanged("FilteredContacts");
                });
        }

        private void SearchContactOnTimerTick()
        {
            ObservableCollection<IContact> contactLists = null;
            var sqlcontactProvider = new SQLContactProvider(ApplicationSettings.Default.ContactDBPath, ApplicationSettings.Default.ContactDBName, ApplicationSettings.Default.ContactTable);
            contactLists = new ObservableCollection<IContact>(sqlcontactProvider.SearchContactByPhoneNo(filterText, ApplicationSettings.Default.ContactTable));
            contactLists.ForEach(x =>
            {
                // A database hit is added only if no provider contact has the same UUID. Contacts
                // is re-read for each hit, so duplicate UUIDs within the results are added once.
                var item = contactsProvider.Contacts.ToList().Where(t => t != null && t.UUID.Equals(x.UUID)).FirstOrDefault();
                if (item == null)
                {
                    contactsProvider.Contacts.Add(x);
                }
            });
            RaisePropertyChanged("FilteredContacts");
            sqlcontactProvider.Dispose();
        }

        private void ItemSelected(int selectedIndex)
        {
            ListCollectionView filteredContactsCollection = new ListCollectionView(new List<ContactViewModel>());
            // Reading PartialFilteredContacts here rebuilds the rows and may send presence
            // messages; the index is resolved against the freshly built list.
            filteredContactsCollection = PartialFilteredContacts;
           
            if (this.HasMatches || this.HasOffLineMatches)
            {
                // Out-of-range indexes, including -1, skip the selection and only reach
                // NotifyListChanged.
                if (selectedIndex >= 0 && selectedIndex < filteredContactsCollection.Count)
                {
                    var item = filteredContactsCollection.GetItemAt(selectedIndex) as IContactGroupMemberViewModel;
                    if (item == null)
                    {
                        return;
                    }
                    IContact contact = null;
                    IPhone phone = null;
                    var displayName = string.Empty;

                    // A contact row uses the contact's DefaultPhone; a number row uses the row's
                    // own DefaultPhone.
                    var contactModel = item as ContactViewModel;
                    if (contactModel != null)
                    {
                        contact = contactModel.UnderlyingObject as IContact;
                        if (contact != null)
                        {
                            phone = contact.DefaultPhone;
                        }
                        displayName = contactModel.DisplayName;
                    }
                    else if (item is ContactNumberViewModel)
                    {
                        contact = (item as ContactNumberViewModel).UnderlyingObject as IContact;
                        phone = (item as ContactNumberViewModel).DefaultPhone;
                        displayName = (item as ContactNumberViewModel).DisplayName;
                    }

                    SelectedContact = contact;
                    // Text after selection: the display name if ShowDisplayNameInFilterText is
                    // set, otherwise the phone number, or the display name when there is no phone.
                    // A contact "Ann" with number 100 gives "100" by default.
                    if (ShowDisplayNameInFilterText)
                        FilterText = displayName;
                    else if (phone != null)
                        FilterText = phone.Number;
                    else
                        FilterText = displayName;

                    // Dialing and number fill both need a phone; FillNumberOnSelection overwrites
                    // the text chosen above with the number.
                    if (phone != null)
                    {
                        if (this.DialOnSelection)
                            contactActions.Call(contact, phone, false);

                        if (this.FillNumberOnSelection)
                            FilterText = phone.Number;
                    }

                    // Recorded after all FilterText writes, because each write clears
                    // selectedItemFilterText; this keeps the match flags false until the text
                    // changes again.
                    this.selectedItemFilterText = FilterText;
                    // Raised only when a row was resolved to an item and the filter text was
                    // updated.
                    RaiseSelectedItemChanged(EventArgs.Empty);
                }
            }
            
            NotifyListChanged();
        }

        /// <summary>
        /// Raising PartialFilteredContacts makes bindings re-read that getter, which recomputes the
        /// window and its presence subscriptions.
        /// </summary>
        private void NotifyListChanged()
        {
            RaisePropertyChanged("FilteredContacts");
            RaisePropertyChanged("HasMatches");
            RaisePropertyChanged("HasOffLineMatches");
            RaisePropertyChanged("PartialList");
            RaisePropertyChanged("PartialFilteredContacts");
        }

        private void RaiseSelectedItemChanged(EventArgs e)
        {
            if (this.SelectedItemChangedEvent != null)
            {
                this.SelectedItemChangedEvent(this, e);
            }
        }

        private void HandleMinetOffLineCallMessage(MinetOffLineCallMessage message)
        {
            // The stored flag is the negation of the message's IsSipOffLineCallAllow. No
            // notification is raised, so the match flags update on the next NotifyListChanged.
            isSipOffLineCallAllow = (message.IsSipOffLineCallAllow ) ? false : true;
        }
    }
}
