/*
 * Backs the call window of one IDeviceCall. It listens weakly to the call's property changes and
 * raises them again on itself, and a one-second DispatcherTimer refreshes Duration. Dial pad input
 * goes through the call actions, and notes go through the messenger. When the call reports that it
 * is cleared, the view model asks the window to close. OnWindowClose then stops the timer, removes
 * the listener and sends the notes to the call log if there are any.
 */
namespace Elderix.Communicator.Views.ViewModels
{
    using System;
    using System.ComponentModel;
    using System.Windows;
    using System.Windows.Input;
    using System.Windows.Threading;

    using GalaSoft.MvvmLight.Command;
    using GalaSoft.MvvmLight.Messaging;

    using Elderix.Communicator.Collections;
    using Elderix.Communicator.ExtensionMethods;
    using Elderix.Communicator.Messaging;
    using Elderix.Communicator.Models;

    /// <summary>
    /// The call window of one call: its parties, state and length, the subject and notes, the
    /// call controls (the call actions' commands with Call as parameter) and the dial pad. The
    /// window closes when the call is cleared.
    /// </summary>
    public class CallDetailsViewModel : WindowViewModel, IWeakEventListener
    {
        private readonly DispatcherTimer durationTimer;
        private ICommand outpulseCommand;
        private ICommand saveNotesCommand;

        public CallDetailsViewModel(ICallActions callActions, IContactActions contactActions, IDeviceCall call)
        {
            this.CallActions = callActions;
            this.ContactActions = contactActions;
            this.Call = call;

            PropertyChangedEventManager.AddListener(call, this, string.Empty);
            // A DispatcherTimer ticks on the dispatcher of the thread that creates it, so this
            // view model has to be built on the UI thread. The timer runs until OnWindowClose.
            this.durationTimer = new DispatcherTimer { Interval = TimeSpan.FromSeconds(1) };
            this.durationTimer.Tick += (s, e) => this.RaisePropertyChanged("Duration");
            this.durationTimer.Start();
        }

        public IDeviceCall Call { get; private set; }

        public ICallActions CallActions { get; private set; }

        public IContactActions ContactActions { get; private set; }

        public ThreadSafeObservableCollection<IDeviceCallParty> Parties
        {
            get { return this.Call.Parties; }
        }

        public string DisplayName
        {
            get
            {
                var party = this.Call.Parties.Count > 0 ? this.Call.Parties[0] : null;
                return party == null ? string.Empty : ContactViewModelBase.BuildDisplayName(party.Name, party.Number);
            }
        }

        public DeviceCallStatus Status
        {
            get { return this.Call.Status; }
        }

        /// <summary>
        /// Gets the time since the call started, e.g. "00:03:12".
        /// </summary>
        public string Duration
        {
            get
            {
                var duration = DateTime.Now - this.Call.StartTime;
                // Hours come from TotalHours, so a call past a day keeps counting, e.g. 26 h 5 min
                // 9 s shows "26:05:09". A start time later than now shows zeros.
                return duration < TimeSpan.Zero ? "00:00:00" : string.Format("{0:D2}:{1:D2}:{2:D2}", (int)duration.TotalHours, duration.Minutes, duration.Seconds);
            }
        }

        public string Subject
        {
            get { return this.Call.Subject; }
        }

        public bool IsHighPriority
        {
            get { return this.Call.IsHighPriority; }
        }

        public string Notes
        {
            get
            {
                return this.Call.Notes;
            }

            set
            {
                // Writes to the call and notifies only on a real change.
                if (this.Call.Notes != value)
                {
                    this.Call.Notes = value;
                    this.RaisePropertyChanged("Notes");
                }
            }
        }

        /// <summary>
        /// Gets the command that sends its parameter (the keys pressed on the dial pad) as tones.
        /// </summary>
        public ICommand OutpulseCommand
        {
            // Allowed only for non-empty digits that the call actions accept for this call.
            get { return this.outpulseCommand ?? (this.outpulseCommand = new RelayCommand<string>(digits => this.CallActions.Outpulse(this.Call, digits), digits => !string.IsNullOrEmpty(digits) && this.CallActions.CanOutpulse(this.Call, digits))); }
        }

        /// <summary>
        /// Gets the command that stores the notes with the call's log entry.
        /// </summary>
        public ICommand SaveNotesCommand
        {
            // The message carries the call itself, so receivers read the current notes from it.
            get { return this.saveNotesCommand ?? (this.saveNotesCommand = new RelayCommand(() => Messenger.Default.ThreadSafeSend(new UpdateCallLogNoteMessage(this.Call)))); }
        }

        public bool ReceiveWeakEvent(Type managerType, object sender, EventArgs e)
        {
            if (managerType != typeof(PropertyChangedEventManager) || sender != this.Call)
            {
                return false;
            }

            // PropertyChangedEventManager delivers PropertyChangedEventArgs, so the cast holds. A
            // null or empty name is raised as empty, meaning all properties.
            var propertyName = ((PropertyChangedEventArgs)e).PropertyName;
            this.RaisePropertyChanged(string.IsNullOrEmpty(propertyName) ? string.Empty : propertyName);
            // DisplayName is built from the parties rather than from a call property of that name,
            // so it is raised on every change.
            this.RaisePropertyChanged("DisplayName");
            // Either the IsCleared flag or the Cleared status closes the window.
            if (this.Call.IsCleared || this.Call.Status == DeviceCallStatus.Cleared)
            {
                this.RaiseCloseRequest();
            }

            return true;
        }

        protected override void OnWindowClose()
        {
            base.OnWindowClose();
            // Stopped here because otherwise the timer keeps ticking and keeps its handler, and
            // with it this view model, alive after the window closes.
            this.durationTimer.Stop();
            PropertyChangedEventManager.RemoveListener(this.Call, this, string.Empty);
            // Notes are sent only when present, so closing on a call without notes writes nothing
            // to the log.
            if (!string.IsNullOrEmpty(this.Call.Notes))
            {
                Messenger.Default.ThreadSafeSend(new UpdateCallLogNoteMessage(this.Call));
            }
        }
    }
}
