/*
 * Drives a dialog that assembles participants and options and then starts a conference through the
 * collaboration actions. Participants come from the initial list, from the contact search, or from
 * drag and drop. They are held in a thread-safe collection and shown through a view sorted by
 * display name. Each added contact goes into the search's ExclusionList, which the
 * initial-participant and drop paths check to skip duplicates, and the account's own contact is in
 * that list from the start. Whether audio, video or web conferencing is allowed is asked of the
 * collaboration actions on each read, so the three flags are re-raised after every participant
 * change. IDataErrorInfo is implemented to report no errors.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Data;
using System.Windows.Input;
using Common.Logging;
using GalaSoft.MvvmLight.Command;
using GalaSoft.MvvmLight.Messaging;
using Elderix.Communicator.Collections;
using Elderix.Communicator.DataProviders;
using Elderix.Communicator.ExtensionMethods;
using Elderix.Communicator.Helpers;
using Elderix.Communicator.Messaging;
using Elderix.Communicator.Models;
using Elderix.Windows;
using Elderix.Windows.Behaviors;

namespace Elderix.Communicator.Views.ViewModels
{
    public class StartConferenceViewModel : WindowViewModel, IDataErrorInfo
    {
        private readonly ILog logger = LogManager.GetLogger<StartConferenceViewModel>();
        private readonly IAccountProvider accountProvider;
        private readonly ICollaborationActions collaborationActions;
        private readonly IContactActions contactActions;
        private readonly ILocalizedStringHelper localizedStringHelper;
        private readonly IViewModelFactory viewModelFactory;
        private readonly IMessageBoxHelper messageBoxHelper;
        /// <summary>
        /// The three Showing flags start true; their getters also hide every option while
        /// IsVidyoConference is set.
        /// </summary>
        private bool isShowingAudioConference = true;
        private bool isShowingVideoConference = true;
        private bool isShowingWebConference = true;
        private ICommand cancelCommand;
        private string departmentCode;
        private ThreadSafeObservableCollection<ContactViewModel> participants;
        private ICollectionView participantsView;
        private bool isAudioConference;
        private bool isVideoConference;
        private bool isWebConference;
        private bool isVidyoConference;
        private string projectCode;
        /// <summary>
        /// Nothing in this class adds to this list; its contents are filled through the
        /// SelectedParticipants getter and read by RemoveSelectedParticipants.
        /// </summary>
        private IList<ContactViewModel> selectedParticipants = new List<ContactViewModel>();
        /// <summary>
        /// Contacts that OnWindowClose unsubscribes from presence. It starts empty and is replaced
        /// only through the SubscribeItems setter.
        /// </summary>
        private IList<ContactViewModel> subscribeItems;
        private ICommand removeSelectedParticipantsCommand;
        private ContactSearchViewModel searchViewModel;
        private ICommand startCommand;
        private ICommand subscribeForPresenceCommand;
        private ICommand unsubscribeForPresenceCommand;
        private string topic;
        private string conferenceWindowTitle;

        /// <summary>
        /// Convenience constructor with no initial participants and a non-Vidyo conference.
        /// </summary>
        public StartConferenceViewModel(
            IAccountProvider accountProvider,
            IContactActions contactActions,
            ICollaborationActions collaborationActions,
            ILocalizedStringHelper localizedStringHelper,
            ContactSearchViewModel searchViewModel,
            IViewModelFactory viewModelFactory,
            IMessageBoxHelper messageBoxHelper)
            : this(accountProvider, contactActions, collaborationActions, localizedStringHelper, searchViewModel, viewModelFactory, null, messageBoxHelper, false)
        {
        }

        public StartConferenceViewModel(
            IAccountProvider accountProvider, 
            IContactActions contactActions,
            ICollaborationActions collaborationActions,
            ILocalizedStringHelper localizedStringHelper,
            ContactSearchViewModel searchViewModel,
            IViewModelFactory viewModelFactory,
            IEnumerable<IContact> initialParticipants,
            IMessageBoxHelper messageBoxHelper,
            bool vidyoConference)
        {
            this.accountProvider = accountProvider;
            this.contactActions = contactActions;
            this.collaborationActions = collaborationActions;
            this.localizedStringHelper = localizedStringHelper;
            this.searchViewModel = searchViewModel;
            this.viewModelFactory = viewModelFactory;
            this.messageBoxHelper = messageBoxHelper;

            subscribeItems = new List<ContactViewModel>();

            // Turns off DialOnSelection and subscribes to the search's selection event, which
            // HandleSearchResultSelectedItemChanged turns into a new participant.
            SearchViewModel.DialOnSelection = false;
            SearchViewModel.ShowDisplayNameInFilterText = true;
            SearchViewModel.SelectedItemChangedEvent += new EventHandler(HandleSearchResultSelectedItemChanged);

            // A fresh exclusion list seeded with the account's own contact, so the user cannot be
            // added through the initial list or by dropping.
            SearchViewModel.ExclusionList = new List<IContact>();
            SearchViewModel.ExclusionList.Add(this.accountProvider.AccountContact);

            ParticipantDropTarget = new DropTarget<ContactViewModel>(
                GetContentProviderDropEffects,
                DropContentProvider);

            participants = new ThreadSafeObservableCollection<ContactViewModel>();
            if (initialParticipants != null)
            {
                foreach (var initialParticipant in initialParticipants)
                {
                    // Contacts that cannot confer are skipped without notice. Duplicates are
                    // skipped because each added contact goes into ExclusionList: for example, [A,
                    // A, own contact] yields the single participant A.
                    if (this.collaborationActions.CanConferWithContact(initialParticipant))
                    {
                        var initialParticipantViewModel = this.viewModelFactory.CreateContactViewModel(null, initialParticipant);
                        if (!SearchViewModel.ExclusionList.Contains(initialParticipant))
                        {
                            participants.Add(initialParticipantViewModel);
                            SearchViewModel.ExclusionList.Add(initialParticipant);
                            RaisePropertyChanged("IsAudioConferenceAllowed");
                            RaisePropertyChanged("IsVideoConferenceAllowed");
                            RaisePropertyChanged("IsWebConferenceAllowed");
                        }
                    }
                }
            }

            // The sorted view sits over the raw collection, so the UI order follows DisplayName
            // and not the order in which participants were added.
            this.participantsView = new ListCollectionView(participants);
            participantsView.SortDescriptions.Add(new SortDescription("DisplayName", ListSortDirection.Ascending));

            if (this.accountProvider.CollaborationServerInfo != null)
            {
                // A code is preselected only when the server requires one and offers at least one;
                // otherwise DepartmentCode (and ProjectCode below) stays null.
                if (this.accountProvider.CollaborationServerInfo.IsDepartmentCodeRequired &&
                    this.accountProvider.CollaborationServerInfo.DepartmentCodes.Count > 0)
                {
                    DepartmentCode = this.accountProvider.CollaborationServerInfo.DepartmentCodes[0];
                }

                if (this.accountProvider.CollaborationServerInfo.IsProjectCodeRequired &&
                    this.accountProvider.CollaborationServerInfo.ProjectCodes.Count > 0)
                {
                    ProjectCode = this.accountProvider.CollaborationServerInfo.ProjectCodes[0];
                }
            }

            // Set through the property so IsVidyoConference and IsNotVidyoConference change
            // notifications are raised. The flag also picks which localized title key is used.
            IsVidyoConference = vidyoConference;
            if (IsVidyoConference)
            {
                ConferenceWindowTitle = this.localizedStringHelper.Get("ConferenceWindowStartHD");
            }
            else
            {
                ConferenceWindowTitle = this.localizedStringHelper.Get("ConferenceWindowStart");
            }
        }

        public ICommand CancelCommand
        {
            get
            {
                if (cancelCommand == null)
                {
                    cancelCommand = new RelayCommand(() =>
                    {
                        CancelConference();
                    });
                }

                return cancelCommand;
            }
        }

        public ICommand RemoveSelectedParticipantsCommand
        {
            get
            {
                if (removeSelectedParticipantsCommand == null)
                {
                    removeSelectedParticipantsCommand = new RelayCommand(() =>
                    {
                        RemoveSelectedParticipants();
                    });
                }

                return removeSelectedParticipantsCommand;
            }
        }

        public ICommand StartCommand
        {
            get
            {
                if (startCommand == null)
                {
                    startCommand = new RelayCommand(() =>
                    {
                        StartConference();
                    }, () =>
                    {
                        // CanStartConference is the CanExecute check; StartConference checks it
                        // again before acting.
                        return CanStartConference();
                    });
                }

                return startCommand;
            }
        }

        public ICommand SubscribeForPresenceCommand
        {
            get
            {
                if (subscribeForPresenceCommand == null)
                {
                    subscribeForPresenceCommand = new RelayCommand<ContactViewModel>(SubscribeForPresence, CanSubscribeForPresence);
                }

                return subscribeForPresenceCommand;
            }
        }

        public ICommand UnsubscribeForPresenceCommand
        {
            get
            {
                if (unsubscribeForPresenceCommand == null)
                {
                    unsubscribeForPresenceCommand = new RelayCommand<ContactViewModel>(UnsubscribeForPresence, CanUnsubscribeForPresence);
                }

                return unsubscribeForPresenceCommand;
            }
        }

        public IAccountProvider AccountProvider
        {
            get
            {
                return accountProvider;
            }
        }

        public IContactActions ContactActions
        {
            get
            {
                return contactActions;
            }
        }

        public string DepartmentCode
        {
            get
            {
                return departmentCode;
            }
            set
            {
                if (departmentCode != value)
                {
                    departmentCode = value;
                    RaisePropertyChanged("DepartmentCode");
                }
            }
        }

        /// <summary>
        /// Always null; together with the indexer below, IDataErrorInfo never reports a validation
        /// error.
        /// </summary>
        public string Error
        {
            get
            {
                return null;
            }
        }

        public ICollectionView Participants
        {
            get
            {
                // Exposes the sorted view rather than the underlying collection; changes go
                // through the private participants field.
                return participantsView;
            }
        }

        public bool IsAudioConference
        {
            get
            {
                return isAudioConference;
            }
            set
            {
                if (isAudioConference != value)
                {
                    isAudioConference = value;
                    RaisePropertyChanged("IsAudioConference");
                }
            }
        }

        public bool IsAudioConferenceAllowed
        {
            get
            {
                // Evaluated on every read against the current participant contacts, with nothing
                // cached. This is why each add or remove raises this property and the two related
                // ones.
                return collaborationActions.IsAudioConferenceAllowed(GetParticipantContacts());
            }
        }

        public bool IsVideoConference
        {
            get
            {
                return isVideoConference;
            }
            set
            {
                if (isVideoConference != value)
                {
                    isVideoConference = value;
                    RaisePropertyChanged("IsVideoConference");
                }
            }
        }

        public bool IsVideoConferenceAllowed
        {
            get
            {
                return collaborationActions.IsVideoConferenceAllowed(GetParticipantContacts());
            }
        }

        public bool IsWebConference
        {
            get
            {
                return isWebConference;
            }
            set
            {
                if (isWebConference != value)
                {
                    isWebConference = value;
                    RaisePropertyChanged("IsWebConference");
                }
            }
        }

        public bool IsWebConferenceAllowed
        {
            get
            {
                return collaborationActions.IsWebConferenceAllowed(GetParticipantContacts());
            }
        }

        public bool IsShowingAudioConference
        {
            get
            {
                // Visible only when its own flag is true and this is not a Vidyo conference.
                return isShowingAudioConference && !isVidyoConference;
            }
            set
            {
                if (isShowingAudioConference != value)
                {
                    isShowingAudioConference = value;
                    RaisePropertyChanged("IsShowingAudioConference");
                }
            }
        }

        public bool IsShowingVideoConference
        {
            get
            {
                return isShowingVideoConference && !isVidyoConference;
            }
            set
            {
                if (isShowingVideoConference != value)
                {
                    isShowingVideoConference = value;
                    RaisePropertyChanged("IsShowingVideoConference");
                }
            }
        }

        public bool IsShowingWebConference
        {
            get
            {
                return isShowingWebConference && !isVidyoConference;
            }
            set
            {
                if (isShowingWebConference != value)
                {
                    isShowingWebConference = value;
                    RaisePropertyChanged("IsShowingWebConference");
                }
            }
        }

        public bool IsVidyoConference
        {
            get
            {
                return isVidyoConference;
            }
            set
            {
                if (isVidyoConference != value)
                {
                    isVidyoConference = value;
                    // IsNotVidyoConference is derived from the same field, so its change is raised
                    // here as well.
                    RaisePropertyChanged("IsNotVidyoConference");
                    RaisePropertyChanged("IsVidyoConference");
                }
            }
        }

        public bool IsNotVidyoConference
        {
            get
            {
                return !isVidyoConference;
            }
        }

        public string LocalContactUUID
        {
            get
            {
                return accountProvider.AccountInfo.ContactID;
            }
        }

        /// <summary>
        /// Assigned once in the constructor with this class's drop-effect and drop handlers.
        /// </summary>
        public IDropTarget ParticipantDropTarget
        {
            get;
            private set;
        }

        public string ProjectCode
        {
            get
            {
                return projectCode;
            }
            set
            {
                if (projectCode != value)
                {
                    projectCode = value;
                    RaisePropertyChanged("ProjectCode");
                }
            }
        }

        public ContactSearchViewModel SearchViewModel
        {
            get
            {
                return searchViewModel;
            }
            set
            {
                if (searchViewModel != value)
                {
                    searchViewModel = value;
                    RaisePropertyChanged("SearchViewModel");
                }
            }
        }

        public IList<ContactViewModel> SelectedParticipants
        {
            get
            {
                return selectedParticipants;
            }
        }

        public string Topic
        {
            get
            {
                return topic;
            }
            set
            {
                if (topic != value)
                {
                    topic = value;
                    RaisePropertyChanged("Topic");
                }
            }
        }

        public string ConferenceWindowTitle
        {
            get
            {
                return conferenceWindowTitle;
            }
            set
            {
                if (conferenceWindowTitle != value)
                {
                    conferenceWindowTitle = value;
                    RaisePropertyChanged("ConferenceWindowTitle");
                }
            }
        }

        public IList<ContactViewModel> SubscribeItems
        {
            get
            {
                return subscribeItems;
            }

            set
            {
                if (subscribeItems != value)
                {
                    subscribeItems = value;
                    RaisePropertyChanged("SubscribeItems");
                }
            }
        }

        public string this[string propertyName]
        {
            get
            {
                // Returns null for every property name, so no binding on this view model shows a
                // validation error.
                return null;
            }
        }

        protected override void OnWindowClose()
        {
            // The base close handling runs first, then one unsubscribe message is sent per entry
            // of SubscribeItems. The entries are not removed from the list.
            base.OnWindowClose();

            foreach (var subscribeItem in SubscribeItems)
            {
                Messenger.Default.ThreadSafeSend(
                    new UnsubscribeForPresenceMessage("StartConferenceViewModel.OnWindowClose", subscribeItem.Contact));
            }
        }

        private void CancelConference()
        {
            RaiseCloseRequest();
        }

        /// <summary>
        /// Needs at least one mode selected, with Vidyo counting as a mode, and at least one
        /// participant. For example, IsVidyoConference true with no other mode and two participants
        /// gives true, while any modes with zero participants give false.
        /// </summary>
        private bool CanStartConference()
        {
            if (!IsAudioConference &&
                !IsVideoConference &&
                !IsWebConference &&
                !isVidyoConference)
            {
                return false;
            }

            if (participants.Count <= 0)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Applies the same checks as GetContentProviderDropEffects, so a drop is accepted only
        /// where the drag showed Move. A new ContactViewModel is created from the dropped contact
        /// instead of reusing the dragged instance.
        /// </summary>
        private void DropContentProvider(ContactViewModel contentProvider, DragEventArgs e)
        {
            if (contentProvider != null && !SearchViewModel.ExclusionList.Contains(contentProvider.Contact))
            {
                if (contentProvider != null)
                {
                    if (collaborationActions.CanConferWithContact(contentProvider.Contact))
                    {
                        participants.Add(viewModelFactory.CreateContactViewModel(null, contentProvider.Contact));
                        SearchViewModel.ExclusionList.Add(contentProvider.Contact);
                        RaisePropertyChanged("IsAudioConferenceAllowed");
                        RaisePropertyChanged("IsVideoConferenceAllowed");
                        RaisePropertyChanged("IsWebConferenceAllowed");
                    }
                }
            }
        }

        /// <summary>
        /// Builds a new list on each call and skips participants whose Contact is null. It feeds
        /// both the allowed-mode checks and StartConference.
        /// </summary>
        private IList<IContact> GetParticipantContacts()
        {
            IList<IContact> contacts = new List<IContact>();
            foreach (var participant in participants)
            {
                if (participant.Contact != null)
                {
                    contacts.Add(participant.Contact);
                }
            }

            return contacts;
        }

        /// <summary>
        /// Move only for a non-null contact that is not yet excluded and can confer; None in every
        /// other case, including a null provider.
        /// </summary>
        private DragDropEffects GetContentProviderDropEffects(ContactViewModel contentProvider)
        {
            if (contentProvider != null && !SearchViewModel.ExclusionList.Contains(contentProvider.Contact))
            {
                if (contentProvider != null)
                {
                    if (collaborationActions.CanConferWithContact(contentProvider.Contact))
                    {
                        return DragDropEffects.Move;
                    }
                }
            }

            return DragDropEffects.None;
        }

        private void HandleSearchResultSelectedItemChanged(object source, EventArgs e)
        {
            // Nothing happens when the selection is cleared, which CancelSelection below may also
            // trigger.
            if (SearchViewModel.SelectedContact != null)
            {
                ContactViewModel newParticipant = viewModelFactory.CreateContactViewModel(
                    null, SearchViewModel.SelectedContact);
                participants.Add(newParticipant);

                // Clears the filter and selection so the search is ready for the next pick.
                SearchViewModel.FilterText = string.Empty;
                SearchViewModel.CancelSelection();

                SearchViewModel.ExclusionList.Add(SearchViewModel.SelectedContact);

                RaisePropertyChanged("IsAudioConferenceAllowed");
                RaisePropertyChanged("IsVideoConferenceAllowed");
                RaisePropertyChanged("IsWebConferenceAllowed");
            }
        }

        private void RemoveSelectedParticipants()
        {
            // Iterates over a snapshot, so changes made to SelectedParticipants while participants
            // are removed do not disturb the loop.
            IList<ContactViewModel> mutableList = new List<ContactViewModel>(SelectedParticipants);
            foreach (var participant in mutableList)
            {
                participants.Remove(participant);
                // Taking the contact out of ExclusionList lets it be added again later through
                // search, drop or the same dialog.
                SearchViewModel.ExclusionList.Remove(participant.Contact);
            }

            // Raised once after the loop rather than per removal, since each flag is recomputed
            // from the full participant list on read.
            RaisePropertyChanged("IsAudioConferenceAllowed");
            RaisePropertyChanged("IsVideoConferenceAllowed");
            RaisePropertyChanged("IsWebConferenceAllowed");
        }

        private void StartConference()
        {
            // Guards direct Execute calls that bypass the command's CanExecute.
            if (!CanStartConference())
            {
                return;
            }

            // An audio-only request is refused in TeamworkMode. For example, audio true, video
            // false, web false and TeamworkMode true shows the message, returns early and keeps
            // the dialog open. IsVidyoConference is not part of this test.
            if (isAudioConference && !isVideoConference && !isWebConference)
            {
                if (accountProvider.AccountInfo.TeamworkMode)
                {
                    messageBoxHelper.ShowMessage("CollabServiceErrorCaption", "AudioOnlyConferenceFailed");
                    return;
                }
            }

            // IsVidyoConference is not passed here, and the last argument is null. The dialog
            // closes only when StartConference returns true; on false it stays open.
            if (collaborationActions.StartConference(
                GetParticipantContacts(),
                Topic,
                IsAudioConference,
                IsVideoConference,
                IsWebConference,
                DepartmentCode,
                ProjectCode,
                null))
            {
                RaiseCloseRequest();
            }
        }

        private void SubscribeForPresence(ContactViewModel viewModel)
        {
            // Repeats the CanExecute test so a direct call with a null view model or contact sends
            // nothing.
            if (!CanSubscribeForPresence(viewModel))
            {
                return;
            }

            // Presence is requested through the default messenger instead of a direct call; the
            // string identifies the sender in the message.
            Messenger.Default.ThreadSafeSend(new SubscribeForPresenceMessage(
                "StartConferenceViewModel.SubscribeForPresence", viewModel.Contact));
        }

        private void UnsubscribeForPresence(ContactViewModel viewModel)
        {
            if (!CanUnsubscribeForPresence(viewModel))
            {
                return;
            }

            Messenger.Default.ThreadSafeSend(new UnsubscribeForPresenceMessage(
                "StartConferenceViewModel.UnsubscribeForPresence", viewModel.Contact));
        }

        private bool CanSubscribeForPresence(ContactViewModel viewModel)
        {
            // Both presence checks share this rule: a view model with a non-null Contact is
            // required.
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
    }
}
