/*
 * Drives the messages panel: the provider's messages are wrapped as rows in a view sorted newest
 * first and filtered by read state and search text, and the selected voice message plays in the
 * view's media player. A 500 ms timer polls the player's position while playback runs, and its
 * running state doubles as the "is playing" flag for the stop command. The main window and the
 * tear-off window each have a panel; starting playback broadcasts a PlayMessageMessage, and the
 * panel whose window flag differs stops its own playback. MediaPlayer is set by the view after
 * construction, so every use of it checks for null or is guarded by CanPlayMessageLocally.
 */
namespace Elderix.Communicator.Views.ViewModels
{
    using System;
    using System.ComponentModel;
    using System.Linq;
    using System.Windows.Data;
    using System.Windows.Input;
    using System.Windows.Threading;

    using Common.Logging;
    using GalaSoft.MvvmLight.Command;
    using GalaSoft.MvvmLight.Messaging;
    using GalaSoft.MvvmLight.Threading;

    using Elderix.Communicator.Collections;
    using Elderix.Communicator.DataProviders;
    using Elderix.Communicator.ExtensionMethods;
    using Elderix.Communicator.Messaging;
    using Elderix.Communicator.Models;
    using Elderix.Communicator.Services;
    using SyriFen.Library;

    /// <summary>
    /// The messages panel: the voice and fax messages of the mailbox, filtered by read state and
    /// search text, and the local playback of the selected voice message in the view's media
    /// player. When the mailbox passcode is missing or must change, the panel asks for it.
    /// </summary>
    public class MessagesViewModel : WindowViewModel
    {
        private readonly ILog logger = LogManager.GetLogger<MessagesViewModel>();
        private readonly IAccountProvider accountProvider;
        private readonly IMessagesProvider messagesProvider;
        private readonly IMessagesService messagesService;
        private readonly ICallActions callActions;
        /// <summary>
        /// Polls the player's position; it is running only between the start of local playback and
        /// the stop of the player or a stop call.
        /// </summary>
        private readonly DispatcherTimer positionTimer;
        private ListCollectionView messagesView;
        private IMessageViewModel selectedMessage;
        private MessagesFilterState filterState;
        private string filterText;
        private string voiceMailPin;
        private double currentPosition;
        /// <summary>
        /// True while the user drags the timeline, so timer ticks do not overwrite the dragged
        /// position.
        /// </summary>
        private bool isPositionChanging;
        private ICommand playMessageLocallyCommand;
        private ICommand stopPlayingMessageLocallyCommand;
        private ICommand terminateMessagePlaybackCallButtonCommand;
        private ICommand setVoiceMailPinCommand;

        public MessagesViewModel(IAccountProvider accountProvider, IMessagesProvider messagesProvider, IMessagesService messagesService, ICallActions callActions, bool isTearOffWindow)
        {
            this.accountProvider = accountProvider;
            this.messagesProvider = messagesProvider;
            this.messagesService = messagesService;
            this.callActions = callActions;
            this.IsTearOffWindow = isTearOffWindow;

            this.messagesView = new ListCollectionView(new ReadOnlyLinkedCollection<IMessageEntry, IMessageViewModel>(this.messagesProvider.Messages, m => new MessageViewModel(m)));
            // The sort path reaches into each row's message, so the newest message is listed
            // first.
            this.messagesView.SortDescriptions.Add(new SortDescription("Message.Date", ListSortDirection.Descending));
            // ApplyFilter runs again for every row whenever FilterState or FilterText calls
            // Refresh.
            this.messagesView.Filter = this.ApplyFilter;

            this.positionTimer = new DispatcherTimer { Interval = TimeSpan.FromMilliseconds(500) };
            this.positionTimer.Tick += this.HandlePositionTimerTick;

            ((INotifyPropertyChanged)this.messagesProvider).PropertyChanged += this.HandleMessagesProviderPropertyChanged;
            Messenger.Default.ThreadSafeRegister<PlayMessageMessage>(this, this.HandlePlayMessage);
            // Only the main window's panel answers requests to show the messages view; the
            // tear-off panel ignores them.
            if (!isTearOffWindow)
            {
                Messenger.Default.ThreadSafeRegister<ShowMessagesViewMessage>(this, this.HandleShowMessagesView);
            }
        }

        public bool IsTearOffWindow { get; private set; }

        /// <summary>
        /// Gets or sets the media player of the view, which plays the messages locally.
        /// </summary>
        public AxWMPLib.AxWindowsMediaPlayer MediaPlayer { get; set; }

        public ICollectionView Messages
        {
            get { return this.messagesView; }
        }

        public IMessageViewModel SelectedMessage
        {
            get
            {
                return this.selectedMessage;
            }

            set
            {
                if (this.selectedMessage != value)
                {
                    // Playback belongs to the previously selected message, so it is stopped before
                    // the selection changes and the position is reset to the start.
                    this.StopPlayingMessageLocally();
                    this.selectedMessage = value;
                    this.RaisePropertyChanged("SelectedMessage");
                    // The timeline length comes from the selected message, so it changes with the
                    // selection.
                    this.RaisePropertyChanged("MaximumTrackPosition");
                    this.CurrentPosition = 0;
                }
            }
        }

        public MessagesFilterState FilterState
        {
            get
            {
                return this.filterState;
            }

            set
            {
                if (this.filterState != value)
                {
                    this.filterState = value;
                    this.RaisePropertyChanged("FilterState");
                    // Reapplies ApplyFilter to every row so the new read-state filter takes effect
                    // at once.
                    this.messagesView.Refresh();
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
                if (this.filterText != value)
                {
                    this.filterText = value;
                    this.RaisePropertyChanged("FilterText");
                    // Reapplies ApplyFilter so rows are matched against the new text.
                    this.messagesView.Refresh();
                }
            }
        }

        /// <summary>
        /// Gets or sets the playback position, in seconds.
        /// </summary>
        public double CurrentPosition
        {
            get
            {
                return this.currentPosition;
            }

            set
            {
                this.currentPosition = value;
                this.RaisePropertyChanged("CurrentPosition");
                // TimelineDisplay is derived from the position, so it is raised along with it.
                this.RaisePropertyChanged("TimelineDisplay");
            }
        }

        public double MaximumTrackPosition
        {
            // A 65-second recording gives a slider maximum of 65; with nothing selected the
            // maximum is 0.
            get { return this.selectedMessage != null ? this.selectedMessage.Message.RecordingLength.TotalSeconds : 0; }
        }

        /// <summary>
        /// Gets the position and length, e.g. "00:12 / 01:05".
        /// </summary>
        public string TimelineDisplay
        {
            get { return string.Format(@"{0:mm\:ss} / {1:mm\:ss}", TimeSpan.FromSeconds(this.currentPosition), TimeSpan.FromSeconds(this.MaximumTrackPosition)); }
        }

        public string PlayMessageLocallyText
        {
            get { return LocalizationHelper.FindString("MessagesPlayLocally"); }
        }

        public string StopPlayingMessageLocallyText
        {
            get { return LocalizationHelper.FindString("MessagesStopPlayingLocally"); }
        }

        public string TerminateCallToolTip
        {
            get { return LocalizationHelper.FindString("MessagesTerminatePlaybackCall"); }
        }

        public bool ShowVoiceMailDetailsFirstTimeSetup
        {
            // Not initialised or no mailbox asks for first-time setup; this and the change prompt
            // below test different states, so at most one of them is true.
            get { return this.messagesProvider.PinValidationState == PinValidation.NotInitialized || this.messagesProvider.PinValidationState == PinValidation.MailboxUnset; }
        }

        public bool ShowVoiceMailDetailsPasswordChange
        {
            get { return this.messagesProvider.PinValidationState == PinValidation.PinNeedsChange || this.messagesProvider.PinValidationState == PinValidation.InvalidPin; }
        }

        public string VoiceMailPin
        {
            get { return this.voiceMailPin; }
            // Set raises the change notification only when the value differs.
            set { this.Set(() => this.VoiceMailPin, ref this.voiceMailPin, value); }
        }

        public ICommand SetVoiceMailPinCommand
        {
            // The command is enabled only once some passcode has been typed.
            get { return this.setVoiceMailPinCommand ?? (this.setVoiceMailPinCommand = new RelayCommand(this.SetVoiceMailPin, () => !string.IsNullOrEmpty(this.VoiceMailPin))); }
        }

        public ICommand PlayMessageLocallyCommand
        {
            get { return this.playMessageLocallyCommand ?? (this.playMessageLocallyCommand = new RelayCommand(this.PlayMessageLocally, this.CanPlayMessageLocally)); }
        }

        public ICommand StopPlayingMessageLocallyCommand
        {
            // The running timer stands for active local playback, so stopping is offered only
            // while it runs.
            get { return this.stopPlayingMessageLocallyCommand ?? (this.stopPlayingMessageLocallyCommand = new RelayCommand(this.StopPlayingMessageLocally, () => this.positionTimer.IsEnabled)); }
        }

        /// <summary>
        /// Gets the command that hangs up the call playing messages over the phone.
        /// </summary>
        public ICommand TerminateMessagePlaybackCallButtonCommand
        {
            // Enabled while the provider reports a phone playback call that is neither closed nor
            // in an unknown state.
            get { return this.terminateMessagePlaybackCallButtonCommand ?? (this.terminateMessagePlaybackCallButtonCommand = new RelayCommand(this.TerminatePlaybackCall, () => this.messagesProvider.MessageCallState != PlaybackCallState.Closed && this.messagesProvider.MessageCallState != PlaybackCallState.Unknown)); }
        }

        /// <summary>
        /// Stops following the position while the user drags the timeline.
        /// </summary>
        public void StartPositionChange()
        {
            this.isPositionChanging = true;
        }

        /// <summary>
        /// Moves the playback to where the user dropped the timeline.
        /// </summary>
        public void CompletePositionChange(double position)
        {
            this.isPositionChanging = false;
            if (this.MediaPlayer != null)
            {
                // Seeks the player first, then reports the same position so the slider and
                // timeline text agree with it.
                this.MediaPlayer.Ctlcontrols.currentPosition = position;
            }

            this.CurrentPosition = position;
        }

        public override void Cleanup()
        {
            // Stops the timer and the player before the provider handler is detached and the base
            // cleanup runs.
            this.StopPlayingMessageLocally();
            ((INotifyPropertyChanged)this.messagesProvider).PropertyChanged -= this.HandleMessagesProviderPropertyChanged;
            base.Cleanup();
        }

        private bool ApplyFilter(object item)
        {
            var message = item as IMessageViewModel;
            if (message == null)
            {
                // Anything that is not a message row is hidden.
                return false;
            }

            // Unread hides read messages and Read hides unread ones; any other filter state passes
            // every message.
            if ((this.filterState == MessagesFilterState.Unread && message.Message.Read) || (this.filterState == MessagesFilterState.Read && !message.Message.Read))
            {
                return false;
            }

            var contactRow = message as IContactViewModelBase;
            // With no search text every row passes; rows that cannot be searched as contacts also
            // pass.
            return string.IsNullOrEmpty(this.filterText) || contactRow == null || contactRow.Matches(this.filterText);
        }

        private bool CanPlayMessageLocally()
        {
            // Fax messages and voice messages without a recording URL cannot be played in the
            // player.
            return this.MediaPlayer != null && this.selectedMessage != null && !this.selectedMessage.IsFax && !string.IsNullOrEmpty(this.selectedMessage.Message.RecordingURL);
        }

        private void PlayMessageLocally()
        {
            var message = this.selectedMessage.Message;
            this.MediaPlayer.URL = message.RecordingURL;
            this.MediaPlayer.Ctlcontrols.play();
            this.positionTimer.Start();
            // Playing a message locally marks it read, then asks for the missed-messages count to
            // be recounted.
            message.Read = true;
            Messenger.Default.ThreadSafeSend(new UpdateMissedMessagesCountMessage());
            // Tells the other messages panel to stop its playback; this panel also receives it but
            // ignores it because the window flag matches.
            Messenger.Default.ThreadSafeSend(new PlayMessageMessage(message.Id, this.IsTearOffWindow));
        }

        private void StopPlayingMessageLocally()
        {
            // The timer is stopped first so no tick reads the player after it has been stopped.
            this.positionTimer.Stop();
            if (this.MediaPlayer != null)
            {
                this.MediaPlayer.Ctlcontrols.stop();
            }
        }

        private void TerminatePlaybackCall()
        {
            var voiceMailNumber = this.accountProvider.AccountInfo.VoiceMailNumber;
            // Iterates a copy of the calls and hangs up every call that has a party with the
            // mailbox's voice mail number.
            foreach (var call in this.accountProvider.Calls.ToList().Where(c => c.Parties.ThreadSafeFirstOrDefault(p => p.Number == voiceMailNumber) != null))
            {
                this.callActions.HangUp(call);
            }
        }

        private void SetVoiceMailPin()
        {
            try
            {
                // A false result leaves the typed passcode in place so the user can try again.
                if (this.messagesService.SetMailboxPasscode(this.VoiceMailPin))
                {
                    this.VoiceMailPin = string.Empty;
                    // After a new passcode is accepted the messages are synchronised again.
                    Messenger.Default.ThreadSafeSend(new SynchronizeMessagesMessage());
                }
            }
            catch (Exception ex)
            {
                // Failures are logged and swallowed, so the command never throws into the view.
                this.logger.Error("Setting the mailbox passcode failed.", ex);
            }
        }

        private void HandlePositionTimerTick(object sender, EventArgs e)
        {
            // While the user drags the timeline the player's position is not copied back, so the
            // slider does not jump.
            if (this.MediaPlayer == null || this.isPositionChanging)
            {
                return;
            }

            this.CurrentPosition = this.MediaPlayer.Ctlcontrols.currentPosition;
            if (this.MediaPlayer.playState == WMPLib.WMPPlayState.wmppsStopped)
            {
                // Once the player stops, the timer stops too, which also disables the stop
                // command.
                this.positionTimer.Stop();
            }
        }

        /// <summary>
        /// A message played in the other messages panel (main window or tear-off) stops this one.
        /// </summary>
        private void HandlePlayMessage(PlayMessageMessage message)
        {
            // Only a message played in the other window's panel stops this one.
            if (message.IsTearOffWindowPlaySource != this.IsTearOffWindow)
            {
                // Messenger messages may arrive off the UI thread, and the player must be driven
                // on it.
                DispatcherHelper.CheckBeginInvokeOnUI(this.StopPlayingMessageLocally);
            }
        }

        private void HandleShowMessagesView(ShowMessagesViewMessage message)
        {
            DispatcherHelper.CheckBeginInvokeOnUI(() =>
                {
                    // The filter is set before the search below, so a read message asked for while
                    // filtering unread is not found and the selection becomes null.
                    this.FilterState = message.FilterByUnreadMessages ? MessagesFilterState.Unread : MessagesFilterState.All;
                    if (message.MessageToSelect != null)
                    {
                        // Searches the filtered, sorted view, so only a visible row can be
                        // selected.
                        this.SelectedMessage = this.messagesView.Cast<IMessageViewModel>().FirstOrDefault(m => m.Message == message.MessageToSelect);
                    }
                });
        }

        private void HandleMessagesProviderPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "PinValidationState")
            {
                this.RaisePropertyChanged("ShowVoiceMailDetailsFirstTimeSetup");
                this.RaisePropertyChanged("ShowVoiceMailDetailsPasswordChange");
            }
        }
    }
}
