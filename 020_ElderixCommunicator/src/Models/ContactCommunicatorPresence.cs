using System.Diagnostics.CodeAnalysis;
using Newtonsoft.Json;

namespace Elderix.Communicator.Models
{
    using System;

    /// <summary>
    /// Holds the communicator specific information for this contact
    /// </summary>
    [Serializable]
    [SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling", Justification = "Need to refactor")]
    public class ContactCommunicatorPresence : ContactPresence, IContactCommunicatorPresence
    {
        /// <summary>
        /// private storage for the AvailableForVideoCall property
        /// </summary>
        private bool availableForVideoCall;

        /// <summary>
        /// private storage for the ChatEnabled property
        /// </summary>
        private bool chatEnabled;

        /// <summary>
        /// private storage for the TelephonyStatus property
        /// </summary>
        private TelephonyStatus telephonyStatus;

        /// <summary>
        /// private storage for the UserStatus property
        /// </summary>
        [NonSerialized]
        private UserStatus userStatus;

        /// <summary>
        /// private storage for the VideoStatus property
        /// </summary>
        private VideoStatuses videoStatus;

        /// <summary>
        /// Initializes a new instance of the <see cref="ContactCommunicatorPresence"/> class.
        /// </summary>
        public ContactCommunicatorPresence() : this(string.Empty, string.Empty, PresenceProvider.ElderixRAD)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ContactCommunicatorPresence"/> class.
        /// </summary>
        /// <param name="sipUserID">
        /// The sip user id.
        /// </param>
        public ContactCommunicatorPresence(string sipUserID) : this(sipUserID, string.Empty, PresenceProvider.ElderixRAD)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ContactCommunicatorPresence"/> class.
        /// </summary>
        /// <param name="sipUserID">
        /// The sip user id.
        /// </param>
        /// <param name="label">
        /// The label.
        /// </param>
        /// <param name="provider">
        /// The provider.
        /// </param>
        public ContactCommunicatorPresence(string sipUserID, string label, PresenceProvider provider)
            : base(label, sipUserID, provider, PresenceState.NoStatus, string.Empty)
        {
            // Note the argument order: sipUserID becomes the base LoginName and label the base
            // Label. The communicator fields then start off or unknown, with a fresh UserStatus.
            this.AvailableForVideoCall = false;
            this.ChatEnabled = false;
            this.TelephonyStatus = TelephonyStatus.Unknown;
            this.UserStatus = new UserStatus();
            this.VideoStatus = VideoStatuses.Unknown;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ContactCommunicatorPresence"/> class.
        /// </summary>
        /// <param name="source">
        /// The source.
        /// </param>
        public ContactCommunicatorPresence(ContactCommunicatorPresence source) : base(source)
        {
            this.AvailableForVideoCall = source.AvailableForVideoCall;
            this.ChatEnabled = source.ChatEnabled;

            this.TelephonyStatus = source.TelephonyStatus;

            // The base copy constructor does not create a UserStatus, so a new one is made here.
            // Values are copied into it rather than sharing the source's object, so later changes
            // to one do not show in the other.
            if (this.UserStatus == null)
            {
                this.UserStatus = new UserStatus();
            }

            this.UserStatus.CopyPropertiesFrom(source.UserStatus, false);

            this.VideoStatus = source.VideoStatus;
        }

        /// <summary>
        /// Gets or sets a value indicating whether the contact is avaible for a video call
        /// </summary>
        [JsonIgnore]
        public bool AvailableForVideoCall
        {
            // Like the other communicator fields, this is JsonIgnore, so JSON output carries only
            // the base presence data.
            get
            {
                return this.availableForVideoCall;
            }

            set
            {
                if (this.availableForVideoCall != value)
                {
                    this.availableForVideoCall = value;
                    this.RaisePropertyChanged("AvailableForVideoCall");
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the contact allows chat
        /// </summary>
        [JsonIgnore]
        public bool ChatEnabled
        {
            get
            {
                return this.chatEnabled;
            }

            set
            {
                if (this.chatEnabled != value)
                {
                    this.chatEnabled = value;
                    this.RaisePropertyChanged("ChatEnabled");
                }
            }
        }

        /// <summary>
        /// Gets a value indicating whether IsOnline.
        /// </summary>
        [JsonIgnore]
        public bool IsOnline
        {
            get
            {
                // Only NoStatus, Offline and AppearOffline count as offline; every other state
                // counts as online.
                return this.PresenceStatus != PresenceState.NoStatus &&
                        this.PresenceStatus != PresenceState.Offline &&
                        this.PresenceStatus != PresenceState.AppearOffline;
            }
        }

        /// <summary>
        /// Gets or sets the current telephony status of the contact
        /// </summary>
        [JsonIgnore]
        public TelephonyStatus TelephonyStatus
        {
            get
            {
                return this.telephonyStatus;
            }

            set
            {
                if (this.telephonyStatus != value)
                {
                    this.telephonyStatus = value;
                    this.RaisePropertyChanged("TelephonyStatus");
                }
            }
        }

        /// <summary>
        /// Gets or sets the user status object. This contains some additional basic status
        /// information.
        /// </summary>
        [JsonIgnore]
        public UserStatus UserStatus
        {
            get
            {
                // Returns null on an instance restored by binary serialization, because the
                // backing field is NonSerialized.
                return this.userStatus;
            }

            set
            {
                // Compares references, so assigning a new UserStatus with equal contents still
                // raises a notice.
                if (this.userStatus != value)
                {
                    this.userStatus = value;
                    this.RaisePropertyChanged("UserStatus");
                }
            }
        }

        /// <summary>
        /// Gets or sets the presence status, e.g. available.
        /// </summary>
        /// <remarks>overriden to detect changes to the online status</remarks>
        [JsonIgnore]
        public override PresenceState PresenceStatus
        {
            get
            {
                return base.PresenceStatus;
            }

            set
            {
                // IsOnline has no setter and is computed from the status, so its change notice has
                // to be raised here whenever the status changes.
                if (base.PresenceStatus != value)
                {
                    base.PresenceStatus = value;
                    this.RaisePropertyChanged("PresenceStatus");
                    this.RaisePropertyChanged("IsOnline");
                }
            }
        }

        /// <summary>
        /// Gets or sets the current video status of the contact
        /// </summary>
        [JsonIgnore]
        public VideoStatuses VideoStatus
        {
            get
            {
                return this.videoStatus;
            }

            set
            {
                if (this.videoStatus != value)
                {
                    this.videoStatus = value;
                    this.RaisePropertyChanged("VideoStatus");
                }
            }
        }

        /// <summary>
        /// Create a copy of this instance.
        /// </summary>
        /// <returns>A copy of this instance.</returns>
        public override object Clone()
        {
            // Uses the derived copy constructor, so the clone keeps the communicator fields as
            // well as the base ones.
            return new ContactCommunicatorPresence(this);
        }

        /// <summary>
        /// The default user status properties.
        /// All Status are Off or unknown
        /// </summary>
        public void DefaultUserStatusValues()
        {
            // Resets only the communicator fields, to the same values the main constructor uses;
            // presence status, label and login stay as they are. UserStatus is replaced, not
            // cleared, so anything attached to the old object stays with it.
            this.AvailableForVideoCall = false;
            this.ChatEnabled = false;
            this.TelephonyStatus = TelephonyStatus.Unknown;
            this.UserStatus = new UserStatus();
            this.VideoStatus = VideoStatuses.Unknown;
        }
    }
}
