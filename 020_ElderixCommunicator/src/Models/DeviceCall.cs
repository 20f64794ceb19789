/*
 * Keeps the client-side model of one call on a monitored line. It merges each incoming call-state
 * event into its identifiers, features, parties and status, and raises PropertyChanged so bound
 * views refresh. The constructor starts a one-second UI-dispatcher timer that re-announces
 * Duration, and it listens weakly to Parties so IsConferenceCall is re-announced whenever the
 * party list changes. Events arrive through one of three merge paths: CopyPropertiesFrom does the
 * full merge, CopyPropertiesFromLocal wraps it while protecting ID, session and local features,
 * and CopyPropertiesFromServer takes only selected fields depending on the event. UpdateStatus
 * maps event type and cause to Status, a StatusInfo key and the held-party list, and it may append
 * parties to the incoming state before the party list is replaced from it. ClearTimer stops the
 * timer when the call is cleared or disposed.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Diagnostics;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using System.Windows.Threading;
using Common.Logging;
using GalaSoft.MvvmLight.Threading;
using Elderix.Communicator.Collections;
using Elderix.Communicator.ExtensionMethods;

namespace Elderix.Communicator.Models
{
    /// <summary>
    /// DeviceCall model.
    /// </summary>
    public class DeviceCall : IDeviceCall, INotifyPropertyChanged, IDisposable, IWeakEventListener
    {
        #region Instance Fields

        /// <summary>
        /// Used to log a call on an offline destination, changes to the trunk map, failed party
        /// fixes and weak events that were not handled.
        /// </summary>
        private readonly ILog logger = LogManager.GetLogger<DeviceCall>();

        /// <summary>
        /// Base for Duration. It is set at construction and reset by Initialize and
        /// InitializeFromLocal, so the duration counts from the first merged state;
        /// InitializeFromServer leaves it unchanged.
        /// </summary>
        private DateTime callStartTime;

        private Process collaborationClientProcess;

        private string conferenceInfo;

        private bool disposed;

        /// <summary>
        /// Ticks once per second to re-raise Duration. ClearTimer sets it to null, so a null value
        /// means notifications have stopped and a later ClearTimer does nothing.
        /// </summary>
        private DispatcherTimer durationTimer;

        private string eventCallID;

        /// <summary>
        /// Written only by CopyPropertiesFromServer, straight into the field without a
        /// notification. When it is non-empty it replaces eventCallID in
        /// RealFullyQualifiedGlobalCallID.
        /// </summary>
        private string realEventCallID;

        /// <summary>
        /// Bit flags that are combined with &amp;, | and ^ by the merge paths and UpdateStatus,
        /// always through the FeaturesAllowed setter, so each change re-queries commands.
        /// </summary>
        private DeviceCallFeatures featuresAllowed;

        /// <summary>
        /// Parties currently on hold within this call. UpdateStatus fills and empties it, and most
        /// paths also set each party's Status to Held or back to Unknown.
        /// </summary>
        private ThreadSafeObservableCollection<IDeviceCallParty> heldParties;

        private string id;

        private bool isCleared;

        private bool isHighPriority;

        private bool isInitialized;

        private bool isRecording;

        private bool isRecordingDeviceConference;

        private IDestinationLine line;

        private string notes;

        private ThreadSafeObservableCollection<IDeviceCallParty> parties;

        private string previousID;

        private string recording;

        private TimeSpan recordingLength;

        private IDestinationLine recordingLine;

        private string sessionID;

        private string documentID;

        private DeviceCallStatus status;

        private string statusInfo;

        /// <summary>
        /// Handed out by reference through SelectedContactMatches; this class itself never reads or
        /// writes the entries.
        /// </summary>
        private Dictionary<string, string> selectedContactMatches = new Dictionary<string, string>();

        /// <summary>
        /// History of the states merged into this call. CopyPropertiesFrom appends every state it
        /// gets, while CopyPropertiesFromServer appends only for a few transfer, diversion and
        /// idle-type events.
        /// </summary>
        private ThreadSafeObservableCollection<IDeviceCallState> states;

        private string subject;

        private string thirdPartyCallID;

        private string transferringFrom;

        private bool isWorkTimerActive;

        private bool sipSPRinging;

        private bool sipSPRingingMedia;

        private bool isMMCCall;

        /// <summary>
        /// Maps a trunk number to the first non-empty number seen on it. FixOutgoingDialledNumber
        /// uses it to fill in blank party numbers on later events for the same trunk and empties it
        /// on CallCleared or CallTransferred.
        /// </summary>
        private IDictionary<string, string> trunkToDialledMap = new Dictionary<string, string>();

        #endregion Instance Fields

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="DeviceCall"/> class.
        /// </summary>
        public DeviceCall()
        {
            // These assignments go through the property setters, but no PropertyChanged handler
            // can be attached yet, so they only set the backing fields.
            this.ID = null;
            this.HeldParties = new ThreadSafeObservableCollection<IDeviceCallParty>();
            this.Parties = new ThreadSafeObservableCollection<IDeviceCallParty>();
            this.Status = DeviceCallStatus.Unknown;
            this.statusInfo = string.Empty;
            this.States = new ThreadSafeObservableCollection<IDeviceCallState>();
            this.callStartTime = DateTime.Now;

            // The timer is bound to the UI dispatcher held by DispatcherHelper, so Tick and the
            // resulting Duration notification run on the UI thread at data-binding priority.
            this.durationTimer = new DispatcherTimer(DispatcherPriority.DataBind, DispatcherHelper.UIDispatcher);
            this.durationTimer.Interval = new TimeSpan(0, 0, 1);
            this.durationTimer.Tick += this.NotifyDurationChanged;
            this.durationTimer.Start();

            // A weak subscription: the collection holds no strong reference to this call, and
            // events come in through ReceiveWeakEvent. Parties is assigned only in this
            // constructor, so the subscription always watches the current collection.
            CollectionChangedEventManager.AddListener(this.Parties, this);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="DeviceCall"/> class.
        /// </summary>
        /// <param name="lines">The lines.</param>
        /// <param name="state">The state.</param>
        public DeviceCall(IEnumerable<IDestinationLine> lines, IDeviceCallState state)
            : this()
        {
            // Runs after the parameterless constructor, so the timer and the three collections
            // already exist when the first state is merged.
            this.Initialize(lines, state);
        }

        #endregion Constructors

        #region Events

        /// <summary>
        /// Implements the PropertyChanged event.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        #endregion Events

        #region Finalisers

        /// <summary>
        /// Finalizes an instance of the <see cref="DeviceCall"/> class.
        /// </summary>
        ~DeviceCall()
        {
            // Passing false skips ClearTimer on the finalizer thread and only marks the instance
            // disposed.
            this.Dispose(false);
        }

        #endregion Finalisers

        #region Instance Properties

        /// <summary>
        /// Gets or sets the process of collaboration client for call.
        /// </summary>
        public Process CollaborationClientProcess
        {
            get
            {
                return this.collaborationClientProcess;
            }

            set
            {
                // Like the other setters here, this one assigns and notifies only when the value
                // really changes, so repeated merges of the same data raise no events.
                if (this.collaborationClientProcess != value)
                {
                    this.collaborationClientProcess = value;
                    this.RaisePropertyChanged("CollaborationClientProcess");
                }
            }
        }

        /// <summary>
        /// Gets or sets the conference info.
        /// </summary>
        public string ConferenceInfo
        {
            get
            {
                return this.conferenceInfo;
            }

            set
            {
                if (this.conferenceInfo != value)
                {
                    this.conferenceInfo = value;
                    this.RaisePropertyChanged("ConferenceInfo");
                }
            }
        }

        /// <summary>
        /// Gets the call duration.
        /// </summary>
        public TimeSpan Duration
        {
            get
            {
                // Computed on every read instead of being stored; the timer is what tells bindings
                // to read it again. Example: 90 seconds after StartTime it returns 00:01:30, and
                // it keeps growing after the timer stops, just without notifications.
                return DateTime.Now - this.StartTime;
            }
        }

        /// <summary>
        /// Gets or sets the event call ID.
        /// </summary>
        public string EventCallID
        {
            get
            {
                return this.eventCallID;
            }

            set
            {
                if (this.eventCallID != value)
                {
                    this.eventCallID = value;
                    this.RaisePropertyChanged("EventCallID");
                    // FullyQualifiedGlobalCallID is built from this field, so bindings to it are
                    // refreshed as well.
                    this.RaisePropertyChanged("FullyQualifiedGlobalCallID");
                }
            }
        }

        /// <summary>
        /// Gets or sets the features allowed.
        /// </summary>
        public DeviceCallFeatures FeaturesAllowed
        {
            get
            {
                return this.featuresAllowed;
            }

            set
            {
                if (this.featuresAllowed != value)
                {
                    this.featuresAllowed = value;
                    this.RaisePropertyChanged("FeaturesAllowed");

                    // Disable all commands when no features exist
                    DispatcherHelper.CheckBeginInvokeOnUI(
                        () => { CommandManager.InvalidateRequerySuggested(); });
                }
            }
        }

        /// <summary>
        /// Gets the fully qualified global call ID.
        /// </summary>
        public string FullyQualifiedGlobalCallID
        {
            get
            {
                // Example: SessionID "S1" and event call ID "42" give "S1:42". A null part
                // concatenates as an empty string, giving "S1:" or ":42".
                return this.SessionID + ":" + this.eventCallID;
            }
        }

        /// <summary>
        /// Gets the real fully qualified global call ID.
        /// </summary>
        public string RealFullyQualifiedGlobalCallID
        {
            get
            {
                // Prefers the event call ID that came from the server and falls back to the plain
                // qualified ID until CopyPropertiesFromServer has stored one.
                if (string.IsNullOrEmpty(this.realEventCallID))
                {
                    return this.FullyQualifiedGlobalCallID;
                }

                return this.SessionID + ":" + this.realEventCallID;
            }
        }

        /// <summary>
        /// Gets a value indicating whether the call has subject info
        /// </summary>
        public bool HasSubject
        {
            get
            {
                return !string.IsNullOrEmpty(this.Subject);
            }
        }

        /// <summary>
        /// Gets or sets the held parties.
        /// </summary>
        public ThreadSafeObservableCollection<IDeviceCallParty> HeldParties
        {
            get
            {
                return this.heldParties;
            }

            private set
            {
                if (this.heldParties != value)
                {
                    this.heldParties = value;
                    this.RaisePropertyChanged("HeldParties");
                }
            }
        }

        /// <summary>
        /// Gets or sets the ID.
        /// </summary>
        public string ID
        {
            get
            {
                return this.id;
            }

            set
            {
                if (this.id != value)
                {
                    this.id = value;
                    this.RaisePropertyChanged("ID");
                    this.RaisePropertyChanged("FullyQualifiedGlobalCallID");
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is cleared.
        /// </summary>
        public bool IsCleared
        {
            get
            {
                return this.isCleared;
            }

            set
            {
                if (this.isCleared != value)
                {
                    this.isCleared = value;
                    this.RaisePropertyChanged("IsCleared");
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is high priority.
        /// </summary>
        public bool IsHighPriority
        {
            get
            {
                return this.isHighPriority;
            }

            set
            {
                if (this.isHighPriority != value)
                {
                    this.isHighPriority = value;
                    this.RaisePropertyChanged("IsHighPriority");
                }
            }
        }

        /// <summary>
        /// Gets a value indicating whether this instance is initialized.
        /// </summary>
        public bool IsInitialized
        {
            get
            {
                return this.isInitialized;
            }

            private set
            {
                if (this.isInitialized != value)
                {
                    this.isInitialized = value;
                    this.RaisePropertyChanged("IsInitialized");
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is recording.
        /// </summary>
        public bool IsRecording
        {
            get
            {
                return this.isRecording;
            }

            set
            {
                if (this.isRecording != value)
                {
                    this.isRecording = value;
                    this.RaisePropertyChanged("IsRecording");
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is recording device conference.
        /// </summary>
        public bool IsRecordingDeviceConference
        {
            get
            {
                return this.isRecordingDeviceConference;
            }

            set
            {
                if (this.isRecordingDeviceConference != value)
                {
                    this.isRecordingDeviceConference = value;
                    this.RaisePropertyChanged("IsRecordingDeviceConference");
                }
            }
        }

        /// <summary>
        /// Gets a value indicating whether this instance is conference.
        /// </summary>
        public bool IsConferenceCall
        {
            get
            {
                // Two or more parties count as a conference. The value is derived, so
                // HandlePartiesCollectionChanged re-raises it after every change to Parties.
                return this.Parties.Count() >= 2;
            }
        }

        /// <summary>
        /// Gets or sets the line.
        /// </summary>
        public IDestinationLine Line
        {
            get
            {
                return this.line;
            }

            set
            {
                // A call moving between lines is removed from the old line first and then added to
                // the new one, which keeps each line's call list matched to this property.
                if (this.line != value)
                {
                    if (this.line != null)
                    {
                        this.line.RemoveDeviceCall(this);
                    }

                    this.line = value;

                    if (this.line != null)
                    {
                        // A call for an offline destination is still stored in Line and announced,
                        // but it is only logged and never registered with the line.
                        if (this.line.Destination.IsOnline == false)
                        {
                            this.logger.ErrorFormat("DeviceCall created for offline destination '{0}'", this.line.Destination.Number);
                        }
                        else
                        {
                            this.line.AddDeviceCall(this);
                        }
                    }

                    this.RaisePropertyChanged("Line");
                }
            }
        }

        /// <summary>
        /// Gets or sets the notes.
        /// </summary>
        public string Notes
        {
            get
            {
                return this.notes;
            }

            set
            {
                if (this.notes != value)
                {
                    this.notes = value;
                    this.RaisePropertyChanged("Notes");
                }
            }
        }

        /// <summary>
        /// Gets or sets the parties.
        /// </summary>
        public ThreadSafeObservableCollection<IDeviceCallParty> Parties
        {
            get
            {
                return this.parties;
            }

            private set
            {
                if (this.parties != value)
                {
                    this.parties = value;
                    this.RaisePropertyChanged("Parties");
                }
            }
        }

        /// <summary>
        /// Gets or sets the previous ID.
        /// </summary>
        public string PreviousID
        {
            get
            {
                return this.previousID;
            }

            set
            {
                if (this.previousID != value)
                {
                    this.previousID = value;
                    this.RaisePropertyChanged("PreviousID");
                }
            }
        }

        /// <summary>
        /// Gets or sets the recording.
        /// </summary>
        public string Recording
        {
            get
            {
                return this.recording;
            }

            set
            {
                if (this.recording != value)
                {
                    this.recording = value;
                    this.RaisePropertyChanged("Recording");
                }
            }
        }

        /// <summary>
        /// Gets or sets the recording length.
        /// </summary>
        public TimeSpan RecordingLength
        {
            get
            {
                return this.recordingLength;
            }

            set
            {
                if (this.recordingLength != value)
                {
                    this.recordingLength = value;
                    this.RaisePropertyChanged("RecordingLength");
                }
            }
        }

        /// <summary>
        /// Gets or sets the recording line.
        /// </summary>
        public IDestinationLine RecordingLine
        {
            get
            {
                return this.recordingLine;
            }

            set
            {
                if (this.recordingLine != value)
                {
                    this.recordingLine = value;
                    this.RaisePropertyChanged("RecordingLine");
                }
            }
        }

        /// <summary>
        /// Gets the selected contact names collected.
        /// </summary>
        public Dictionary<string, string> SelectedContactMatches
        {
            get { return this.selectedContactMatches; }
        }

        /// <summary>
        /// Gets or sets the session ID.
        /// </summary>
        public string SessionID
        {
            get
            {
                return this.sessionID;
            }

            set
            {
                if (this.sessionID != value)
                {
                    this.sessionID = value;
                    this.RaisePropertyChanged("SessionID");
                }
            }
        }

        /// <summary>
        /// Gets or sets the document ID.
        /// </summary>
        public string DocumentID
        {
            get
            {
                return this.documentID;
            }

            set
            {
                if (this.documentID != value)
                {
                    this.documentID = value;
                    this.RaisePropertyChanged("DocumentID");
                }
            }
        }

        /// <summary>
        /// Gets or sets the status.
        /// </summary>
        public DeviceCallStatus Status
        {
            get
            {
                return this.status;
            }

            set
            {
                if (this.status != value)
                {
                    this.status = value;
                    this.RaisePropertyChanged("Status");
                }
            }
        }

        /// <summary>
        /// Gets the status info.
        /// </summary>
        public string StatusInfo
        {
            get
            {
                return this.statusInfo;
            }

            private set
            {
                if (this.statusInfo != value)
                {
                    // A null value is stored as an empty string, so StatusInfo is never null; it
                    // holds a status key such as "LineStateBusy", or empty when there is nothing
                    // to show.
                    this.statusInfo = value ?? string.Empty;
                    this.RaisePropertyChanged("StatusInfo");
                }
            }
        }

        /// <summary>
        /// Gets or sets the states.
        /// </summary>
        public ThreadSafeObservableCollection<IDeviceCallState> States
        {
            get
            {
                return this.states;
            }

            set
            {
                if (this.states != value)
                {
                    this.states = value;
                    this.RaisePropertyChanged("States");
                }
            }
        }

        /// <summary>
        /// Gets or sets the subject.
        /// </summary>
        public string Subject
        {
            get
            {
                return this.subject;
            }

            set
            {
                if (this.subject != value)
                {
                    this.subject = value;
                    this.RaisePropertyChanged("Subject");
                    // HasSubject is derived from Subject, so its binding is refreshed together
                    // with it.
                    this.RaisePropertyChanged("HasSubject");
                }
            }
        }

        /// <summary>
        /// Gets or sets the third party call ID.
        /// </summary>
        public string ThirdPartyCallID
        {
            get
            {
                return this.thirdPartyCallID;
            }

            set
            {
                if (this.thirdPartyCallID != value)
                {
                    this.thirdPartyCallID = value;
                    this.RaisePropertyChanged("ThirdPartyCallID");
                }
            }
        }

        /// <summary>
        /// Gets or sets the transferring from.
        /// </summary>
        public string TransferringFrom
        {
            get
            {
                return this.transferringFrom;
            }

            set
            {
                if (this.transferringFrom != value)
                {
                    this.transferringFrom = value;
                    this.RaisePropertyChanged("TransferringFrom");
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is in work timer mode
        /// </summary>
        public bool IsWorkTimerActive
        {
            get
            {
                return this.isWorkTimerActive;
            }

            set
            {
                if (this.isWorkTimerActive != value)
                {
                    this.isWorkTimerActive = value;
                    this.RaisePropertyChanged("IsWorkTimerActive");
                }
            }
        }

        /// <summary>
        /// Gets the start time.
        /// </summary>
        public DateTime StartTime
        {
            get
            {
                return this.callStartTime;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is SIP SP ringing.
        /// </summary>
        public bool IsSIPSPRinging
        {
            get
            {
                return this.sipSPRinging;
            }

            set
            {
                // Every value is stored, but PropertyChanged is raised only when the new value is
                // true, so bindings are not told about a change back to false.
                this.sipSPRinging = value;

                if (this.sipSPRinging == true)
                {
                    this.RaisePropertyChanged("IsSIPSPRinging");
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is SIP SP ringing Media.
        /// </summary>
        public bool IsSIPSPRingingMedia
        {
            get
            {
                return this.sipSPRingingMedia;
            }

            set
            {
                // Same rule as IsSIPSPRinging: the value is always stored, and only true is
                // announced.
                this.sipSPRingingMedia = value;

                if (this.sipSPRingingMedia == true)
                {
                    this.RaisePropertyChanged("IsSIPSPRingingMedia");
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is offline call.
        /// </summary>
        public bool IsOffLineCall
        {
            // Plain auto-property without a change notification; nothing in this class sets or
            // reads it.
            get;
            set;
        }


        /// <summary>
        /// Gets or sets a value indicating whether this instance is elderix managed contact call.
        /// </summary>
        public bool IsMMCCall
        {
            get
            {
                return this.isMMCCall;
            }

            set
            {
                if (this.isMMCCall != value)
                {
                    this.isMMCCall = value;
                    this.RaisePropertyChanged("IsMMCCall");
                }
            }
        }
        #endregion

        #region Instance Methods
        
        /// <summary>
        /// Copies the properties from a device call state.
        /// </summary>
        /// <param name="lines">The lines.</param>
        /// <param name="state">The state.</param>
        public void CopyPropertiesFrom(IEnumerable<IDestinationLine> lines, IDeviceCallState state)
        {
            // EventCallID is always overwritten, even with null or empty. ID, SessionID, Subject
            // and ConferenceInfo below are taken only when the state has a non-empty value.
            this.EventCallID = state.EventCallID;
            
            // Features are replaced unless the state is a RemotePartyUpdate that carries no
            // features, so a bare party update keeps the current set. Any other event replaces the
            // set even when it carries None.
            if (state.FeaturesAllowed != DeviceCallFeatures.None ||
                state.EventType != DeviceCallEvent.RemotePartyUpdate)
            {
                this.FeaturesAllowed = state.FeaturesAllowed;
            }
            
            if (!string.IsNullOrEmpty(state.ID))
            {
                this.ID = state.ID;
            }
            
            // Only latches on: a later state with false never clears an earlier true.
            if (state.IsHighPriority)
            {
                this.IsHighPriority = state.IsHighPriority;
            }
            
            if (!string.IsNullOrEmpty(state.SessionID))
            {
                this.SessionID = state.SessionID;
            }
            
            if (!string.IsNullOrEmpty(state.Subject))
            {
                this.Subject = state.Subject;
            }
            
            // These are copied without a check, so a state that lacks them resets them on the
            // call.
            this.TransferringFrom = state.TransferringFrom;
            this.IsWorkTimerActive = state.IsWorkTimerActive;            
            this.IsSIPSPRinging = state.IsSIPSPRinging;
            
            if (!string.IsNullOrEmpty(state.ConferenceInfo))
            {
                this.ConferenceInfo = state.ConferenceInfo;
            }
            
            // The line is found by matching the state's monitor handle. It is looked up again on a
            // handle change only when the state carries an ID. If no line matches, FirstOrDefault
            // gives null and the Line setter detaches the call from its previous line.
            if (this.Line == null)
            {
                this.Line = lines.FirstOrDefault(l => l.MonitorHandle == state.MonitorHandle);
            }
            else if (this.Line.MonitorHandle != state.MonitorHandle && !string.IsNullOrEmpty(state.ID))
            {
                this.Line = lines.FirstOrDefault(l => l.MonitorHandle == state.MonitorHandle);
            }

            this.IsMMCCall = state.IsMMCCall;

            // UpdateStatus must run before the parties are replaced, because it may append held or
            // earlier parties to state.Parties, and the replacement below then carries them into
            // this call's Parties.
            this.UpdateStatus(state);

            // As we don't want ot overwrite callers by the responses from consult calls.
            // for example, loclaCmdStartCallOriginate. 
            if (state.EventType != DeviceCallEvent.ExtensionInUse && state.State != DeviceCallStates.ExtensionInUse)
            {
                // An empty party list from the state is applied only for CallOriginated; any other
                // event with no parties keeps the current parties.
                if (state.Parties.Count > 0 || state.EventType == DeviceCallEvent.CallOriginated)
                {
                    //Correct for the svr response to a CallRetrieve which has New-Connected + Held-Connected Xref Items.
                    //At one stage appeared that state.Parties were being permanently altered in other contexts, hence this check
                    if (this.Parties.Count <= 1 || state.EventType != DeviceCallEvent.CallRetrieved || state.EventCause != DeviceCallEventCause.Retrieve)
                    {
                        // The lambda gets an existing party and its incoming counterpart and
                        // copies the incoming data into the existing object.
                        this.Parties.Replace(state.Parties, (destination, source) => destination.CopyPropertiesFrom(source));
                    }
                }
            }
            
            // Every state passed here ends up in the history, whichever branches above were taken.
            this.States.Add(state);
        }

        /// <summary>
        /// Copies the properties from a local device call state.
        /// </summary>
        /// <param name="lines">The lines.</param>
        /// <param name="state">The state.</param>
        /// <param name="updatePartyInformation">if set to <c>true</c> [update party information].</param>
        public void CopyPropertiesFromLocal(IEnumerable<IDestinationLine> lines, IDeviceCallState state, bool updatePartyInformation = false)
        {
            // The features a local event may carry over are limited to those the line allows from
            // the server. With no line the mask is None, so no current feature survives through
            // this path.
            var maximum = this.Line != null ? this.Line.AllowedServerFeatures : DeviceCallFeatures.None;
            // ID and SessionID are saved so that the local state cannot replace them; both are
            // restored after the merge.
            var id = this.ID;
            var sessionId = this.SessionID;
            var localFeaturesAllowed = this.FeaturesAllowed & maximum;
            
            // Emptying the state's parties makes CopyPropertiesFrom keep the existing parties for
            // any event other than CallOriginated. This empties the list on the caller's state
            // object too.
            if (this.Parties.Count > 0 && !updatePartyInformation)
            {
                state.Parties.Clear();
            }

            // If the call is on hold we don't want to clear the Retrieve Calls Feature
            if (state.State == DeviceCallStates.Held)
            {
                // Example: if FeaturesAllowed includes RetrieveCall but the line mask does not,
                // RetrieveCall is still carried over while the call is held.
                localFeaturesAllowed |= this.FeaturesAllowed & DeviceCallFeatures.RetrieveCall;
            }
            
            this.CopyPropertiesFrom(lines, state);

            // The merge may have replaced FeaturesAllowed with the state's set. OR-ing the saved
            // bits back in means a local state can add features but cannot remove the carried
            // ones. Example: current A|B, mask A, state C gives C, then C|A.
            this.FeaturesAllowed |= localFeaturesAllowed;
            // The session is restored through the field, so no SessionID change is raised. ID goes
            // through its setter and notifies if the merge had changed it.
            this.sessionID = sessionId;
            this.ID = id;
        }

        /// <summary>
        /// Copies the properties from a server device call
        /// </summary>
        /// <param name="lines">The lines.</param>
        /// <param name="state">The state.</param>
        public void CopyPropertiesFromServer(IEnumerable<IDestinationLine> lines, IDeviceCallState state)
        {
            var maximum = this.Line != null ? this.Line.AllowedServerFeatures : DeviceCallFeatures.None;
            // XOR finds the bits where the current and server sets differ, limited to the line's
            // allowed server features. XOR-ing them back makes those bits match the server, and
            // bits outside the mask keep their local value. Example: current 0110, server 0001,
            // mask 0101 gives difference 0101, result 0011.
            var localFeaturesAllowed = (this.FeaturesAllowed ^ state.FeaturesAllowed) & maximum;

            this.FeaturesAllowed ^= localFeaturesAllowed;
            this.IsMMCCall = state.IsMMCCall;

            // these events affect the status of the call. So don't do anything
            // special for event type and cause, just update the status.
            if (state.EventType == DeviceCallEvent.CallConferenced ||
                state.EventType == DeviceCallEvent.CallCleared ||
                (state.EventType == DeviceCallEvent.CallOriginated &&
                 state.EventCause == DeviceCallEventCause.ConsCallInvoked))
            {
                this.UpdateStatus(state);
            }            

            // An empty server party list leaves the current parties unchanged.
            if (state.Parties.Count > 0)
            {
                this.Parties.Replace(state.Parties, (destination, source) => destination.CopyPropertiesFrom(source));
            }
            
            if (!string.IsNullOrEmpty(state.Subject))
            {
                this.Subject = state.Subject;
            }
            
            if (state.IsHighPriority)
            {
                // Latches on, as in CopyPropertiesFrom: false from the server never clears it.
                this.IsHighPriority = state.IsHighPriority;
            }
            
            if (state.ConferenceInfo != null && this.ConferenceInfo == null)
            {
                // Taken only while no conference info is known, so the first value received is
                // kept.
                this.ConferenceInfo = state.ConferenceInfo;
            }
            
            // Unlike the other merge paths, the identifiers are overwritten without a check, even
            // with null or empty values from the server.
            this.ID = state.ID;
            this.PreviousID = state.PreviousID;
            this.SessionID = state.SessionID;
            // Stored without a notification; only RealFullyQualifiedGlobalCallID reads it.
            this.realEventCallID = state.EventCallID;
            
            if (state.EventType != DeviceCallEvent.CallReceived && state.EventType != DeviceCallEvent.CallCleared)
            {
                this.sessionID = state.SessionID;
            }
            
            // Special case for consultation calls
            // These are complex events that must be transactional so only update the states for these events
            if (state.State == DeviceCallStates.Idle ||
                state.State == DeviceCallStates.OutOfService ||
                state.State == DeviceCallStates.Unavailable ||
                (state.EventType == DeviceCallEvent.CallDelivered &&
                 (state.EventCause == DeviceCallEventCause.UnsupervisedTransfer ||
                  state.EventCause == DeviceCallEventCause.RedirectedTo ||
                  state.EventCause == DeviceCallEventCause.DivertedAlwaysTo ||
                  state.EventCause == DeviceCallEventCause.DivertedNoAnswerTo ||
                  state.EventCause == DeviceCallEventCause.DivertedOnBusyTo)) ||
                (state.EventType == DeviceCallEvent.CallEstablished &&
                 state.EventCause == DeviceCallEventCause.SupervisedTransfer))
            {
                this.States.Add(state);
            }
        }
        
        /// <summary>
        /// Disposes the object.
        /// </summary>
        public void Dispose()
        {
            // Dispose(true) stops and unhooks the duration timer.
            this.Dispose(true);

            //// GC.SuppressFinalize(this) tells the garbage collector that the object's finalizer 
            //// (if it has one) has nothing to do, since we're cleaning up explicitly.
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Fixes incorrectly blank numbers used on super-trunks for outgoing calls.
        /// </summary>
        /// <param name="state">The state of the DeviceCall being fixed</param>
        public void FixOutgoingDialledNumber(IDeviceCallState state)
        {
            // Bail out when there's nothing to fix
            if (state == null || state.Parties == null)
            {
                return;
            }

            string dialed;

            // Clearing or transfer events reset the trunk map, three setup events are ignored, and
            // every other event tries to fill in blank party numbers from the map.
            switch (state.EventType)
            {
                case DeviceCallEvent.CallCleared:
                case DeviceCallEvent.CallTransferred:
                    //// Clear the entire dictionary on these two events
                    this.logger.Info("Cleared the trunk dialed map.");
                    this.trunkToDialledMap.Clear();
                    break;
                case DeviceCallEvent.CallOriginated:
                case DeviceCallEvent.MonitorSet:
                case DeviceCallEvent.AccountCodeSet:
                    //// Ignore these events
                    break;
                default:
                    // Only parties on a real trunk are handled, meaning a non-empty trunk number
                    // other than "0". The first number known for that trunk is remembered and
                    // reused when the same trunk later reports a party with no number.
                    foreach (var party in state.Parties)
                    {
                        try
                        {
                            //// Deal with outgoing digits for super-trunk villever
                            if (string.IsNullOrEmpty(party.TrunkNumber) == false && party.TrunkNumber != "0")
                            {
                                dialed = null;

                                //// See if the trunk already exists
                                if (!this.trunkToDialledMap.TryGetValue(party.TrunkNumber, out dialed))
                                {
                                    //// if not then add entry for trunk (If there's a party number use it, else use the dialed digits (so long as it isn't a call received event)
                                    if (!string.IsNullOrEmpty(party.Number))
                                    {
                                        dialed = party.Number;
                                    }
                                    else if (!string.IsNullOrEmpty(state.DialedDigits) && state.EventType != DeviceCallEvent.CallReceived)
                                    {
                                        dialed = state.DialedDigits;
                                    }

                                    //// See if the above resulted in a valid dialed number
                                    if (!string.IsNullOrEmpty(dialed))
                                    {
                                        this.logger.InfoFormat("Added the following to the trunk dialed map ({0},{1}).", party.TrunkNumber, dialed);
                                        // Add cannot meet an existing key here, because this
                                        // branch runs only after TryGetValue missed. Two parties
                                        // on the same trunk in one state are handled by the lookup
                                        // for the second one.
                                        this.trunkToDialledMap.Add(party.TrunkNumber, dialed);
                                    }
                                }

                                //// If the trunk exists in the dictionary and the corresponding party has no number then update the state's party with the saved dialed number
                                if (string.IsNullOrEmpty(party.Number) && !string.IsNullOrEmpty(dialed))
                                {
                                    this.logger.InfoFormat("State updated to use {0} for party {1}.", dialed, party.Number);
                                    party.Number = dialed;
                                    party.Name = string.Empty;
                                    state.Number = party.Number;
                                    state.Name = party.Name;
                                }
                            }
                        }
                        catch (Exception e)
                        {
                            this.logger.Error("Failed to fix outgoing digit for party.", e);
                        }
                    }
                    break;
            }
        }

        /// <summary>
        /// Full initialization from a state: merges it through CopyPropertiesFrom, then marks the
        /// call initialized and restarts the duration clock.
        /// </summary>
        public void Initialize(IEnumerable<IDestinationLine> lines, IDeviceCallState state)
        {
            this.CopyPropertiesFrom(lines, state);
            this.InitializeAfterCopyProperties();
        }

        /// <summary>
        /// Initializes the device call from local state.
        /// </summary>
        /// <param name="lines">The lines.</param>
        /// <param name="state">The state.</param>
        public void InitializeFromLocal(IEnumerable<IDestinationLine> lines, IDeviceCallState state)
        {
            this.CopyPropertiesFromLocal(lines, state);
            // Same finishing step as Initialize, after the local merge has protected ID, session
            // and local features.
            this.InitializeAfterCopyProperties();
        }

        /// <summary>
        /// Initializes the device call from server.
        /// </summary>
        /// <param name="lines">The lines.</param>
        /// <param name="state">The state.</param>
        public void InitializeFromServer(IEnumerable<IDestinationLine> lines, IDeviceCallState state)
        {
            // Unlike the other two initializers, this one neither sets IsInitialized nor resets
            // StartTime.
            this.CopyPropertiesFromServer(lines, state);
        }

        /// <summary>
        /// Receives the weak event.
        /// </summary>
        /// <param name="managerType">Type of the manager.</param>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="EventArgs" /> instance containing the event data.</param>
        /// <returns>
        /// true if the listener handled the event; otherwise, false.
        /// </returns>
        public virtual bool ReceiveWeakEvent(Type managerType, object sender, EventArgs e)
        {
            // Only collection-change events coming from this call's own Parties are handled and
            // answered with true; anything else is logged and answered with false.
            if (managerType == typeof(CollectionChangedEventManager))
            {
                if (sender == this.Parties)
                {
                    // The arguments are cast with as, which gives null for any other type; the
                    // handler does not use them.
                    this.HandlePartiesCollectionChanged(sender, e as System.Collections.Specialized.NotifyCollectionChangedEventArgs);
                    return true;
                }
            }

            this.logger.ErrorFormat("Crashing in DeviceCall.ReceiveWeakEvent ({0},{1})", managerType.Name, sender.GetType().Name);
            return false;
        }

        /// <summary>
        /// Raises the PropertyChanged event.
        /// </summary>
        /// <param name="propertyName">Name of the property.</param>
        protected void RaisePropertyChanged(string propertyName)
        {
            if (this.PropertyChanged != null)
            {
                //// Call the event handlers directly to ensure that they are all called synchronously
                //// The default WPF implementation marshals the handler onto the UI thread which could 
                //// cause the property update to take long enough for the next update to be lost
                this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        /// <summary>
        /// Appends the given parties and then marks every held party Held, including parties that
        /// were already on the list.
        /// </summary>
        private void AddHeldParties(ICollection<IDeviceCallParty> parties)
        {
            this.HeldParties.AddRange(parties);

            foreach (var party in this.HeldParties)
            {
                party.Status = DeviceCallStatus.Held;
            }
        }

        /// <summary>
        /// Each held party is reset to Unknown before the list is emptied, so a party that is also
        /// in Parties no longer shows as held.
        /// </summary>
        private void ClearHeldParties()
        {
            foreach (var party in this.HeldParties)
            {
                party.Status = DeviceCallStatus.Unknown;
            }

            this.HeldParties.Clear();
        }

        /// <summary>
        /// Only the first call does anything, because it nulls the field. Unhooking Tick removes
        /// the timer's reference to this instance's handler. After this, Duration still changes on
        /// each read but is no longer announced.
        /// </summary>
        private void ClearTimer()
        {
            if (this.durationTimer != null)
            {
                this.durationTimer.Stop();
                this.durationTimer.Tick -= this.NotifyDurationChanged;
                this.durationTimer = null;
            }
        }

        /// <summary>
        /// Managed cleanup, which here means the timer, runs only when called from Dispose(); the
        /// finalizer path just sets the flag.
        /// </summary>
        private void Dispose(bool disposing)
        {
            if (!this.disposed)
            {
                if (disposing)
                {
                    this.ClearTimer();
                }
            }

            this.disposed = true;
        }

        private void HandlePartiesCollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            // Any add, remove or reset in Parties may cross the two-party threshold, so the
            // derived flag is announced on every change.
            this.RaisePropertyChanged("IsConferenceCall");
        }

        private void InitializeAfterCopyProperties()
        {
            // Restarting the clock here makes Duration count from the first merged state instead
            // of from object construction.
            this.IsInitialized = true;
            this.callStartTime = DateTime.Now;
        }

        private void NotifyDurationChanged(object sender, EventArgs e)
        {
            // Runs on each timer tick, once per second, to prompt bindings to read Duration again.
            this.RaisePropertyChanged("Duration");
        }

        /// <summary>
        /// Handles the event in two passes. The first pass sets StatusInfo, where only CallFailed
        /// gives a non-empty key and CallReceived may set one later. The second sets Status and
        /// reconciles HeldParties, often appending parties to state.Parties so the caller's
        /// following party replacement includes them.
        /// </summary>
        private void UpdateStatus(IDeviceCallState state)
        {
            switch (state.EventType)
            {
                case DeviceCallEvent.CallFailed:
                    // Failure causes map to status keys, and destination busy and network busy
                    // share one key. Any other cause leaves the key empty.
                    switch (state.EventCause)
                    {
                        case DeviceCallEventCause.DestinationBusy:
                        case DeviceCallEventCause.NetworkBusy:
                            this.StatusInfo = "LineStateBusy";
                            break;
                        case DeviceCallEventCause.NoSuchNumber:
                            this.StatusInfo = "LineStateInvalidNumber";
                            break;
                        case DeviceCallEventCause.DestinationDoNotDisturb:
                            this.StatusInfo = "LineStateDND";
                            break;
                        case DeviceCallEventCause.DeviceOutOfService:
                            this.StatusInfo = "LineStatusOutOfService";
                            break;
                        default:
                            this.StatusInfo = string.Empty;
                            break;
                    }

                    break;
                default:
                    this.StatusInfo = string.Empty;
                    break;
            }
            
            switch (state.EventType)
            {
                case DeviceCallEvent.CallCleared:
                    // A cleared call stops its duration notifications and releases every held
                    // party.
                    this.Status = DeviceCallStatus.Cleared;
                    this.ClearTimer();
                    this.ClearHeldParties();
                    break;
                case DeviceCallEvent.CallConferenced:
                    this.Status = DeviceCallStatus.Conferenced;
                    // A conference with more than one held party while AlternateCall is still
                    // offered is treated as a consultation swap. Parties that were not held become
                    // held, and the previously held ones are released. Example: Parties {A,B,C},
                    // held {B,C} gives held {A}, with A appended to the state.
                    if (this.HeldParties.Count > 1 && state.FeaturesAllowed.HasFlag(DeviceCallFeatures.AlternateCall))
                    {
                        this.Status = DeviceCallStatus.ConnectedConsulting;
                        var previousHeldParties = new List<IDeviceCallParty>(this.HeldParties);
                        this.ClearHeldParties();
                        foreach (var p in this.Parties)
                        {
                            if (!previousHeldParties.Contains(p))
                            {
                                p.Status = DeviceCallStatus.Held;
                                this.HeldParties.Add(p);
                                state.Parties.Add(p);
                            }
                        }
                    }
                    else
                    {
                        // Otherwise everyone is joined in the conference, so no party stays held.
                        this.ClearHeldParties();
                    }

                    break;
                case DeviceCallEvent.CallDelivered:
                    // A delivery while parties are held is a consultation call ringing out. The
                    // held parties are appended to the state so they stay in the call's party list
                    // after the replacement.
                    if (this.HeldParties.Count > 0)
                    {
                        state.Parties.AddRange(this.HeldParties);
                        this.Status = DeviceCallStatus.CallingConsulting;
                    }
                    else
                    {
                        this.Status = DeviceCallStatus.Calling;
                    }

                    break;
                case DeviceCallEvent.CallDiverted:
                    // A diversion is shown as cleared, but unlike CallCleared it leaves the timer
                    // and the held parties as they are.
                    this.Status = DeviceCallStatus.Cleared;
                    break;
                case DeviceCallEvent.CallEstablished:
                    if (this.HeldParties.Count > 0)
                    {
                        // Held and state parties are merged, and duplicates are removed by
                        // DeviceCallPartyNumberComparer. Example: held {A}, state {B} gives {A,B};
                        // 2 > 1, so the state takes the merged list and the call is consulting. If
                        // the held parties were already in the state, the list is not larger and
                        // the call is simply connected.
                        var parties = this.HeldParties.Union(state.Parties).Distinct(new DeviceCallPartyNumberComparer()).ToList();
                        if (parties.Count() > state.Parties.Count())
                        {
                            state.Parties.Clear();
                            state.Parties.AddRange(parties);
                            this.Status = DeviceCallStatus.ConnectedConsulting;
                        }
                        else
                        {
                            // Cleared directly rather than through ClearHeldParties, so the
                            // parties' Status values are left as they were.
                            this.HeldParties.Clear();
                            this.Status = DeviceCallStatus.Connected;
                        }
                    }
                    else
                    {
                        //// split conference
                        if (state.EventCause == DeviceCallEventCause.ConferenceSplitInvoked)
                        {
                            // For a conference split, parties of this call whose number is missing
                            // from the state are the ones split off. They become held and are
                            // appended to the state.
                            this.Status = DeviceCallStatus.ConnectedConsulting;
                            foreach (var party in this.Parties)
                            {
                                var stateParty = state.Parties.FirstOrDefault(p => p.Number == party.Number);
                                if (stateParty == null)
                                {
                                    party.Status = DeviceCallStatus.Held;
                                    this.HeldParties.Add(party);
                                    state.Parties.Add(party);
                                }
                            }
                        }
                        else
                        {
                            this.Status = DeviceCallStatus.Connected;
                        }
                    }
                    break;
                case DeviceCallEvent.CallHeld:
                    switch (state.EventCause)
                    {
                        // Consultation and hard hold mark the whole call Held without touching the
                        // party lists.
                        case DeviceCallEventCause.ConsHold:
                        case DeviceCallEventCause.HardHold:
                            this.Status = DeviceCallStatus.Held;
                            break;
                        default:
                            // For any other hold cause, each party missing from the state by
                            // number becomes held and is added to the held list and the state,
                            // unless a held party with that number already exists. A party present
                            // in the state has the state's copy marked held and added to
                            // HeldParties.
                            this.Status = DeviceCallStatus.Hold;
                            foreach (var party in this.Parties)
                            {
                                var stateParty = state.Parties.FirstOrDefault(p => p.Number == party.Number);
                                if (stateParty == null)
                                {
                                    party.Status = DeviceCallStatus.Held;
                                    var heldParty = this.HeldParties.FirstOrDefault(p => p.Number == party.Number);
                                    if (heldParty == null)
                                    {
                                        this.HeldParties.Add(party);
                                        state.Parties.Add(party);
                                    }
                                }
                                else
                                {
                                    stateParty.Status = DeviceCallStatus.Held;
                                    this.HeldParties.Add(stateParty);
                                }
                            }

                            break;
                    }

                    // A held call loses the RedirectCall feature. The change goes through the
                    // FeaturesAllowed setter, so commands are re-queried.
                    if ((this.FeaturesAllowed & DeviceCallFeatures.RedirectCall) != DeviceCallFeatures.None)
                    {
                        this.logger.Info("Disabled RedirectCall feature for CallHeld event.");
                        this.FeaturesAllowed &= ~DeviceCallFeatures.RedirectCall;
                    }

                    break;
                case DeviceCallEvent.CallOriginated:
                    this.Status = DeviceCallStatus.Dialing;
                    // For a consultation origination, the current parties become the held set and
                    // the newly dialed parties in the state are marked held as well. The
                    // previously held parties are appended to the state, still carrying the
                    // Unknown status that ClearHeldParties gave them.
                    if (state.EventCause == DeviceCallEventCause.ConsCallInvoked)
                    {
                        var previousHeldParties = new List<IDeviceCallParty>(this.HeldParties);
                        this.ClearHeldParties();
                        this.AddHeldParties(this.Parties);
                        foreach (var destinationNumber in state.Parties)
                        {
                            destinationNumber.Status = DeviceCallStatus.Held;
                        }

                        foreach (var heldParty in previousHeldParties)
                        {
                            state.Parties.Add(heldParty);
                        }
                    }

                    break;
                case DeviceCallEvent.CallRetrieved:
                    // More than one party in the state means Hold, and one or none means
                    // Connected; an AlternateCallInvoked cause overrides this below.
                    this.Status = state.Parties != null && state.Parties.Count() > 1
                        ? DeviceCallStatus.Hold
                        : DeviceCallStatus.Connected;
                    // Alternating swaps which leg is held, as in the conference case. Example:
                    // held {B}, Parties {A,B} gives held {A}, with B reset to Unknown and A
                    // appended to the state.
                    if (state.EventCause == DeviceCallEventCause.AlternateCallInvoked)
                    {
                        this.Status = DeviceCallStatus.ConnectedConsulting;
                        var previousHeldParties = new List<IDeviceCallParty>(this.HeldParties);
                        this.ClearHeldParties();
                        foreach (var p in this.Parties)
                        {
                            if (!previousHeldParties.Contains(p))
                            {
                                p.Status = DeviceCallStatus.Held;
                                this.HeldParties.Add(p);
                                state.Parties.Add(p);
                            }
                        }
                    }
                    else
                    {
                        // Held parties are kept only when the result is Connected, the cause is
                        // Retrieve and the state carries a number; every other retrieve releases
                        // them.
                        if (this.Status == DeviceCallStatus.Connected && state.EventCause == DeviceCallEventCause.Retrieve && !string.IsNullOrEmpty(state.Number))
                        {
                            //// ok perhaps we're retreiving a private call from another instance
                            //// don't clear the other parties
                        }
                        else
                        {
                            this.ClearHeldParties();
                        }
                    }

                    break;
                case DeviceCallEvent.CallReceived:
                    // Recall causes get their own key; any other incoming call has an empty key.
                    if (state.EventCause == DeviceCallEventCause.RecallHeldParty || state.EventCause == DeviceCallEventCause.TransferRecallNoAnswer)
                    {
                        this.StatusInfo = "LineStatusRecall";
                    }
                    else
                    {
                        this.StatusInfo = string.Empty;
                    }
                    
                    this.Status = DeviceCallStatus.Ringing;
                    break;
                case DeviceCallEvent.CallTransferred:
                    // A transfer is shown as connected with a consultation in progress; the party
                    // lists are left as they are.
                    this.Status = DeviceCallStatus.ConnectedConsulting;
                    break;
                case DeviceCallEvent.DeviceDropped:
                    // A missing party list counts as zero. A conference that is not flagged
                    // IsMMCCall falls back to Hold when more than one party remains, and to
                    // Connected otherwise. Example: the state lists 2 parties after a drop, so the
                    // result is Hold and TransferCall stays.
                    var partiesCount = state.Parties != null ? state.Parties.Count() : 0;
                    if (this.Status == DeviceCallStatus.Conferenced && !this.IsMMCCall)
                    {
                        this.Status = partiesCount > 1
                            ? DeviceCallStatus.Hold
                            : DeviceCallStatus.Connected;
                    }

                    // With one party or none left, TransferCall is removed through the
                    // FeaturesAllowed setter.
                    if (partiesCount <= 1)
                    {
                        this.FeaturesAllowed &= ~DeviceCallFeatures.TransferCall;
                    }

                    break;
                case DeviceCallEvent.CallFailed:
                    // This relies on the first switch having already set the failure key. The key
                    // is copied onto each state party along with Failed, then cleared at call
                    // level, and the held parties are appended so they stay in the call.
                    if (this.HeldParties.Count > 0)
                    {
                        foreach (var party in state.Parties)
                        {
                            party.StatusInfo = this.StatusInfo;
                            party.Status = DeviceCallStatus.Failed;
                        }

                        this.StatusInfo = string.Empty;
                        state.Parties.AddRange(this.HeldParties);
                        this.Status = DeviceCallStatus.FailedConsulting;
                    }
                    else
                    {
                        this.Status = DeviceCallStatus.Failed;
                    }

                    break;
                case DeviceCallEvent.CallQueued:
                    this.Status = DeviceCallStatus.Queued;
                    break;
                case DeviceCallEvent.ConferenceHeld:
                    // Only a hard hold is handled here. The party whose number equals state.Number
                    // becomes held and is added to the held list unless a held party with that
                    // number is already there; any other cause changes nothing.
                    switch (state.EventCause)
                    {
                        case DeviceCallEventCause.HardHold:
                            var party = this.Parties.FirstOrDefault(p => p.Number == state.Number);
                            if (party != null)
                            {
                                party.Status = DeviceCallStatus.Held;
                                var heldParty = this.HeldParties.FirstOrDefault(p => p.Number == state.Number);
                                if (heldParty == null)
                                {
                                    this.HeldParties.Add(party);
                                }
                            }

                            break;
                    }

                    break;
                case DeviceCallEvent.RemotePartyUpdate:
                    // Remote party updates leave Status as it is.
                    break;
                default:
                    // Any event not listed above resets Status to Unknown.
                    this.Status = DeviceCallStatus.Unknown;
                    break;
            }
        }
        #endregion
    }
}
