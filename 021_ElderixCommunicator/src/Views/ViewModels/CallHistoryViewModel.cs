/*
 * Presents the account's call history as a filtered, newest-first view and keeps it in step with
 * the provider and with messenger messages. The constructor restores the saved filter for its
 * window kind, forcing Missed when the account may not see the complete history. It then finds the
 * main extension, builds the view if entries already exist, and registers its message handlers.
 * RelinkMessagesCollection wraps each provider entry in a CallLogEntryViewModel through a linked
 * collection on the UI thread and attaches CallTypeStateFilter; changing FilteringMessagesBy or
 * FilterText re-runs that filter through Refresh. The selection lives in a thread-safe collection
 * watched through a weak event listener, which re-raises the derived selection properties.
 */
namespace Elderix.Communicator.Views.ViewModels
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Collections.Specialized;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Linq;
    using System.Windows;
    using System.Windows.Data;
    using System.Windows.Input;

    using GalaSoft.MvvmLight;
    using GalaSoft.MvvmLight.Command;
    using GalaSoft.MvvmLight.Messaging;
    using GalaSoft.MvvmLight.Threading;

    using Elderix.Communicator.Collections;
    using Elderix.Communicator.ExtensionMethods;
    using Elderix.Communicator.Messaging;
    using Elderix.Communicator.Models;
    using Elderix.Communicator.Settings;
    using Elderix.Communicator.Services;

    using Common.Logging;

    /// <summary>
    /// Implements IWeakEventListener so the CollectionChangedEventManager subscription on the
    /// selection holds no strong handler reference; ReceiveWeakEvent receives those callbacks.
    /// </summary>
    public class CallHistoryViewModel : WindowViewModel, IWeakEventListener
    {
        private readonly ILog logger = LogManager.GetLogger<CallHistoryViewModel>();

        private readonly ICollaborationActions collaborationActions;

        private readonly Elderix.Communicator.DataProviders.IAccountProvider accountProvider;

        private readonly Elderix.Communicator.Settings.IApplicationSettings applicationSettings;

        private readonly IDialogFactory dialogFactory;

        private readonly Elderix.Communicator.DataProviders.IFeatureListProvider featureListProvider;

        /// <summary>
        /// Replaced as a whole on every relink; it stays null until the provider has entries or a
        /// sync finishes.
        /// </summary>
        private ReadOnlyLinkedCollection<ICallLogEntry, ICallLogEntryViewModel> callHistoryCollection;

        private Elderix.Communicator.DataProviders.ICallHistoryProvider callHistoryProvider;

        /// <summary>
        /// Exposed through CallHistory; the handlers check it for null because messages can arrive
        /// before the first relink has built it.
        /// </summary>
        private ListCollectionView callHistoryView;

        private IContactActions contactActions;

        /// <summary>
        /// Backing field for FilteringMessagesBy, whose setter also persists the value for this
        /// window kind.
        /// </summary>
        private CallTypeFilterState filteringMessagesBy;

        private string filterText;

        private ICommand editNotesCommand;

        private ICommand deleteEntriesCommand;

        private ICommand subscribeForPresenceCommand;

        private ICommand unsubscribeForPresenceCommand;

        private ICommand playRecordingCommand;

        private ThreadSafeObservableCollection<ICallLogEntryViewModel> selectedCallLogEntries = new ThreadSafeObservableCollection<ICallLogEntryViewModel>();

        /// <summary>
        /// Set only after the constructor's own filter assignment, so that assignment does not send
        /// ClearMissedCallsCountMessage.
        /// </summary>
        private bool isViewModelInitialized;

        /// <summary>
        /// Becomes true on the first contact-resolution refresh of an existing view; until then
        /// UnsubscribeForPresence sends nothing.
        /// </summary>
        private bool isContactResolutionFinishedFirstTime;

        /// <summary>
        /// Stays empty when no device line routes to its own extension; an empty value turns off
        /// the main-extension restriction on missed calls in the filter.
        /// </summary>
        private string mainExtension = string.Empty;

        public CallHistoryViewModel(Elderix.Communicator.DataProviders.IAccountProvider accountProvider, Elderix.Communicator.Settings.IApplicationSettings applicationSettings, Elderix.Communicator.DataProviders.ICallHistoryProvider callHistoryProvider, ICollaborationActions collaborationActions, IContactActions contactActions, IDialogFactory dialogFactory, Elderix.Communicator.DataProviders.IFeatureListProvider featureListProvider, bool isTearOffWindow)
        {
            this.accountProvider = accountProvider;
            this.applicationSettings = applicationSettings;
            this.callHistoryProvider = callHistoryProvider;
            this.contactActions = contactActions;
            this.collaborationActions = collaborationActions;
            this.dialogFactory = dialogFactory;
            this.featureListProvider = featureListProvider;

            this.IsTearOffWindow = isTearOffWindow;

            CallTypeFilterState filter;
            // Tear-off windows keep their own saved filter, so the two window kinds can show
            // different call types.
            string setting = this.IsTearOffWindow ? this.applicationSettings.CallHistoryFilterTearOffWindow : this.applicationSettings.CallHistoryFilter;
            // Accounts without access to the complete history always start on Missed, whatever was
            // saved.
            if (!this.accountProvider.AccountInfo.IsShowCompleteCallHistory)
            {
                setting = CallTypeFilterState.Missed.ToString();
            }

            // A saved value that names no CallTypeFilterState member, or is empty, falls back to
            // All.
            this.FilteringMessagesBy = Enum.TryParse(setting, out filter) ? filter : CallTypeFilterState.All;
            // Weak subscription; the matching RemoveListener is in Cleanup.
            CollectionChangedEventManager.AddListener(this.selectedCallLogEntries, this);
            this.UpdateMainExtension();

            // Builds the view only when entries already exist; otherwise CallHistory stays null
            // until a CallHistorySyncFinishedMessage triggers the relink.
            if (this.callHistoryProvider.CallHistory.Count > 0)
            {
                this.RelinkMessagesCollection();
            }
            isViewModelInitialized = true;

            Messenger.Default.ThreadSafeRegister<CallHistorySyncFinishedMessage>(this, this.HandleCallHistorySyncFinished);
            Messenger.Default.ThreadSafeRegister<CallHistoryContactResolutionFinishedMessage>(this, this.HandleCallHistoryContactResolutionFinished);
            Messenger.Default.ThreadSafeRegister<CallHistoryViewRefreshMessage>(this, this.HandleCallHistoryViewRefresh);
            Messenger.Default.ThreadSafeRegister<DestinationListChangedMessage>(this, this.HandleDestinationListChanged);
            // Only the main window reacts to show-history requests, so a tear-off window keeps its
            // own filter.
            if (!this.IsTearOffWindow)
            {
                Messenger.Default.ThreadSafeRegister<ShowCallHistoryViewMessage>(this, this.HandleShowCallHistoryView);
            }
        }

        public ICommand EditNotesCommand
        {
            get
            {
                // Created once on first access and cached, as are the other commands below.
                return this.editNotesCommand ?? (this.editNotesCommand = new RelayCommand<CallLogEntry>(entry => this.EditNotes(entry)));
            }
        }

        public ICommand DeleteEntriesCommand
        {
            get
            {
                // Enabled only while at least one entry is selected.
                return this.deleteEntriesCommand ?? (this.deleteEntriesCommand = new RelayCommand(() => this.DeleteEntries(), () => this.CanDeleteEntries));
            }
        }

        public ICommand SubscribeForPresenceCommand
        {
            get
            {
                return this.subscribeForPresenceCommand ??
                       (this.subscribeForPresenceCommand =
                        new RelayCommand<ICallLogEntryViewModel>(this.SubscribeForPresence, this.CanSubscribeForPresence));
            }
        }

        public ICommand UnsubscribeForPresenceCommand
        {
            get
            {
                return this.unsubscribeForPresenceCommand ??
                       (this.unsubscribeForPresenceCommand =
                        new RelayCommand<ICallLogEntryViewModel>(this.UnsubscribeForPresence, this.CanUnsubscribeForPresence));
            }
        }

        public ICommand PlayRecordingCommand
        {
            get
            {
                // Hands only the entry's Recording file name on to PlayRecording.
                return this.playRecordingCommand ?? (this.playRecordingCommand = new RelayCommand<CallLogEntry>(entry => this.PlayRecording(entry.Recording)));
            }
        }

        public ICollectionView CallHistory
        {
            get { return this.callHistoryView; }
        }

        public bool CanDeleteEntries
        {
            get
            {
                return this.SelectedCallLogEntries.Count > 0;
            }
        }

        public ICollaborationActions CollaborationActions
        {
            get
            {
                return this.collaborationActions;
            }
        }

        public IContactActions ContactActions
        {
            get
            {
                return this.contactActions;
            }
        }

        public CallTypeFilterState FilteringMessagesBy
        {
            get
            {
                return this.filteringMessagesBy;
            }

            set
            {
                if (this.filteringMessagesBy != value)
                {
                    // Persists the value to the setting for this window kind, so the constructor
                    // restores it next time.
                    this.filteringMessagesBy = value;
                    if (this.IsTearOffWindow)
                    {
                        this.applicationSettings.CallHistoryFilterTearOffWindow = value.ToString();
                    }
                    else
                    {
                        this.applicationSettings.CallHistoryFilter = value.ToString();
                    }

                    // Switching to Missed after construction counts as viewing missed calls and
                    // clears the missed-call counter.
                    if (isViewModelInitialized && value == CallTypeFilterState.Missed)
                    {
                        Messenger.Default.ThreadSafeSend(new ClearMissedCallsCountMessage());
                    }

                    this.RaisePropertyChanged("FilteringMessagesBy");

                    // Refresh re-runs CallTypeStateFilter over every item; before the first relink
                    // there is no view to refresh.
                    if (this.CallHistory != null)
                    {
                        this.CallHistory.Refresh();
                    }
                }
            }
        }

        public string FilterText
        {
            get
            {
                return this.filterText;
            }

            set
            {
                if (value != this.filterText)
                {
                    this.filterText = value;
                    this.RaisePropertyChanged("FilterText");
                    logger.Debug(m => m("FilterText={0}", this.filterText));
                    if (this.CallHistory != null)
                    {
                        logger.Debug(m => m("FilterText: refreshing CallHistory[{0}]", this.CallHistory.GetHashCode()));
                        this.CallHistory.Refresh();
                    }
                }
            }
        }

        public ThreadSafeObservableCollection<ICallLogEntryViewModel> SelectedCallLogEntries
        {
            get { return this.selectedCallLogEntries; }
        }

        /// <summary>
        /// Null unless exactly one entry is selected; zero or several selected entries both give
        /// null.
        /// </summary>
        public ICallLogEntry SelectedCallLogEntry
        {
            get
            {
                if (this.SelectedCallLogEntries.Count != 1)
                {
                    return null;
                }

                return this.SelectedCallLogEntries[0].Entry;
            }
        }

        public IContact SelectedContact
        {
            get
            {
                if (this.SelectedCallLogEntries.Count != 1)
                {
                    return null;
                }

                return this.SelectedCallLogEntries[0].Contact;
            }
        }

        /// <summary>
        /// Builds a new list on each read and skips selected entries without a resolved contact; an
        /// empty selection gives an empty list, not null.
        /// </summary>
        public IList<IContact> SelectedContacts
        {
            get
            {
                var contactList = new List<IContact>();
                foreach (var selectedCallLogEntry in this.SelectedCallLogEntries)
                {
                    if (selectedCallLogEntry.Contact != null)
                    {
                        contactList.Add(selectedCallLogEntry.Contact);
                    }
                }

                return contactList;
            }
        }

        public bool ShowAllCallLogs
        {
            get
            {
                if (this.accountProvider.AccountInfo.IsShowCompleteCallHistory)
                {
                    return true;
                }

                return false;
            }
        }

        protected bool IsTearOffWindow { get; set; }

        /// <summary>
        /// Requests server call logs only while the setting flag is set; the flag is cleared and
        /// saved right after sending, so later activations skip the request.
        /// </summary>
        public override void Activate()
        {
            var getLogsFromServer = ApplicationSettings.Default.GetCallLogsFromServer;
            if (getLogsFromServer)
            {
                Messenger.Default.ThreadSafeSend(new GetServerCallLogsMessage());
                ApplicationSettings.Default.GetCallLogsFromServer = false;
                ApplicationSettings.Default.Save();
            }
            // As in the filter setter, showing the Missed filter clears the missed-call counter,
            // here on every activation.
            if (this.FilteringMessagesBy == CallTypeFilterState.Missed)
            {
                Messenger.Default.ThreadSafeSend(new ClearMissedCallsCountMessage());
            }
        }

        /// <summary>
        /// Removes the selection listener and the sync, contact-resolution and show-view
        /// registrations.
        /// </summary>
        public override void Cleanup()
        {
            base.Cleanup();

            CollectionChangedEventManager.RemoveListener(this.selectedCallLogEntries, this);
            Messenger.Default.ThreadSafeUnregister<CallHistorySyncFinishedMessage>(this, this.HandleCallHistorySyncFinished);
            Messenger.Default.ThreadSafeUnregister<CallHistoryContactResolutionFinishedMessage>(this, this.HandleCallHistoryContactResolutionFinished);
            if (!this.IsTearOffWindow)
            {
                Messenger.Default.ThreadSafeUnregister<ShowCallHistoryViewMessage>(this, this.HandleShowCallHistoryView);
            }
        }

        /// <summary>
        /// Handles only collection changes from selectedCallLogEntries; any other source is logged,
        /// and false is returned to the weak event manager.
        /// </summary>
        public virtual bool ReceiveWeakEvent(Type managerType, object sender, EventArgs e)
        {
            if (managerType == typeof(CollectionChangedEventManager) && sender == this.selectedCallLogEntries)
            {
                this.HandleSelectedCallLogEntriesChanged(sender, (NotifyCollectionChangedEventArgs)e);
                return true;
            }
            logger.ErrorFormat("Crashing in CallHistoryViewModel.ReceiveWeakEvent ({0},{1})", managerType.Name, sender.GetType().Name);

            return false;
        }

        /// <summary>
        /// View filter predicate, run for each item on Refresh. Items without an entry are rejected
        /// first, then the search text is applied, then Completed_NotAnswered entries are always
        /// hidden, then the call type must match the filter. Example: with filter Missed,
        /// ShowMainExtMissedCalls on and main extension "100", a missed call on "101" is hidden and
        /// one on "100" shows; with mainExtension empty, both show.
        /// </summary>
        private bool CallTypeStateFilter(object item)
        {
            var callLogViewModel = item as ICallLogEntryViewModel;
            if (callLogViewModel == null || callLogViewModel.Entry == null)
            {
                return false;
            }

            // A null or empty search text lets every item through to the type checks.
            if (!string.IsNullOrEmpty(this.FilterText) && !callLogViewModel.Matches(this.FilterText))
            {
                return false;
            }

            if (callLogViewModel.Entry.Type == CallType.Completed_NotAnswered)
            {
                return false;
            }

            if (this.FilteringMessagesBy == CallTypeFilterState.All)
            {
                // Under All, missed calls are still limited to the main extension when that
                // setting is on; other types always pass.
                if (applicationSettings.ShowMainExtMissedCalls &&
                    !string.IsNullOrEmpty(this.mainExtension) &&
                    callLogViewModel.Entry.Type == CallType.Missed &&
                    callLogViewModel.Entry.Extension != this.mainExtension)
                {
                    return false;
                }

                return true;
            }

            if (this.FilteringMessagesBy == CallTypeFilterState.Completed &&
                callLogViewModel.Entry.Type == CallType.Completed)
            {
                return true;
            }

            if (this.FilteringMessagesBy == CallTypeFilterState.Missed &&
                callLogViewModel.Entry.Type == CallType.Missed)
            {
                if (applicationSettings.ShowMainExtMissedCalls &&
                    !string.IsNullOrEmpty(this.mainExtension) &&
                    callLogViewModel.Entry.Extension != this.mainExtension)
                {
                    return false;
                }

                return true;
            }

            if (this.FilteringMessagesBy == CallTypeFilterState.Dialed &&
                callLogViewModel.Entry.Type == CallType.Dialed)
            {
                return true;
            }

            // Any other pairing of filter and type is hidden, for example a Dialed entry under
            // Completed.
            return false;
        }

        /// <summary>
        /// Both checks are the same: a presence command needs a view model with a resolved contact.
        /// </summary>
        private bool CanSubscribeForPresence(ICallLogEntryViewModel viewModel)
        {
            if (viewModel == null || viewModel.Contact == null)
            {
                return false;
            }

            return true;
        }

        private bool CanUnsubscribeForPresence(ICallLogEntryViewModel viewModel)
        {
            if (viewModel == null || viewModel.Contact == null)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Asks for confirmation and, on Yes, removes each selected entry from the provider's
        /// history; the linked collection then reflects the removal.
        /// </summary>
        private void DeleteEntries()
        {
            var messageBoxResult = ServiceLocator.Get<IMessageBoxHelper>().ShowIgnorableYesNoMessage(
                "DeleteConfirmationTitle", "DeleteCallEntryConfirmation", "DeleteCallEntryConfirmation");

            if (messageBoxResult == ElderixMessageBoxResult.Yes)
            {
                // Iterates over a copy, so selection changes raised while entries are removed do
                // not affect the loop.
                var list = new List<ICallLogEntryViewModel>(this.SelectedCallLogEntries);
                foreach (var viewModel in list)
                {
                    // Items whose underlying object is not an ICallLogEntry are skipped.
                    var callLogEntry = viewModel.UnderlyingObject as ICallLogEntry;
                    if (callLogEntry != null)
                    {
                        this.callHistoryProvider.CallHistory.Remove(callLogEntry);
                    }
                }
            }
        }

        /// <summary>
        /// The dialog edits a copy held by its view model, and the notes are written back only when
        /// the dialog returns true; cancel or a null result leaves them unchanged.
        /// </summary>
        private void EditNotes(CallLogEntry entry)
        {
            var viewModel = new EditCallLogNotesWindowViewModel(entry.Notes);
            bool? result = this.dialogFactory.ShowDialog("EditCallLogNotesWindow", viewModel);
            if (result == true)
            {
                entry.Notes = viewModel.EditedNotes;
            }
        }

        /// <summary>
        /// Each finished sync rebuilds the linked collection and the view instead of refreshing the
        /// old one.
        /// </summary>
        private void HandleCallHistorySyncFinished(CallHistorySyncFinishedMessage message)
        {
            this.RelinkMessagesCollection();
        }

        /// <summary>
        /// Marshals to the UI thread without waiting; the first-time flag is set only when a view
        /// existed to refresh.
        /// </summary>
        private void HandleCallHistoryContactResolutionFinished(CallHistoryContactResolutionFinishedMessage message)
        {
            DispatcherHelper.UIDispatcher.BeginInvoke(new Action(
                () =>
                    {
                        if (this.callHistoryView != null)
                        {
                            this.callHistoryView.Refresh();
                            this.isContactResolutionFinishedFirstTime = true;
                        }
                    }));
        }

        private void HandleCallHistoryViewRefresh(CallHistoryViewRefreshMessage message)
        {
            DispatcherHelper.UIDispatcher.BeginInvoke(new Action(
                () =>
                {
                    if (this.callHistoryView != null)
                    {
                        this.callHistoryView.Refresh();
                    }
                }));
        }

        /// <summary>
        /// Any change to the selection re-raises all four derived properties, because each is
        /// computed from the collection when read.
        /// </summary>
        private void HandleSelectedCallLogEntriesChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            this.RaisePropertyChanged("SelectedContacts");
            this.RaisePropertyChanged("SelectedContact");
            this.RaisePropertyChanged("SelectedCallLogEntries");
            this.RaisePropertyChanged("SelectedCallLogEntry");
        }

        /// <summary>
        /// A false flag resets the filter to All rather than leaving it as it was.
        /// </summary>
        private void HandleShowCallHistoryView(ShowCallHistoryViewMessage message)
        {
            if (message.FilterByMissedCalls)
            {
                this.FilteringMessagesBy = CallTypeFilterState.Missed;
            }
            else
            {
                this.FilteringMessagesBy = CallTypeFilterState.All;
            }
        }

        /// <summary>
        /// Builds the linked collection and view synchronously on the UI thread, creating one
        /// CallLogEntryViewModel per provider entry, then attaches the filter and the newest-first
        /// date sort. CallHistory is raised only after Invoke returns, so bindings see the finished
        /// view.
        /// </summary>
        private void RelinkMessagesCollection()
        {
            DispatcherHelper.UIDispatcher.Invoke(new Action(
                () =>
                    {
                        this.callHistoryCollection = new ReadOnlyLinkedCollection<ICallLogEntry, ICallLogEntryViewModel>(
                            this.callHistoryProvider.CallHistory,
                            entry =>
                                {
                                    return new CallLogEntryViewModel(this.accountProvider, entry);
                                });
                        this.callHistoryView = new ListCollectionView(this.callHistoryCollection);
                        this.callHistoryView.Filter = this.CallTypeStateFilter;
                        // The sort path goes through the view model's Entry property, so items are
                        // ordered by the call log entry's Date.
                        this.callHistoryView.SortDescriptions.Add(new SortDescription(
                            "Entry.Date", ListSortDirection.Descending));
                    }));
            this.RaisePropertyChanged("CallHistory");
        }

        private void SubscribeForPresence(ICallLogEntryViewModel viewModel)
        {
            if (!this.CanSubscribeForPresence(viewModel))
            {
                return;
            }

            Messenger.Default.ThreadSafeSend(new SubscribeForPresenceMessage("CallHistoryViewModel.SubscribeForPresence", viewModel.Contact));
        }

        private void UnsubscribeForPresence(ICallLogEntryViewModel viewModel)
        {
            if (!this.CanUnsubscribeForPresence(viewModel))
            {
                return;
            }

            // Sends the unsubscribe only when the contact still holds subscription references and
            // contact resolution has finished at least once.
            if (!viewModel.Contact.AreAllSubscriptionReferencesReleased && this.isContactResolutionFinishedFirstTime)
            {
                Messenger.Default.ThreadSafeSend(new UnsubscribeForPresenceMessage("CallHistoryViewModel.UnsubscribeForPresence", viewModel.Contact));
            }
        }

        private void PlayRecording(string fileName)
        {
            // Strips double quotes from the file name and wraps it in quotes, so a path with
            // spaces reaches the player as one argument; a null name becomes an empty quoted
            // argument.
            var argument = $"\"{(fileName ?? string.Empty).Replace("\"", string.Empty)}\"";
            logger.InfoFormat("PlayRecording: {0}", argument);
            // Starts the external player as a separate process and does not wait for it.
            Process.Start("wmplayer", argument);
        }

        private void HandleDestinationListChanged(DestinationListChangedMessage message)
        {
            this.UpdateMainExtension();
        }

        /// <summary>
        /// Picks the first device line whose destination is an extension whose number equals the
        /// line's own extension; if none matches, the value stays empty. Example: extension "100"
        /// with Extension destination "100" gives "100"; a destination number "200" is skipped.
        /// Only the next Refresh applies a new value to the filter.
        /// </summary>
        private void UpdateMainExtension()
        {
            this.mainExtension = string.Empty;
            foreach (var line in this.accountProvider.DeviceLines)
            {
                var destination = line.Destination;
                if (destination != null &&
                    destination.DestType == DestinationType.Extension &&
                    line.Extension == destination.Number)
                {
                    this.mainExtension = line.Extension;
                    break;
                }
            }
        }
    }
}
