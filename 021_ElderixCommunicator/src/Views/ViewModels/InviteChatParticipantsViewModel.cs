/*
 * Backs a dialog where the user builds a list of contacts to invite into an existing chat room.
 * Contacts reach the invite list from the search control, either through its selection event or
 * the add command, or by drag and drop. Each contact is wrapped in a new ContactViewModel, kept in
 * a thread-safe observable collection and shown through a view sorted by display name. On Okay,
 * the listed contacts who are not already room participants are invited at once if the room is
 * active, or queued on the room if it is not, and the window closes with true. Cancel closes it
 * with false, and closing sends a presence unsubscribe for every item in SubscribeItems.
 */
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using GalaSoft.MvvmLight.Messaging;
using Elderix.Communicator.Collections;
using Elderix.Communicator.DataProviders;
using Elderix.Communicator.ExtensionMethods;
using Elderix.Communicator.Messaging;
using Elderix.Communicator.Models;
using Elderix.Windows.Behaviors;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Shell;

namespace Elderix.Communicator.Views.ViewModels
{
    /// <summary>
    /// Implements IKeyedInstanceViewModel through Key, which is built from the chat room ID, so
    /// every invite window for the same room produces the same key string.
    /// </summary>
    public class InviteChatParticipantsViewModel : WindowViewModel, IKeyedInstanceViewModel
    {
        #region Private Fields

        /// <summary>
        /// Contact actions.
        /// </summary>
        private readonly IContactActions contactActions;

        private readonly IContactsProvider contactsProvider;
        /// <summary>
        /// Wraps each IContact in a new ContactViewModel, always passing null as the first
        /// argument, before it goes into the invite list.
        /// </summary>
        private readonly IViewModelFactory viewModelFactory;
        /// <summary>
        /// Supplies the ID used in Key and in invite messages, and the Participants and Status that
        /// InviteParticipants checks before sending.
        /// </summary>
        private readonly ChatRoom chatRoom;

        /// <summary>
        /// The AddParticipantToInviteList command.
        /// </summary>
        private ICommand addParticipantToInviteListCommand;

        /// <summary>
        /// The Cancel command.
        /// </summary>
        private ICommand cancelCommand;

        /// <summary>
        /// Contacts List
        /// </summary>
        private ListCollectionView contactsView;

        /// <summary>
        /// Contacts already in the chat session
        /// </summary>
        private IList<IContact> excludedContacts;

        /// <summary>
        /// The Okay command.
        /// </summary>
        private ICommand okayCommand;

        /// <summary>
        /// Collection of contacts that have been invited
        /// </summary>
        private ThreadSafeObservableCollection<ContactViewModel> inviteContacts;

        /// <summary>
        /// The RemoveContact command.
        /// </summary>
        private ICommand removeContactCommand;

        /// <summary>
        /// The RemoveSelectedContact command.
        /// </summary>
        private ICommand removeSelectedContactsCommand;

        /// <summary>
        /// The search control's viewmodel
        /// </summary>
        private ContactSearchViewModel searchViewModel;

        /// <summary>
        /// The selected contact.
        /// </summary>
        private IList<ContactViewModel> selectedItems;

        /// <summary>
        /// The subscribe for presence command.
        /// </summary>
        private ICommand subscribeForPresenceCommand;

        /// <summary>
        /// The unsubscribe for presence command.
        /// </summary>
        private ICommand unsubscribeForPresenceCommand;

        /// <summary>
        /// Items that this view is actively subscribed to presence for.
        /// </summary>
        private IList<ContactViewModel> subscribeItems;

        /// <summary>
        /// Backing value for FilterText; the setter refreshes contactsView only when the text
        /// actually changes.
        /// </summary>
        private string filterText;

        #endregion Private Fields

        #region Public Constructors

        /// <summary>
        /// Configures the search control, wires the drop target, and then creates the invite
        /// collection and its view; every member that touches inviteContacts or contactsView
        /// depends on that last step.
        /// </summary>
        public InviteChatParticipantsViewModel(IContactsProvider contactsProvider, IContactActions contactActions, IViewModelFactory viewModelFactory, ContactSearchViewModel searchViewModel, IList<IContact> excludedContacts, ChatRoom chatRoom)
        {
            this.contactsProvider = contactsProvider;
            this.contactActions = contactActions;
            this.viewModelFactory = viewModelFactory;
            this.SearchViewModel = searchViewModel;
            this.excludedContacts = excludedContacts;
            this.chatRoom = chatRoom;

            // Dialing on selection is turned off; a search selection only feeds the invite list
            // through HandleSearchResultSelectedItemChanged, which is wired below.
            SearchViewModel.DialOnSelection = false;
            SearchViewModel.ShowDisplayNameInFilterText = true;
            // The search hides the contacts passed in as excludedContacts; later additions and
            // removals go through SearchViewModel.ExclusionList.
            SearchViewModel.ExclusionList = this.excludedContacts;
            SearchViewModel.FilterText = string.Empty;
            SearchViewModel.SelectedItemChangedEvent += HandleSearchResultSelectedItemChanged;

            // Both lists start empty, so RemoveSelectedContacts and OnWindowClose can enumerate
            // them before the view supplies replacements.
            this.selectedItems = new List<ContactViewModel>();
            this.subscribeItems = new List<ContactViewModel>();

            // GetContentProviderDropEffects decides whether a dragged contact is accepted, and
            // DropContentProvider adds it once it is dropped.
            this.ContentProviderDropTarget = new DropTarget<ContactViewModel>(GetContentProviderDropEffects, DropContentProvider);
            RaisePropertyChanged("ContentProviderDropTarget");

            this.InitializeContacts();
        }

        #endregion Public Constructors


        #region Public Properties

        /// <summary>
        /// Gets the AddParticipantToList command.
        /// </summary>
        public ICommand AddParticipantToInviteListCommand
        {
            get
            {
                // Created on first access and cached, so every binding gets the same command
                // instance.
                if (this.addParticipantToInviteListCommand == null)
                {
                    this.addParticipantToInviteListCommand = new RelayCommand(this.AddParticipantsToInviteList);
                }

                return this.addParticipantToInviteListCommand;
            }
        }

        /// <summary>
        /// Gets a value indicating whether the ok button is enabled
        /// </summary>
        public bool CanInvite
        {
            // Counts the items in the sorted view over inviteContacts; with nobody listed it is
            // false, which also disables OkayCommand.
            get { return contactsView.Count > 0; }
        }

        /// <summary>
        /// Gets the contact actions.
        /// </summary>
        /// <value>
        /// The contact actions.
        /// </value>
        public IContactActions ContactActions
        {
            get
            {
                return this.contactActions;
            }
        }

        /// <summary>
        /// Exposes the invite list sorted by DisplayName; InitializeContacts sets it up.
        /// </summary>
        public ICollectionView ContactsView
        {
            get { return contactsView; }
        }

        /// <summary>
        /// Gets the drop target for a content provider
        /// </summary>
        public IDropTarget ContentProviderDropTarget { get; private set; }

        #region CancelCommand

        /// <summary>
        /// Gets the Cancel command.
        /// </summary>
        public ICommand CancelCommand
        {
            get
            {
                if (this.cancelCommand == null)
                {
                    this.cancelCommand = new RelayCommand(() => this.CancelInviteParticipants());
                }

                return this.cancelCommand;
            }
        }

        #endregion CancelCommand

        /// <summary>
        /// Gets or sets the input text used to filter the UI items.
        /// </summary>
        public string FilterText
        {
            get
            {
                return this.filterText;
            }

            set
            {
                // Refresh makes the view re-evaluate its sort and any filter set on it.
                if (value != this.filterText)
                {
                    this.filterText = value;
                    this.RaisePropertyChanged("FilterText");
                    this.contactsView.Refresh();
                }
            }
        }

        /// <summary>
        /// Returns list of contacts to invite
        /// </summary>
        public IList<IContact> InviteContacts 
        {
            // Builds a new list on each call by taking the Contact of each view model in insertion
            // order rather than sorted order; duplicates are kept.
            get
            {
                IList<IContact> inviteContactsList = new List<IContact>();
                foreach (ContactViewModel viewModel in inviteContacts)
                {
                    inviteContactsList.Add(viewModel.Contact);
                }
                return inviteContactsList;
            }
        }

        /// <summary>
        /// Gets a value indicating whether the contact selected in the search can be invited to chat
        /// </summary>
        public bool IsSelectedContactIMAvailiable
        {
            // Returns true only when a contact is selected, is not already invited, is not already
            // in the room, has a usable IM status, has a presence provider and is not peered as
            // Network.
            get
            {
                // Check if no contact is selected in search UI
                var selectedContact = this.searchViewModel.SelectedContact;
                if (selectedContact == null)
                {
                    return false;
                }

                // Check if selected contact is already added to invite list
                var selectedItemInInviteContacts = this.inviteContacts.Where(c => c.Contact.UUID == selectedContact.UUID).FirstOrDefault();
                if (selectedItemInInviteContacts != null)
                {
                    return false;
                }

                // Check if selected contact is already a participant in chat room
                var selectedItemInExcludedContacts = this.excludedContacts.Where(c => c.UUID == selectedContact.UUID).FirstOrDefault();
                if (selectedItemInExcludedContacts != null)
                {
                    return false;
                }

                // For example, a contact whose IMStatus is Pending gives false here, even if it
                // appears in neither list.
                var status = selectedContact.CommunicatorPresence.UserStatus.IMStatus;
                bool isIMOffline = status == IMStatuses.Blocked || status == IMStatuses.NotAvailable || status == IMStatuses.Pending;
                return !isIMOffline &&
                         selectedContact.CommunicatorPresence.PresenceProvider != PresenceProvider.NONE &&
                         selectedContact.PeeringType != PeeringType.Network;
            }
        }

        /// <summary>
        /// Gets the key.
        /// </summary>
        public string Key
        {
            get
            {
                // For a room whose ID is 42, the key is "InviteParticipants 42".
                return "InviteParticipants " + this.chatRoom.ID;
            }
        }

        /// <summary>
        /// Gets the Okay command.
        /// </summary>
        public ICommand OkayCommand
        {
            get
            {
                if (this.okayCommand == null)
                {
                    // The can-execute predicate is tied to CanInvite, so Okay is unavailable while
                    // the invite list is empty.
                    this.okayCommand = new RelayCommand(() => this.InviteParticipants(), () => this.CanInvite);
                }

                return this.okayCommand;
            }
        }

        /// <summary>
        /// Gets the RemoveContact command.
        /// </summary>
        public ICommand RemoveContactCommand
        {
            get
            {
                if (this.removeContactCommand == null)
                {
                    // The generic RelayCommand passes the command parameter through as the
                    // ContactViewModel to remove.
                    this.removeContactCommand = new RelayCommand<ContactViewModel>(this.RemoveContact);
                }

                return this.removeContactCommand;
            }
        }

        /// <summary>
        /// Gets the RemoveSelectedContacts command.
        /// </summary>
        public ICommand RemoveSelectedContactsCommand
        {
            get
            {
                if (this.removeSelectedContactsCommand == null)
                {
                    this.removeSelectedContactsCommand = new RelayCommand(() => this.RemoveSelectedContacts());
                }

                return this.removeSelectedContactsCommand;
            }
        }

        /// <summary>
        /// Gets the search control's viewmodel
        /// </summary>
        public ContactSearchViewModel SearchViewModel
        {
            get
            {
                return this.searchViewModel;
            }

            set
            {
                if (this.searchViewModel != value)
                {
                    this.searchViewModel = value;
                    this.RaisePropertyChanged("SearchViewModel");
                }
            }
        }

        /// <summary>
        /// Gets the selected contact.
        /// </summary>
        /// <value>
        /// The selected contact.
        /// </value>
        public IList<ContactViewModel> SelectedItems
        {
            get
            {
                return this.selectedItems;
            }

            set
            {
                if (this.selectedItems != value)
                {
                    this.selectedItems = value;
                    this.RaisePropertyChanged("SelectedItems");
                }
            }
        }

        /// <summary>
        /// Gets the SubscribeForPresence command.
        /// </summary>
        public ICommand SubscribeForPresenceCommand
        {
            get
            {
                if (this.subscribeForPresenceCommand == null)
                {
                    // The can-execute predicate rejects a null view model or one without a
                    // Contact.
                    this.subscribeForPresenceCommand = new RelayCommand<ContactViewModel>(this.SubscribeForPresence, this.CanSubscribeForPresence);
                }

                return this.subscribeForPresenceCommand;
            }
        }

        /// <summary>
        /// Gets the UnsubscribeForPresence command.
        /// </summary>
        public ICommand UnsubscribeForPresenceCommand
        {
            get
            {
                if (this.unsubscribeForPresenceCommand == null)
                {
                    this.unsubscribeForPresenceCommand = new RelayCommand<ContactViewModel>(this.UnsubscribeForPresence, this.CanUnsubscribeForPresence);
                }

                return this.unsubscribeForPresenceCommand;
            }
        }

        /// <summary> 
        /// Gets the view models that provides presence subscription by view.
        /// </summary>
        public IList<ContactViewModel> SubscribeItems
        {
            get
            {
                return this.subscribeItems;
            }

            set
            {
                if (this.subscribeItems != value)
                {
                    this.subscribeItems = value;
                    this.RaisePropertyChanged("SubscribeItems");
                }
            }
        }

        #endregion Public Properties

        #region Protected Methods
        /// <summary>
        /// Runs the base close handling first, then sends one unsubscribe message per item in
        /// SubscribeItems, tagged with this method's name. Contacts subscribed through
        /// SubscribeForPresenceCommand are covered only if they also appear in SubscribeItems.
        /// </summary>
        protected override void OnWindowClose()
        {
            base.OnWindowClose();

            //Unsubscribe all the items that this view had been subscribed for.
            foreach (ContactViewModel contact in this.SubscribeItems)
            {
                Messenger.Default.ThreadSafeSend(
                    new UnsubscribeForPresenceMessage("InviteChatParticipantsViewModel.OnWindowClose", contact.Contact));
            }
        }

        #endregion Protected Methods

        #region Private Methods
        /// <summary>
        /// Ignores null; otherwise it wraps the dropped contact in a new view model. Unlike the
        /// search path, it neither checks UUIDs nor touches ExclusionList.
        /// </summary>
        private void DropContentProvider(ContactViewModel contentProvider, DragEventArgs e)
        {
            if (contentProvider != null)
            {
                inviteContacts.Add(viewModelFactory.CreateContactViewModel(null, contentProvider.Contact));
            }
        }

        /// <summary>
        /// A null contact or one in excludedContacts gives None, and a contact that contactActions
        /// says can chat gives Move. Membership here uses the list's own equality, not UUIDs.
        /// </summary>
        private DragDropEffects GetContentProviderDropEffects(ContactViewModel contentProvider)
        {
            if (contentProvider != null && excludedContacts.Contains(contentProvider.Contact))
            {
                return DragDropEffects.None;
            }

            if (contentProvider != null)
            {
                if (contactActions.CanChat(new List<IContact> { contentProvider.Contact }))
                {
                    return DragDropEffects.Move;
                }
            }

            return DragDropEffects.None;
        }
        #endregion Private Methods

        #region AddParticipantsToInviteList Method

        /// <summary>
        /// Adds the participants to conference list.
        /// </summary>
        private void AddParticipantsToInviteList()
        {
            // Adds the contact the search has selected, if it can be invited, then clears the
            // search.
            if (this.IsSelectedContactIMAvailiable)
            {
                // Uses the same availability check as the selection handler, so unavailable or
                // already listed contacts are silently skipped.
                inviteContacts.Add(viewModelFactory.CreateContactViewModel(null, this.searchViewModel.SelectedContact));
            }

            // The search is cleared whether or not a contact was added.
            searchViewModel.Clear();
        }

        #endregion AddParticipantsToInviteList Method
        
        #region CancelInviteParticipants Method

        /// <summary>
        /// Cancel the group chat.
        /// </summary>
        private void CancelInviteParticipants()
        {
            // Passing false tells the window owner the dialog was dismissed without inviting
            // anyone.
            this.RaiseCloseRequest(false);
        }

        #endregion CancelInviteParticipants Method

        /// <summary>
        /// Shared by the command's can-execute check and by SubscribeForPresence itself, so a
        /// direct call with a null view model or contact does nothing.
        /// </summary>
        private bool CanSubscribeForPresence(ContactViewModel viewModel)
        {
            if (viewModel == null || viewModel.Contact == null)
            {
                return false;
            }

            return true;
        }

        private bool CanUnsubscribeForPresence(ContactViewModel viewModel)
        {
            if (viewModel == null || viewModel.Contact == null)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Handles change in selected search result, since presence is subscribed by the view.
        /// </summary>
        private void HandleSearchResultSelectedItemChanged(object source, EventArgs e)
        {
            // The IsSelectedContactIMAvailiable check rejects duplicates and contacts already in
            // the room before anything is added.
            if (SearchViewModel.SelectedContact != null && IsSelectedContactIMAvailiable)
            {
                var viewModel = viewModelFactory.CreateContactViewModel(null, SearchViewModel.SelectedContact);
                // Sets Contact explicitly on the new view model, using the same contact that was
                // passed to the factory.
                viewModel.Contact = SearchViewModel.SelectedContact;

                inviteContacts.Add(viewModel);

                // Adding to the exclusion list stops the search from offering this contact again
                // until RemoveContact or RemoveSelectedContacts takes it out.
                SearchViewModel.ExclusionList.Add(SearchViewModel.SelectedContact);
                SearchViewModel.FilterText = String.Empty;
                // Resetting the filter text and selection leaves the search ready for the next
                // pick.
                SearchViewModel.CancelSelection();
            }
        }

        #region InitializeContacts Method

        /// <summary>
        /// Creates the invite collection and a view that sorts by DisplayName, so entries added as
        /// "Bea" then "Al" are shown as Al, Bea.
        /// </summary>
        private void InitializeContacts()
        {
            this.inviteContacts = new ThreadSafeObservableCollection<ContactViewModel>();
            this.contactsView = new ListCollectionView(inviteContacts);
            contactsView.SortDescriptions.Add(new SortDescription("DisplayName", ListSortDirection.Ascending));
            this.RaisePropertyChanged("ContactsView");
        }

        #endregion InitializeContacts Method

        #region InviteParticipants Method

        /// <summary>
        /// Handles the participants.
        /// </summary>
        private void InviteParticipants()
        {
            // Except compares by IContact equality and also drops duplicates; for an invite list
            // of A, B, B and participants A, the result is just B.
            var contactsToInvite = this.InviteContacts.Except(this.chatRoom.Participants.ToList()).ToList();
            if (contactsToInvite != null && contactsToInvite.Count > 0)
            {
                // When the room is not active, the invite is queued on the room's
                // PendingChatItemsQueue and a message carrying the room is sent; an active room
                // receives the invite message directly.
                if (this.chatRoom.Status != ChatRoomStatus.Active)
                {
                    this.chatRoom.PendingChatItemsQueue.Enqueue(new SendChatInviteMessage(this.chatRoom.ID, contactsToInvite));
                    Messenger.Default.ThreadSafeSend(new InstantMessageUCContactMessage(this.chatRoom));
                }
                else
                {
                    Messenger.Default.ThreadSafeSend(new SendChatInviteMessage(this.chatRoom.ID, contactsToInvite));
                }
            }

            // The window closes with true even when nothing was sent, for example when every
            // listed contact is already a participant.
            this.RaiseCloseRequest(true);
        }

        #endregion InviteParticipants Method

        #region RemoveContact Method

        /// <summary>
        /// Removes the specified contact.
        /// </summary>
        /// <param name="viewModel">The contact viewmodel.</param>
        private void RemoveContact(ContactViewModel viewModel)
        {
            if (viewModel != null)
            {
                // Removing from the exclusion list as well lets the search offer this contact
                // again.
                inviteContacts.Remove(viewModel);
                SearchViewModel.ExclusionList.Remove(viewModel.Contact);
            }
        }

        #endregion RemoveContact Method

        #region RemoveSelectedContacts Method

        /// <summary>
        /// Removes the selected contact.
        /// </summary>
        private void RemoveSelectedContacts()
        {
            // Copies SelectedItems first, so the loop is unaffected if the removals change that
            // list while it is being enumerated.
            var selectedList = new List<ContactViewModel>(SelectedItems);
            foreach (var contact in selectedList)
            {
                inviteContacts.Remove(contact);
                SearchViewModel.ExclusionList.Remove(contact.Contact);
            }
        }

        #endregion RemoveSelectedContacts Method

        /// <summary>
        /// Repeats the can-execute check because the method can be reached without going through
        /// the command.
        /// </summary>
        private void SubscribeForPresence(ContactViewModel viewModel)
        {
            if (!this.CanSubscribeForPresence(viewModel))
            {
                return;
            }

            Messenger.Default.ThreadSafeSend(
                new SubscribeForPresenceMessage("InviteChatParticipantsViewModel.SubscribeForPresence", viewModel.Contact));
        }

        /// <summary>
        /// Mirrors SubscribeForPresence and sends the unsubscribe message tagged with this method's
        /// name.
        /// </summary>
        private void UnsubscribeForPresence(ContactViewModel viewModel)
        {
            if (!this.CanUnsubscribeForPresence(viewModel))
            {
                return;
            }

            Messenger.Default.ThreadSafeSend(
                new UnsubscribeForPresenceMessage("InviteChatParticipantsViewModel.UnsubscribeForPresence", viewModel.Contact));
        }
    }
}
