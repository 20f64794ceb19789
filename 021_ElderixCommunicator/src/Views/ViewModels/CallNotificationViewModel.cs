/*
 * Drives an incoming-call alert: it tracks every device call still ringing for one contact, picks
 * the call that the answer buttons act on, and asks to close once none ring. The constructor puts
 * the first call in the ringing list and makes it the current Call, and AddNewDevice appends more
 * device calls later. The Call setter moves weak listeners from the old call to the new one, so
 * ReceiveWeakEvent sends Status, FeaturesAllowed and ConferenceInfo changes to
 * HandleCallStatusChanged and party changes to HandleCallPartiesMembersChanged. Messenger handlers
 * relink the contact, refresh DisplayName or shrink the ringing list. Whether the call counts as
 * video comes from the parsed conference contract when one exists, otherwise from the call's
 * feature flags.
 */
namespace Elderix.Communicator.Views.ViewModels
{
    using System;
    using System.Collections.Specialized;
    using System.ComponentModel;
    using System.Linq;
    using System.Windows.Input;

    using Common.Logging;
    using GalaSoft.MvvmLight;
    using GalaSoft.MvvmLight.Command;
    using GalaSoft.MvvmLight.Messaging;
    using GalaSoft.MvvmLight.Threading;
    using Elderix.Collaboration.Models;
    using Elderix.Communicator.Collections;
    using Elderix.Communicator.DataProviders;
    using Elderix.Communicator.ExtensionMethods;
    using Elderix.Communicator.Gateways;
    using Elderix.Communicator.Messaging;
    using Elderix.Communicator.Models;

    using SyriFen.Library;

    public class CallNotificationViewModel : ContactWindowViewModelBase, System.Windows.IWeakEventListener
    {
        private readonly IAccountProvider accountProvider;
        private readonly ICallActions callActions;
        private readonly ICollaborationActions collaborationActions;
        private readonly IContactActions contactActions;
        private readonly IJsonSerializationGateway jsonGateway;

        private readonly ILog logger = LogManager.GetLogger<CallNotificationViewModel>();

        private IDeviceCall call;
        /// <summary>
        /// Parsed from the current call's ConferenceInfo JSON. It stays null until a non-empty
        /// ConferenceInfo is seen, and only a later non-empty value replaces it.
        /// </summary>
        private ConferenceContract conferenceContract;

        /// <summary>
        /// Every device call still alerting for this window. When the current call leaves the list,
        /// the first remaining entry becomes Call, and an empty list triggers RaiseCloseRequest.
        /// </summary>
        private ThreadSafeObservableCollection<IDeviceCall> ringingDevices = new ThreadSafeObservableCollection<IDeviceCall>();

        /// <summary>
        /// A command for handling the Answer button being pressed
        /// </summary>
        private ICommand answerCommand;

        /// <summary>
        /// A command for handling the Answer with Video button being pressed
        /// </summary>
        private ICommand answerVideoCommand;

        private ICommand showCallPartyContextCommand;

        /// <summary>
        /// Initializes a new instance of the CallNotificationViewModel class.
        /// </summary>
        public CallNotificationViewModel(
            IAccountProvider accountProvider,
            ICallActions callActions,
            ICollaborationActions collaborationActions,
            IContactActions contactActions,
            IJsonSerializationGateway jsonGateway,
            IDeviceCall call,
            IContact contact)
            : base(contact)
        {
            this.accountProvider = accountProvider;
            this.callActions = callActions;
            this.collaborationActions = collaborationActions;
            this.contactActions = contactActions;
            this.jsonGateway = jsonGateway;

            // The call is added to the list before Call is set, so RingingDevices, DefaultCall and
            // IsRingMoreThanOneDevice already include it.
            this.ringingDevices.Add(call);
            this.Call = call;

            // Messages for every call reach these handlers, so each handler filters for itself:
            // party updates by call reference, contact-match changes by the first party's number,
            // and cleared calls by membership in the ringing list.
            Messenger.Default.ThreadSafeRegister<CallPartiesUpdatedMessage>(this, this.HandleCallPartiesUpdatedMessage);
            Messenger.Default.ThreadSafeRegister<ContactMatchSelectionChangedMessage>(this, this.HandleContactMatchSelectionChanged);
            Messenger.Default.ThreadSafeRegister<ClearCallMessage>(this, this.HandleClearCall);
        }

        /// <summary>
        /// The active call being handled by the window, or the call that users are operating against if there are more than one.
        /// </summary>
        public IDeviceCall Call
        {
            get
            {
                return this.call;
            }

            private set
            {
                // IDeviceCall is an interface, so this is a reference comparison. Assigning the
                // call that is already current, as the handlers do when ringingDevices[0] is
                // already Call, neither resubscribes nor raises "Call".
                if (this.call != value)
                {
                    if (this.call != null)
                    {
                        // Listeners leave the outgoing call first. ReceiveWeakEvent compares every
                        // sender against the current call, so events from the old call would
                        // otherwise be dropped or misrouted.
                        PropertyChangedEventManager.RemoveListener(this.call, this, "Status");
                        PropertyChangedEventManager.RemoveListener(this.call, this, "FeaturesAllowed");
                        PropertyChangedEventManager.RemoveListener(this.call, this, "ConferenceInfo");
                        CollectionChangedEventManager.RemoveListener(this.call.Parties, this);
                    }

                    this.call = value;

                    if (this.call != null)
                    {
                        // Only these three property names are observed. HandleCallStatusChanged
                        // branches on exactly these names.
                        PropertyChangedEventManager.AddListener(this.call, this, "Status");
                        PropertyChangedEventManager.AddListener(this.call, this, "FeaturesAllowed");
                        PropertyChangedEventManager.AddListener(this.call, this, "ConferenceInfo");
                        CollectionChangedEventManager.AddListener(this.call.Parties, this);

                        // A call may already carry conference info when it becomes current. Its
                        // ConferenceInfo change notification only covers later changes, so the
                        // value is parsed here as well.
                        if (!System.String.IsNullOrEmpty(this.call.ConferenceInfo))
                        {
                            this.conferenceContract = this.jsonGateway.DeserializeObjectFromString<ConferenceContract>(this.call.ConferenceInfo);
                            this.RaisePropertyChanged("IsVideoCall");
                        }
                    }

                    // CanExecute of both answer commands depends on the current call through
                    // IsVideoCall and CanAnswer, so WPF is told to requery commands on the UI
                    // thread.
                    DispatcherHelper.CheckBeginInvokeOnUI(() => CommandManager.InvalidateRequerySuggested());

                    this.RaisePropertyChanged("Call");
                }
            }
        }

        /// <summary>
        /// Picks the ringing call the view should target. It starts from Call. If Call is not on
        /// the account's active device, it switches to the first ringing call that is. If that
        /// choice cannot be answered, it switches to the first ringing call that can. Example: Call
        /// is on a desk phone, the list is [desk, soft] and soft is the active device, so the
        /// result is soft; if CanAnswer(soft) is false and CanAnswer(desk) is true, the result
        /// becomes desk.
        /// </summary>
        public IDeviceCall DefaultCall
        {
            get
            {
				var result = this.Call;
				if (this.Call.Line.Destination != this.accountProvider.ActiveDevice)
				{
					var resultActive = this.RingingDevices.FirstOrDefault(c => c.Line.Destination == this.accountProvider.ActiveDevice);
					if (resultActive != null)
					{
						result = resultActive;
					}
				}

				// This check runs after the active-device preference, so being answerable
				// outweighs being on the active device.
				if (!this.CallActions.CanAnswer(result))
				{
					var resultAnswer = this.RingingDevices.FirstOrDefault(c => this.CallActions.CanAnswer(c));
					if (resultAnswer != null)
					{
						result = resultAnswer;
					}
				}

                return result;
            }
        }

        public ICallActions CallActions
        {
            get
            {
                return this.callActions;
            }
        }

        /// <summary>
        /// gets the contact actions.
        /// </summary>
        public IContactActions ContactActions
        {
            get
            {
                return this.contactActions;
            }
        }

        public ThreadSafeObservableCollection<IDeviceCall> RingingDevices
        {
            get
            {
                return this.ringingDevices;
            }
        }

        /// <summary>
        /// Nothing here observes the list. AddNewDevice, HandleClearCall and the status handler
        /// raise this property by hand after changing ringingDevices.
        /// </summary>
        public bool IsRingMoreThanOneDevice
        {
            get
            {
                return this.ringingDevices.Count > 1;
            }
        }

        public bool IsVideoCall
        {
            get
            {
                // 1) initial invite might not contain any conferenceInfo/conferenceContract.
                // 2) application shared session might not set the call feature to be video
                if (this.conferenceContract == null)
                {
                    // Used before any conference contract exists: the call counts as video when
                    // the Video bit is set among its allowed features.
                    return (this.Call.FeaturesAllowed & DeviceCallFeatures.Video) == DeviceCallFeatures.Video;
                }
                else
                {
                    // Once a contract exists, the feature flags are ignored. App-share viewer and
                    // whiteboard-only conferences count as video too, so they go through
                    // AnswerVideoCommand and start the collaboration client.
                    return this.conferenceContract.Type == ConferenceType.Videoconferencing ||
                           this.conferenceContract.Type == ConferenceType.AppShareViewer ||
                           this.conferenceContract.Type == ConferenceType.AppShareViewer2 ||
                           this.conferenceContract.Type == ConferenceType.WhiteboardOnly;
                }
            }
        }

        /// <summary>
        /// Gets the name of the contact who is calling
        /// </summary>
        public override string DisplayName
        {
            get
            {
                string displayNameToShow = string.Empty;
                string number = string.Empty;

                // With no parties, empty name and number strings are passed to BuildDisplayName.
                if (this.call.Parties.Count > 0)
                {
                    displayNameToShow = this.call.Parties[0].Name;
                    number = this.call.Parties[0].Number;
                }

                return this.BuildDisplayName(displayNameToShow, number);
            }
        }

        public string WindowTitle
        {
            get
            {
                string windowTitle = string.Empty;
                // The prefix depends on the account mode flag, and both branches append the same
                // localized ringing text.
                if (this.accountProvider.IsLyncMode)
                {
                    windowTitle = "Elderix " + LocalizationHelper.FindString("CallRinging");
                }
                else
                {
                    windowTitle = "MiCollab Client - " + LocalizationHelper.FindString("CallRinging");
                }

                return windowTitle;
            }
        }

        /// <summary>
        /// Gets the command that should execute when the Answer voice button is pressed
        /// </summary>
        public ICommand AnswerCommand
        {
            get
            {
                if (this.answerCommand == null)
                {
                    // The command parameter is the device call to answer. CanExecute excludes
                    // video calls, so at most one of the two answer commands is enabled for a
                    // given call. The execute body checks CanAnswer again because execution does
                    // not re-evaluate CanExecute.
                    this.answerCommand = new RelayCommand<IDeviceCall>(
                        (IDeviceCall call) =>
                        {
                            if (this.callActions.CanAnswer(call))
                            {
                                this.callActions.AnswerCall(call);
                            }
                        },
                        call => !this.IsVideoCall && this.callActions.CanAnswer(call));
                }

                return this.answerCommand;
            }
        }

        /// <summary>
        /// Gets the command that should execute when the Answer video button is pressed
        /// </summary>
        public ICommand AnswerVideoCommand
        {
            get
            {
                if (this.answerVideoCommand == null)
                {
                    // Answers the call first. Only when a conference contract exists is the
                    // collaboration client started with it, so a call known to be video only from
                    // its feature flags is answered without starting that client.
                    this.answerVideoCommand = new RelayCommand<IDeviceCall>(
                        (IDeviceCall call) =>
                    {
                        if (this.IsVideoCall && this.callActions.CanAnswer(call))
                        {
                            this.callActions.AnswerCall(call);

                            if (this.conferenceContract != null)
                            {
                                // Use call ID for effective deduplication of video confences, CallId from JSON content is not unique.
                                if (!string.IsNullOrEmpty(call.ID))
                                {
                                    // The call's ID is preferred and EventCallID is the fallback.
                                    // If both are empty, the CallId from the JSON stays. This
                                    // assignment changes the contract object kept in the field.
                                    this.conferenceContract.CallId = call.ID;
                                }
                                else if (!string.IsNullOrEmpty(call.EventCallID))
                                {
                                    this.conferenceContract.CallId = call.EventCallID;
                                }

                                this.collaborationActions.StartCollaborationClient(this.conferenceContract, false, null);
                            }
                        }
                    },
                        call => this.IsVideoCall && this.callActions.CanAnswer(call));
                }

                return this.answerVideoCommand;
            }
        }

        public ICommand ShowCallPartyContextCommand
        {
            get
            {
                if (this.showCallPartyContextCommand == null)
                {
                    // Acts on the first party of the current Call, not on a command parameter.
                    // Both delegates repeat the null and count checks, so a call with no parties
                    // simply disables the command.
                    this.showCallPartyContextCommand = new RelayCommand(
                        () =>
                        {
                            if (this.Call != null && this.Call.Parties != null && this.Call.Parties.Count > 0)
                            {
                                this.contactActions.ShowCallPartyContext(this.Call.Parties[0]);
                            }
                        },
                        () =>
                        {
                            // check if this is any parties on the call as hold/resume from SPI results in a call object with no Parties list
                            return this.Call != null && this.Call.Parties != null && this.Call.Parties.Count > 0 
                                && this.contactActions.CanShowCallPartyContext(this.Call.Parties[0]);
                        });
                }

                return this.showCallPartyContextCommand;
            }
        }

        /// <summary>
        /// Called when receiving a collection change event.
        /// </summary>
        /// <param name="managerType">Type of the manager.</param>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        /// <returns>
        /// <c>true</c> if the event was handled; otherwise <c>false</c>.
        /// </returns>
        public override bool ReceiveWeakEvent(Type managerType, object sender, EventArgs e)
        {
            // Collection events are handled here only for the current call's Parties. Collection
            // events from any other collection are reported as handled and do nothing.
            if (managerType == typeof(CollectionChangedEventManager))
            {
                if (object.ReferenceEquals(sender, this.call.Parties))
                {
                    if (this.call.Parties != null)
                    {
                        this.HandleCallPartiesMembersChanged(sender, e as NotifyCollectionChangedEventArgs);
                        return true;
                    }
                }
                else
                {
                    return true;
                }
            }
            else if (managerType == typeof(PropertyChangedEventManager) && object.ReferenceEquals(sender, this.call))
            {
                this.HandleCallStatusChanged(sender, e as PropertyChangedEventArgs);
                return true;
            }

            // Events not matched above are logged at debug level and passed to the base class.
            this.logger.DebugFormat("Leaving CallNotificationViewModel.ReceiveWeakEvent ({0},{1})", managerType.Name, sender.GetType().Name);

            return base.ReceiveWeakEvent(managerType, sender, e);
        }

        /// <summary>
        /// Adds another ringing device call without changing Call. The three notifications let the
        /// device list, the multi-device flag and DefaultCall refresh in the view.
        /// </summary>
        public void AddNewDevice(IDeviceCall newCall)
        {
            this.ringingDevices.Add(newCall);
            this.RaisePropertyChanged("IsRingMoreThanOneDevice");
            this.RaisePropertyChanged("RingingDevices");
            this.RaisePropertyChanged("DefaultCall");
        }

        /// <summary>
        /// Handles callparties changed.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="notifyCollectionChangedEventArgs">The <see cref="NotifyCollectionChangedEventArgs"/> instance containing the event data.</param>
        private void HandleCallPartiesMembersChanged(object sender, NotifyCollectionChangedEventArgs notifyCollectionChangedEventArgs)
        {
            // The contact is relinked to the first party's contact. An empty party list leaves the
            // current contact unchanged.
            if (this.call.Parties.Count > 0)
            {
                this.RelinkContact(this.call.Parties[0].Contact);
            }
        }

        /// <summary>
        /// Handles the updated callback for Call parties.
        /// </summary>
        /// <param name="msg">Message received.</param>
        private void HandleCallPartiesUpdatedMessage(CallPartiesUpdatedMessage msg)
        {
            // Check the message is for this call
            if (msg.Call != this.call)
            {
                return;
            }

            if (this.call.Parties.Count > 0)
            {
                this.RelinkContact(this.call.Parties[0].Contact);
            }
        }

        /// <summary>
        /// A ringing call declined before it was set up leaves the alert; the alert closes when no
        /// ringing call is left.
        /// </summary>
        private void HandleClearCall(ClearCallMessage message)
        {
            // Returns when the call is null or is not in this window's list. Remove returns false
            // for a call already removed or one that belongs to another alert.
            if (message.Call == null || this.ringingDevices.Remove(message.Call) == false)
            {
                return;
            }

            this.RaisePropertyChanged("IsRingMoreThanOneDevice");
            this.RaisePropertyChanged("RingingDevices");
            this.RaisePropertyChanged("DefaultCall");
            // Call is always reset to the first remaining entry, even when the cleared call was
            // not the current one. That assignment moves the listeners through the Call setter.
            if (this.ringingDevices.Count > 0)
            {
                this.Call = this.ringingDevices[0];
            }
            else
            {
                this.RaiseCloseRequest();
            }
        }

        private void HandleContactMatchSelectionChanged(ContactMatchSelectionChangedMessage message)
        {
            // DisplayName is refreshed only when the changed match concerns the first party's
            // number, since only that party feeds DisplayName.
            if (this.Call != null && this.Call.Parties != null && this.call.Parties.Count > 0 && this.call.Parties[0].Number == message.Number)
            {
                this.RaisePropertyChanged("DisplayName");
            }
        }

        /// <summary>
        /// Handles call status changes
        /// </summary>
        /// <param name="sender">
        /// The sender
        /// </param>
        /// <param name="propertyChangedEventArgs">
        /// Event args for the event
        /// </param>
        private void HandleCallStatusChanged(object sender, PropertyChangedEventArgs propertyChangedEventArgs)
        {
            // Only the current call is observed, but its Status change sweeps every entry,
            // dropping each one whose status is no longer Ringing. Example: Call is A and the list
            // is [A, B]; A becomes connected, so A is removed and B becomes Call if it still
            // rings, otherwise the close request is raised. The work runs on the UI thread because
            // it edits the bound list and may replace Call.
            if (propertyChangedEventArgs.PropertyName == "Status")
            {
                DispatcherHelper.CheckBeginInvokeOnUI(
                    () =>
                    {
                        this.ringingDevices.RemoveAll(call => call.Status != DeviceCallStatus.Ringing);
                        this.RaisePropertyChanged("IsRingMoreThanOneDevice");
                        this.RaisePropertyChanged("RingingDevices");
                        this.RaisePropertyChanged("DefaultCall");
                        if (this.ringingDevices.Count > 0)
                        {
                            this.Call = this.ringingDevices[0];
                        }
                        else
                        {
                            this.RaiseCloseRequest();
                        }
                    });
            }
            else if (propertyChangedEventArgs.PropertyName == "FeaturesAllowed")
            {
                // Without a contract, IsVideoCall depends on FeaturesAllowed, so the answer
                // commands' CanExecute must be requeried.
                DispatcherHelper.CheckBeginInvokeOnUI(() => CommandManager.InvalidateRequerySuggested());
            }
            else if (propertyChangedEventArgs.PropertyName == "ConferenceInfo")
            {
                // Same parsing as in the Call setter. An empty value keeps any contract parsed
                // earlier.
                if (!System.String.IsNullOrEmpty(this.call.ConferenceInfo))
                {
                    this.conferenceContract = this.jsonGateway.DeserializeObjectFromString<ConferenceContract>(this.call.ConferenceInfo);
                    this.RaisePropertyChanged("IsVideoCall");
                }
            }
        }
    }
}
