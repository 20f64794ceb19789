using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;

namespace Elderix.Communicator.Models
{
    /// <summary>
    /// Represents a device call.
    /// </summary>
    public interface IDeviceCall : IDisposable, INotifyPropertyChanged
    {
        #region Public Properties

        /// <summary>
        /// Gets or sets the collaboration client process.
        /// </summary>
        /// <value>
        /// <see cref="Process"/>
        /// </value>
        Process CollaborationClientProcess { get; set; }

        /// <summary>
        /// Gets or sets the conference information.
        /// </summary>
        /// <value>
        /// The conference information.
        /// </value>
        string ConferenceInfo { get; set; }

        /// <summary>
        /// Gets the event call ID.
        /// </summary>
        /// <value>
        /// Event call ID.
        /// </value>
        string EventCallID { get; }

        /// <summary>
        /// Gets or sets the features allowed.
        /// </summary>
        /// <value>
        /// The features allowed.
        /// </value>
        DeviceCallFeatures FeaturesAllowed { get; set; }

        /// <summary>
        /// Gets or sets the fully qualified global call ID.
        /// </summary>
        /// <value>
        /// The fully qualified global call ID.
        /// </value>
        string FullyQualifiedGlobalCallID { get; }

        /// <summary>
        /// RealFullyQualifiedGlobalCallID contains the Global event ID for the calls
        /// that were established. This is a work around to get the FullyQualifiedGlobalCallID
        /// value from the server
        /// </summary>
        string RealFullyQualifiedGlobalCallID { get; }

        /// <summary>
        /// Gets the held participants.
        /// </summary>
        /// <value>
        /// The held participants.
        /// </value>
        Collections.ThreadSafeObservableCollection<IDeviceCallParty> HeldParties { get; }

        /// <summary>
        /// Gets or sets the id.
        /// </summary>
        /// <value>
        /// The id.
        /// </value>
        string ID { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is cleared.
        /// </summary>
        /// <value>
        /// <c>true</c> if this instance is cleared; otherwise, <c>false</c>.
        /// </value>
        bool IsCleared { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is high priority.
        /// </summary>
        /// <value>
        /// <c>true</c> if this instance is high priority; otherwise, <c>false</c>.
        /// </value>
        bool IsHighPriority { get; set; }

        /// <summary>
        /// Gets a value indicating whether this instance is initialized.
        /// </summary>
        /// <value>
        /// <c>true</c> if this instance is initialized; otherwise, <c>false</c>.
        /// </value>
        bool IsInitialized { get; }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is recording.
        /// </summary>
        /// <value>
        /// <c>true</c> if this instance is recording; otherwise, <c>false</c>.
        /// </value>
        bool IsRecording { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is recording device conference.
        /// </summary>
        /// <value>
        ///   <c>true</c> if this instance is recording device conference; otherwise, <c>false</c>.
        /// </value>
        bool IsRecordingDeviceConference { get; set; }

        /// <summary>
        /// Gets or sets the line.
        /// </summary>
        /// <value>
        /// The line.
        /// </value>
        IDestinationLine Line { get; set; }

        /// <summary>
        /// Gets or sets the notes.
        /// </summary>
        /// <value>
        /// The notes.
        /// </value>
        string Notes { get; set; }

        /// <summary>
        /// Gets the parties.
        /// </summary>
        /// <value>
        /// The parties.
        /// </value>
        Collections.ThreadSafeObservableCollection<IDeviceCallParty> Parties { get; }

        /// <summary>
        /// Gets or sets the previous id.
        /// </summary>
        /// <value>
        /// The previous call id.
        /// </value>
        string PreviousID { get; set; }

        /// <summary>
        /// Gets or sets the recording file.
        /// </summary>
        /// <value>
        /// The recording file.
        /// </value>
        string Recording { get; set; }

        /// <summary>
        /// Gets or sets the recording duration.
        /// </summary>
        /// <value>
        /// The recording duration.
        /// </value>
        TimeSpan RecordingLength { get; set; }

        /// <summary>
        /// Gets or sets the recording line.
        /// </summary>
        /// <value>
        /// The recording line.
        /// </value>
        IDestinationLine RecordingLine { get; set; }

        /// <summary>
        /// Gets the selected contact matches.
        /// </summary>
        /// <value>
        /// The selected contact matches.
        /// </value>
        Dictionary<string, string> SelectedContactMatches { get; }

        /// <summary>
        /// Gets or sets the session ID.
        /// </summary>
        /// <value>
        /// The session ID.
        /// </value>
        string SessionID { get; set; }

        /// <summary>
        /// Gets or sets the DocumentID.
        /// </summary>
        /// <value>
        /// The session ID.
        /// </value>
        string DocumentID { get; set; }

        /// <summary>
        /// Gets or sets the status.
        /// </summary>
        /// <value>
        /// The status.
        /// </value>
        DeviceCallStatus Status { get; set; }

        /// <summary>
        /// Gets the status info.
        /// </summary>
        /// <value>
        /// The status info.
        /// </value>
        string StatusInfo { get; }

        /// <summary>
        /// Gets or sets the states.
        /// </summary>
        /// <value>
        /// The states.
        /// </value>
        Collections.ThreadSafeObservableCollection<IDeviceCallState> States { get; set; }

        /// <summary>
        /// Gets or sets the subject.
        /// </summary>
        /// <value>
        /// The subject.
        /// </value>
        string Subject { get; set; }

        /// <summary>
        /// Gets or sets the third party call ID.
        /// </summary>
        /// <value>
        /// The third party call ID.
        /// </value>
        string ThirdPartyCallID { get; set; }

        /// <summary>
        /// Gets or sets the transferring from.
        /// </summary>
        /// <value>
        /// The transferring from.
        /// </value>
        string TransferringFrom { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is work timer active.
        /// </summary>
        /// <remarks>
        /// The server send a event 3013(deviceDropped) with cause VM WorktimerExpired (322). We have to set the call status to 'Work' until the user clicks on the "Next Call" button.
        /// </remarks>
        /// <value>
        /// <c>true</c> if this instance is work timer active; otherwise, <c>false</c>.
        /// </value>
        bool IsWorkTimerActive
        {
            // Both set and cleared by call handling code. When a device dropped event arrives with
            // the work timer expired cause, the call stays in the work state until the user moves
            // on to the next call.
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the time when the call was started.
        /// </summary>
        /// <value>
        /// The time when the call was started.
        /// </value>
        DateTime StartTime { get; }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is SIPSP ringing.
        /// </summary>
        /// <value>
        /// <c>true</c> if this instance is SIPSP ringing; otherwise, <c>false</c>.
        /// </value>
        bool IsSIPSPRinging { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is SIPSP ringing media.
        /// </summary>
        /// <value>
        /// <c>true</c> if this instance is SIPSP ringing media; otherwise, <c>false</c>.
        /// </value>
        bool IsSIPSPRingingMedia { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is off line call.
        /// </summary>
        /// <value>
        /// <c>true</c> if this instance is off line call; otherwise, <c>false</c>.
        /// </value>
        bool IsOffLineCall { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is MMC call.
        /// </summary>
        /// <value>
        /// <c>true</c> if this instance is MMC call; otherwise, <c>false</c>.
        /// </value>
        bool IsMMCCall { get; set; }
        #endregion Public Properties

        #region Public Methods

        /// <summary>
        /// Copies the properties from.
        /// </summary>
        /// <param name="lines">The lines.</param>
        /// <param name="state">The state.</param>
        void CopyPropertiesFrom(System.Collections.Generic.IEnumerable<IDestinationLine> lines, IDeviceCallState state);

        /// <summary>
        /// This method will be called only for off line call and updates the properties
        /// of the off line call by doing off line validations and displaying the appropiate caller name
        /// </summary>
        /// <param name="lines">The lines.</param>
        /// <param name="state">The state.</param>
        /// <param name="updatePartyInformation">if set to <c>true</c> [update party information].</param>
        void CopyPropertiesFromLocal(System.Collections.Generic.IEnumerable<IDestinationLine> lines, IDeviceCallState state, bool updatePartyInformation = false);

        /// <summary>
        /// Copies the properties from server.
        /// </summary>
        /// <param name="lines">The lines.</param>
        /// <param name="state">The state.</param>
        void CopyPropertiesFromServer(System.Collections.Generic.IEnumerable<IDestinationLine> lines, IDeviceCallState state);

        /// <summary>
        /// Fixes the outgoing dialled number.
        /// </summary>
        /// <param name="state">The state.</param>
        void FixOutgoingDialledNumber(IDeviceCallState state);

        /// <summary>
        /// Initializes the specified lines.
        /// </summary>
        /// <param name="lines">The lines.</param>
        /// <param name="state">The state.</param>
        void Initialize(System.Collections.Generic.IEnumerable<IDestinationLine> lines, IDeviceCallState state);

        /// <summary>
        /// Initializes the specified lines.
        /// This method is for off line call only
        /// </summary>
        /// <param name="lines">The lines.</param>
        /// <param name="state">The state.</param>
        void InitializeFromLocal(System.Collections.Generic.IEnumerable<IDestinationLine> lines, IDeviceCallState state);

        /// <summary>
        /// Initializes from server.
        /// </summary>
        /// <param name="lines">The lines.</param>
        /// <param name="state">The state.</param>
        void InitializeFromServer(System.Collections.Generic.IEnumerable<IDestinationLine> lines, IDeviceCallState state);
        #endregion
    }
}
