namespace Elderix.Communicator.DataProviders
{
    using Common.Logging;
    using Elderix.Collaboration.Models;
    using Elderix.Communicator.Collections;
    using Elderix.Communicator.ExtensionMethods;
    using Elderix.Communicator.Gateways;
    using Elderix.Communicator.Messaging;
    using GalaSoft.MvvmLight.Messaging;
    using Elderix.Communicator.Licensing;
    using Elderix.Communicator.Models;
    using Elderix.Communicator.Settings;
    using SyriFen.Telephony;
    using System;
    using System.Collections.Generic;
    using System.Configuration;
    using VoiceMailType = Elderix.Communicator.WebServices.UCSWebService.VoiceMailType;
    using System.Linq;

    /// <summary>
    /// Implementation of the account provider component.
    /// </summary>
    public class AccountProvider : DataProviderBase, IAccountProvider
    {
        /// <summary>
        /// The feature table is read fresh each time IsSoftPhoneAvailable or SetIsUsingNuPoint
        /// runs, so their results reflect the table's state at that moment, not at construction.
        /// </summary>
        private readonly IFeatureListProvider featureListProvider;

        /// <summary>
        /// Reference to <see cref="ILog"/> for logging
        /// </summary>
        private readonly ILog logger = LogManager.GetLogger<AccountProvider>();

        /// <summary>
        /// Account contact
        /// </summary>
        private IContact accountContact;

        /// <summary>
        /// The account information.
        /// </summary>
        private IClientAccountInfo accountInfo;

        /// <summary>
        /// Tell if a password change is being requested.
        /// </summary>
        private bool changePasswordRequested;

        /// <summary>
        /// Current call device tied to this account
        /// </summary>
        private Destination activeDevice;

        /// <summary>
        /// While connecting to the server, we need to know for sure if all credentails are in third party settings.  
        /// If not, we ask user to populate their credentails or they can proceed normally, but if their credentails 
        /// are insufficent for Comm to connect to the gateway(s), their experience will be severly degraded, and we 
        /// won't be able to help.
        /// </summary>
        private bool areCredentialsValidated;

        /// <summary>
        /// Whether the current account can IM.
        /// </summary>
        private bool canChat;

        /// <summary>
        /// Instance of  <see cref="ThreadSafeObservableCollection{IDeviceCall}"/> representing the calls for this account
        /// </summary>
        private ThreadSafeObservableCollection<IDeviceCall> calls = new ThreadSafeObservableCollection<IDeviceCall>();

        /// <summary>
        /// Instance of  <see cref="ThreadSafeObservableCollection{IChatRoom}"/> representing the list of chat rooms for this account
        /// </summary>
        private ThreadSafeObservableCollection<IChatRoom> chatRooms = new ThreadSafeObservableCollection<IChatRoom>();

        /// <summary>
        /// Instance of  <see cref="ThreadSafeObservableCollection{Destination}"/> representing the destinations for this account
        /// </summary>
        private ThreadSafeObservableCollection<Destination> destinations = new ThreadSafeObservableCollection<Destination>();

        /// <summary>
        /// DestinationLines collection
        /// </summary>
        private ThreadSafeObservableCollection<IDestinationLine> deviceLines = new DisposingThreadSafeObservableCollection<IDestinationLine>();

        /// <summary>
        /// Instance of  <see cref="ThreadSafeObservableCollection{EmailDestination}"/> representing the email destinations (IMAP and Exchange) for this account
        /// </summary>
        private ThreadSafeObservableCollection<EmailDestination> emailDestinations = new ThreadSafeObservableCollection<EmailDestination>();

        /// <summary>
        /// Instance of  <see cref="ThreadSafeObservableCollection{IMAddressDestination}"/> representing available Instant Messenger destinations for this account
        /// </summary>
        private ThreadSafeObservableCollection<IMAddressDestination> imAddressDestinations = new ThreadSafeObservableCollection<IMAddressDestination>();

        /// <summary>
        /// Instance of  <see cref="ThreadSafeObservableCollection{MappedNumber}"/> representing numbers that are mapped 
        /// from call state changed events to CLID
        /// </summary>
        private ThreadSafeObservableCollection<MappedNumber> mappedNumbers = new ThreadSafeObservableCollection<MappedNumber>();

        /// <summary>
        /// Instance of  <see cref="ThreadSafeObservableCollection{PreferentialRoutingRule}"/> representing the preferential routing rules for this account
        /// </summary>
        private ThreadSafeObservableCollection<PreferentialRoutingRule> preferentialRoutingRules = new ThreadSafeObservableCollection<PreferentialRoutingRule>();

        /// <summary>
        /// Instance of  <see cref="ThreadSafeObservableCollection{Status}"/> representing the list of available statuses that this account can use.
        /// </summary>
        private ThreadSafeObservableCollection<Status> statuses = new ThreadSafeObservableCollection<Status>();

        /// <summary>
        /// Field representing if the connection to the CCT/Collaboration server is initialized
        /// </summary>
        private bool isCommunicatorInitialized;

        /// <summary>
        /// Field representing if the connection to the Collaboration server is successful
        /// </summary>
        private bool isMessengerInitialized;

        /// <summary>
        /// Stores if the current account has voice mail and is using NuPoint.
        /// </summary>
        private bool isUsingNuPoint;

        /// <summary>
        /// Regarding collaboration server: at login the server will send the client the server info.  This contains location information for 
        /// the Collaboration gateway.
        /// </summary>
        private CollaborationServerInfo collaborationServerInfo;

        /// <summary>
        /// Regarding collaboration server: at login the server will send the client the user configuration.  This contains self-service settings
        /// that the client can let the user modify.  Not all Messenger clients feature every setting.
        /// </summary>
        private CollaborationUserConfiguration collaborationUserConfiguration;

        /// <summary>
        /// Regarding collaboration server: at login the server will send the client the current user status.  While it's technically 
        /// possible for the server to restore it's status to match the client, we don't... yet anyway.  
        /// </summary>
        private UserStatus currentStatus;

        /// <summary>
        /// Meeting contract data
        /// </summary>
        private ConferenceContract conferenceContractData;

        /// <summary>
        /// Indicates if I am the leader of the current conference
        /// </summary>
        private bool isleader;

        /// <summary>
        /// Indicates if the current conference is an audio conference
        /// </summary>
        private bool isAudioConference;

        /// <summary>
        /// List of servers that have certificate issues
        /// </summary>
        private List<string> serverListWithCertIssues;

        /// <summary>
        /// Boolean to indicate whether the user wants to continue despite having SSL validation issues or not
        /// </summary>
        private bool? continueWithSSLError = null;

        /// <summary>
        /// Initializes a new instance of the <see cref="AccountProvider"/> class.
        /// </summary>
        /// <param name="featureListProvider">Feature list provider instance</param>
        /// <param name="jsonGateway">Keeps the mapped numbers in MappedNumbersDataFilePath.</param>
        public AccountProvider(IFeatureListProvider featureListProvider, IJsonSerializationGateway jsonGateway)
        {
            this.featureListProvider = featureListProvider;

            // The user's mapped numbers are read once the user is known, and written when changed.
            Messenger.Default.ThreadSafeRegister<CredentialsValidatedMessage>(this, m =>
            {
                if (this.mappedNumbers.Count == 0)
                {
                    this.mappedNumbers.AddRange(jsonGateway.DeserializeObjectFromFile<List<MappedNumber>>(ApplicationSettings.Default.MappedNumbersDataFilePath) ?? new List<MappedNumber>());
                }
            });
            Messenger.Default.ThreadSafeRegister<SaveMappedNumbersMessage>(this, m => jsonGateway.SerializeObjectToFile(ApplicationSettings.Default.MappedNumbersDataFilePath, this.mappedNumbers.ToList()));

            // Lync mode is read once, from the "YASettings" section of the application
            // configuration. If the section is missing, or is not a name/value section, the cast
            // yields null and IsLyncMode stays false.
            var lyncModeString = ConfigurationManager.GetSection("YASettings") as System.Collections.Specialized.NameValueCollection;
            if (lyncModeString != null)
            {
                var mode = lyncModeString.Get("LyncMode");
                // Only the exact lowercase string "true" turns Lync mode on; "True", "1" or a
                // missing key leave it off. Nothing changes it after construction.
                this.IsLyncMode = (mode != null && mode == "true");
            }
        }

        /// <summary>
        /// Gets the account contact as defined by the designated CServer.
        /// </summary>
        public IContact AccountContact
        {
            get
            {
                return this.accountContact;
            }

            set
            {
                // IContact is an interface, so != compares references. An equal but distinct
                // instance still counts as a change and raises a notice.
                if (this.accountContact != value)
                {
                    this.accountContact = value;
                    this.RaisePropertyChanged("AccountContact");
                }
            }
        }

        /// <summary>
        /// Gets the account information.
        /// </summary>
        public IClientAccountInfo AccountInfo
        {
            get
            {
                return this.accountInfo;
            }

            set
            {
                // Same reference comparison as AccountContact: a new instance always raises a
                // notice, even if it holds the same data.
                if (this.accountInfo != value)
                {
                    this.accountInfo = value;
                    this.RaisePropertyChanged("AccountInfo");
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether [change password requested].
        /// </summary>
        public bool ChangePasswordRequested
        {
            get
            {
                return this.changePasswordRequested;
            }

            set
            {
                // This flag raises no change notice, unlike the other flags here, so readers must
                // query it rather than bind to it.
                if (value != this.changePasswordRequested)
                {
                    this.changePasswordRequested = value;
                }
            }
        }

        /// <summary>
        /// Gets the default device for calls tied to this account.
        /// Set to ActiveDevice to change active device
        /// </summary>
        public Destination ActiveDevice
        {
            get
            {
                // ******** Welralin NuPBX Specific Logic *********
                if (this.accountInfo != null && this.accountInfo.IsWelralinPBX && this.calls != null && this.calls.Count > 0)
                {
                    // On a Welralin PBX with calls present, the getter returns the destination of
                    // the first call whose line number matches the stored device number. That can
                    // be a different Destination instance than the one assigned. With no stored
                    // device, the match is against the empty string. Example: stored device "1001"
                    // and a call on a line numbered "1001" returns that call line's destination.
                    // Every call must carry a Line with a Destination here, or the lookup throws.
                    var call = this.calls.FirstOrDefault(D => D.Line.Destination.Number == (this.activeDevice != null ? this.activeDevice.Number : string.Empty));
                    if (call != null)
                    {
                        return call.Line.Destination;
                    }
                }

                // Used when the account is not on a Welralin PBX, there are no calls, or no call
                // matches.
                return this.activeDevice;
            }

            set
            {
                if (this.activeDevice != value)
                {
                    this.activeDevice = value;

                    // ******** Welralin NuPBX Specific Logic and Limitation and Interoperability issues *********
                    // ******** NuPBX Support works with only with 1 line and endpoint is configured by SwitchAdmin *********
                    //***********
                    //* Welralin NuPBX allows user to pick numberOfLines from SwitchAdmin for each device configured
                    //* for 1 line in Welralin NuPBX. When handling call in that configuration we need to have 
                    //* one call for each call appearance for user to be able to perform call features such as 
                    //* drop/hold/conference.
                    //* Since we cannot obtain which line has the call in call monitoring, when only one line is
                    //* showing a call. We have to make an assumption which one is in call if there is more than one.
                    //* For now, we make the assumption that line 001 is in call 
                    //******** 
                    if (this.accountInfo != null && this.accountInfo.IsWelralinPBX && this.calls != null && this.calls.Count > 0)
                    {
                        // Same lookup as the getter, now against the new value. When a call
                        // already sits on a line with that number, the notice is withheld, because
                        // the getter keeps returning that call's destination rather than the
                        // assigned device.
                        var call = this.calls.FirstOrDefault(D => D.Line.Destination.Number == (this.activeDevice != null ? this.activeDevice.Number : string.Empty));

                        if (call == null)
                        {
                            this.RaisePropertyChanged("ActiveDevice");
                        }
                    }
                    else
                    {
                        // Outside the Welralin case, every real change is announced.
                        this.RaisePropertyChanged("ActiveDevice");
                    }

                    // ******** Welralin NuPBX Specific Logic and Limitation and Interoperability issues *********
                    // ******** NuPBX Support works with only with 1 line and endpoint is configured by SwitchAdmin *********
                    //***********
                    //* Make sure only one SIP/MSP Soft phone is connected at any one time.
                    //* This is connect/disconnect SIP and MSP Soft Phones
                    //******** 
                    if (this.accountInfo != null && this.accountInfo.IsWelralinPBX && this.activeDevice != null)
                    {
                        // Disconnect any existing other SIP soft phone
                        if (this.activeDevice.DestType == DestinationType.SipSoftPhone)
                        {
                            // The soft phone switching below runs whether or not the notice above
                            // was raised. It acts only when more than one destination shares the
                            // active device's number.
                            IEnumerable<Destination> destinations = this.destinations.Where(D => D.Number == this.activeDevice.Number);
                            if (this.destinations != null && destinations != null && destinations.Count() > 1)
                            {
                                // The search matches lines of type MiNetSoftPhone with the active
                                // number. The disconnect happens only if that line is a
                                // SipSoftPhoneDestinationLine that is currently connected.
                                var lines = this.deviceLines.FirstOrDefault(M => M.Destination.DestType.Equals(DestinationType.MiNetSoftPhone) && M.Destination.Number == this.activeDevice.Number);
                                if (lines != null)
                                {
                                    var sipLine = lines as SipSoftPhoneDestinationLine;
                                    if (sipLine != null && sipLine.IsConnected)
                                    {
                                        sipLine.Disconnect(true);
                                    }
                                }
                            }
                        }

                        // Connect the soft phone line if it is not connected yet
                        if (this.activeDevice.DestType == DestinationType.MiNetSoftPhone)
                        {
                            IEnumerable<Destination> destinations = this.destinations.Where(D => D.Number == this.activeDevice.Number);
                            if (this.destinations != null && destinations != null && destinations.Count() > 1)
                            {
                                // Same lookup as the SIP branch. It connects only a
                                // SipSoftPhoneDestinationLine that is not yet connected, so
                                // choosing the same device again does not reconnect it.
                                var lines = this.deviceLines.FirstOrDefault(M => M.Destination.DestType.Equals(DestinationType.MiNetSoftPhone) && M.Destination.Number == this.activeDevice.Number);
                                if (lines != null)
                                {
                                    var sipLine = lines as SipSoftPhoneDestinationLine;
                                    if (sipLine != null && sipLine.IsConnected == false)
                                    {
                                        sipLine.Connect(true);
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether credentials are valid, and account login can continue.
        /// </summary>
        public bool AreCredentialsValidated
        {
            get
            {
                return this.areCredentialsValidated;
            }

            set
            {
                if (this.areCredentialsValidated != value)
                {
                    this.areCredentialsValidated = value;
                    this.RaisePropertyChanged("AreCredentialsValidated");
                }
            }
        }

        /// <summary>
        /// Gets  and Sets the list of <see cref="MappedNumber"/> representing numbers that are mapped 
        /// from call state changed events to CLID
        /// </summary>
        public ThreadSafeObservableCollection<MappedNumber> MappedNumbers
        {
            get
            {
                // Every collection on this provider is created with it and never replaced by this
                // class. Views can bind or subscribe once and see all later adds and removes.
                return this.mappedNumbers;
            }
        }

        /// <summary>
        /// Gets or sets the list of <see cref="IDeviceCall"/> calls for this instance.
        /// </summary>
        public ThreadSafeObservableCollection<IDeviceCall> Calls
        {
            get
            {
                // On a Welralin PBX, both the ActiveDevice getter and setter search this
                // collection by line number, so every entry needs a Line with a Destination.
                return this.calls;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether this account can chat.
        /// </summary>
        public bool CanChat
        {
            get
            {
                return this.canChat;
            }

            set
            {
                if (this.canChat != value)
                {
                    this.canChat = value;
                    this.RaisePropertyChanged("CanChat");
                }
            }
        }

        /// <summary>
        /// Gets or sets the list of <see cref="IChatRoom"/> representing the list of chat rooms for this account
        /// </summary>
        public ThreadSafeObservableCollection<IChatRoom> ChatRooms
        {
            get
            {
                return this.chatRooms;
            }
        }

        /// <summary>
        /// Regarding collaboration server: at login the server will send the client the server info.  This contains location information for 
        /// the Collaboration gateway.
        ///
        /// Gets or sets the collaboration server info.
        /// </summary>
        public CollaborationServerInfo CollaborationServerInfo
        {
            get
            {
                return this.collaborationServerInfo;
            }

            set
            {
                if (this.collaborationServerInfo != value)
                {
                    this.collaborationServerInfo = value;
                    this.RaisePropertyChanged("CollaborationServerInfo");
                }
            }
        }

        /// <summary>
        /// Regarding collaboration server: at login the server will send the client the user configuration.  This contains self-service settings
        /// that the client can let the user modify.  Not all Messenger clients feature every setting. 
        /// 
        /// Gets or sets the collaboration user configuration.
        /// </summary>
        public CollaborationUserConfiguration CollaborationUserConfiguration
        {
            get
            {
                return this.collaborationUserConfiguration;
            }

            set
            {
                if (this.collaborationUserConfiguration != value)
                {
                    this.collaborationUserConfiguration = value;
                    this.RaisePropertyChanged("CollaborationUserConfiguration");
                }
            }
        }

        /// <summary>
        /// Regarding collaboration server: at login the server will send the client the current user status.  While it's technically
        /// possible for the server to restore it's status to match the client, we don't... yet anyway.
        ///
        /// Gets or sets the current status.
        /// </summary>
        public UserStatus CurrentStatus
        {
            get
            {
                return this.currentStatus;
            }

            set
            {
                if (this.currentStatus != value)
                {
                    this.currentStatus = value;
                    this.RaisePropertyChanged("CurrentStatus");
                }
            }
        }

        /// <summary>
        /// Gets or sets the list of <see cref="Destination"/> representing the destinations for this account
        /// </summary>
        public ThreadSafeObservableCollection<Destination> Destinations
        {
            get
            {
                // IsSoftPhoneAvailable and the ActiveDevice setter both read this collection.
                // Adding or removing destinations raises no notice for those derived values.
                return this.destinations;
            }
        }

        /// <summary>
        /// Gets or sets the list of <see cref="IDestinationLine"/> representing the destination lines for this account
        /// </summary>
        public ThreadSafeObservableCollection<IDestinationLine> DeviceLines
        {
            get
            {
                // The instance is a DisposingThreadSafeObservableCollection, though it is exposed
                // as the base type. The ActiveDevice setter searches it for soft phone lines by
                // number.
                return this.deviceLines;
            }
        }

        /// <summary>
        /// Gets or sets the list of <see cref="EmailDestination"/> representing email destinations (IMAP and Exchange) for this account
        /// </summary>
        public ThreadSafeObservableCollection<EmailDestination> EmailDestinations
        {
            get
            {
                return this.emailDestinations;
            }
        }

        /// <summary>
        /// Gets or sets the list of <see cref="IMAddressDestination"/> representing available Instant Messenger destinations for this account
        /// </summary>
        public ThreadSafeObservableCollection<IMAddressDestination> IMAddressDestinations
        {
            get
            {
                return this.imAddressDestinations;
            }
        }

        /// <summary>
        /// Field representing if the connection to the CCT server is successful
        /// </summary>
        public bool IsCommunicatorInitialized
        {
            get
            {
                return this.isCommunicatorInitialized;
            }

            set
            {
                if (this.isCommunicatorInitialized != value)
                {
                    this.isCommunicatorInitialized = value;
                    this.RaisePropertyChanged("IsCommunicatorInitialized");
                }
            }
        }

        /// <summary>
        /// Field representing if the connection to the Collaboration server is successful
        /// </summary>
        public bool IsMessengerInitialized
        {
            get
            {
                return this.isMessengerInitialized;
            }

            set
            {
                if (this.isMessengerInitialized != value)
                {
                    this.isMessengerInitialized = value;
                    this.RaisePropertyChanged("IsMessengerInitialized");
                }
            }
        }

        /// <summary>
        /// Gets a value indicating whether a softphone (SIP or MiNET) is available for this client
        /// </summary>
        public bool IsSoftPhoneAvailable
        {
            get
            {
                // The feature gate comes first: without an enabled MiNETSoftphone entry the answer
                // is false, even if SIP or MiNET destinations exist. The value is computed on each
                // read and raises no notice, so re-read it after Destinations or the feature list
                // change.
                if (this.featureListProvider.Features[ElderixFeature.MiNETSoftphone].Enabled)
                {
                    return this.Destinations.Where(d => d.IsSip || d.IsMinetSoftPhone).Any();
                }

                return false;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether we are using NuPoint.
        /// </summary>
        public bool IsUsingNuPoint
        {
            get
            {
                // Only SetIsUsingNuPoint assigns this. It is false until that method runs, and it
                // raises no change notice.
                return this.isUsingNuPoint;
            }
        }

        /// <summary>
        /// Gets or sets the list of <see cref="PreferentialRoutingRule"/>  representing the preferential routing rules for this account
        /// </summary>
        public ThreadSafeObservableCollection<PreferentialRoutingRule> PreferentialRoutingRules
        {
            get
            {
                return this.preferentialRoutingRules;
            }
        }

        /// <summary>
        /// Gets or sets the list of <see cref="Status"/> representing statuses that can be set for this account
        /// </summary>
        public ThreadSafeObservableCollection<Status> Statuses
        {
            get
            {
                return this.statuses;
            }
        }

        /// <summary>
        /// Gets a value indicating whether Lync Mode is enabled.
        /// </summary>
        public bool IsLyncMode { get; private set; }

        /// <summary>
        /// Gets dialing prefix for Voice Mail
        /// </summary>
        public string VoiceMailDialingPrefix
        {
            get
            {
                // Returns the empty string when there is no account info, or when the voice mail
                // type is neither NuPoint nor Embedded.
                string prefix = string.Empty;
                if (this.accountInfo != null)
                {
                    // VoiceMailType and SwitchType are stored as ints and compared against enum
                    // casts.
                    if (this.accountInfo.VoiceMailType == (int)VoiceMailType.NuPoint)
                    {
                        prefix = ApplicationSettings.Default.VoicemailDialingPrefixNupoint;
                    }
                    else if (this.accountInfo.VoiceMailType == (int)VoiceMailType.Embedded)
                    {
                        // Embedded voice mail on a Elderix5000 switch has its own prefix setting.
                        // Every other switch type uses the general embedded prefix.
                        if (accountInfo.SwitchType == (int)SwitchType.Elderix5000)
                        {
                            prefix = ApplicationSettings.Default.VoicemailDialingPrefixEmbeddedElderix5000;
                        }
                        else
                        {
                            prefix = ApplicationSettings.Default.VoicemailDialingPrefixEmbedded;
                        }
                    }
                }

                return prefix;
            }
        }

        /// <summary>
        /// Gets or sets contract data for meetings
        /// </summary>
        public ConferenceContract ConferenceContractData
        {
            get
            {
                return this.conferenceContractData;
            }

            set
            {
                if (this.conferenceContractData != value)
                {
                    this.conferenceContractData = value;
                    this.RaisePropertyChanged("ConferenceContractData");
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether I am the leader of the current conference
        /// </summary>
        public bool IsLeader
        {
            get
            {
                return this.isleader;
            }

            set
            {
                if (this.isleader != value)
                {
                    this.isleader = value;
                    this.RaisePropertyChanged("IsLeader");
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the current conference is an audio conference
        /// </summary>
        public bool IsAudioConference
        {
            get
            {
                return this.isAudioConference;
            }

            set
            {
                if (this.isAudioConference != value)
                {
                    this.isAudioConference = value;
                    this.RaisePropertyChanged("IsAudioConference");
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the user wants to continue despite having SSL validation issues or not
        /// </summary>
        public bool? ContinueWithSSLError
        {
            get
            {
                return this.continueWithSSLError;
            }

            set
            {
                // The first assignment from the unset state is always announced, even when the
                // value assigned is null. After that, only a change of value raises a
                // notice.
                if (this.continueWithSSLError == null)
                {
                    this.continueWithSSLError = value;
                    this.RaisePropertyChanged("ContinueWithSSLError");
                }
                else if (this.continueWithSSLError != value)
                {
                    this.continueWithSSLError = value;
                    this.RaisePropertyChanged("ContinueWithSSLError");
                }
            }
        }

        /// <summary>
        /// Gets or sets list of servers that have certificate issues
        /// </summary>
        public List<string> ServerListWithCertIssues
        {
            get
            {
                // The list is created lazily on first read, and that first read raises a change
                // notice. The setter assigns without any notice. After null is assigned, the next
                // read creates a fresh empty list and announces it.
                if (this.serverListWithCertIssues == null)
                {
                    this.serverListWithCertIssues = new List<string>();
                    this.RaisePropertyChanged("ServerListWithCertIssues");
                }

                return this.serverListWithCertIssues;
            }

            set
            {
                this.serverListWithCertIssues = value;
            }
        }

        /// <summary>
        /// Determines if we are using NuPoint.
        /// </summary>
        /// <param name="featureListProvider">Service that gives us information about what features we have.</param>
        public void SetIsUsingNuPoint(IFeatureListProvider featureListProvider)
        {
            // If we have no account info, we clearly aren't using NuPoint.
            if (this.accountInfo == null || string.IsNullOrEmpty(this.accountInfo.VoiceMailbox))
            {
                // The result is computed once per call from the current AccountInfo and feature
                // table. Nothing re-runs it when those change, so call it again afterwards. A
                // missing account or empty mailbox ends the check before the feature table is
                // consulted.
                this.logger.Warn("No mailbox configured.");
                this.isUsingNuPoint = false;
                return;
            }

            // If we have no VVM COS, then we clearly aren't using NuPoint.
            FeatureEntry visualVoiceMailboxEntry = this.featureListProvider.Features[ElderixFeature.VisualVoicemail];
            // A missing VisualVoicemail entry counts the same as a disabled one.
            if (visualVoiceMailboxEntry == null || !visualVoiceMailboxEntry.Enabled)
            {
                this.logger.Warn("No VVM COS.");
                this.isUsingNuPoint = false;
                return;
            }

            // We are only using NuPoint if we have a VM type of NuPoint.
            if (this.accountInfo.VoiceMailType != (int)VoiceMailType.NuPoint)
            {
                // The type is logged as its raw int value, since that is how it is stored.
                this.logger.WarnFormat("Non-NuPoint VM type of {0}", this.accountInfo.VoiceMailType);
                this.isUsingNuPoint = false;
                return;
            }

            // We checked all the cases where we are _not_ using NuPoint.
            // If we get to this point, it means we _are_ using NuPoint.
            this.isUsingNuPoint = true;
        }
    }
}
