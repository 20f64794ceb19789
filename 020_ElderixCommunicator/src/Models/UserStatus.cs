/*
 * Holds a user's presence and call-handling state as a Status subclass. Its property setters call
 * OnPropertyChanged only when the stored value really changes. The telephony, video and IM setters
 * also queue a command requery on the UI dispatcher. Nested types describe each device's ACD login
 * and forwarding rules, hot-desk logins, and video-service settings. CopyPropertiesFrom and
 * CopyIsEqual walk the same fields in the same order. With serverOnly set, both stop after the
 * base fields plus IM status, inline text, calendar advisory and primary destination.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using System.Windows.Input;
using GalaSoft.MvvmLight.Threading;

namespace Elderix.Communicator.Models
{
    /// <summary>
    /// Under this data contract, only this class's members marked DataMember below are serialized,
    /// under the names given there. The telephony, video, device, forwarding and hot-desk state is
    /// not part of the contract.
    /// </summary>
    [DataContract(Name = "CurrentStatus", Namespace = "http://www.ucs-model.example/ucs/ws/model")]

    public class UserStatus : Status
    {
        /// <summary>
        /// Each member is a distinct single bit, so members combine with the bitwise OR; for
        /// example, IM | Telephony is 0x180.
        /// </summary>
        [Flags]
        public enum ChangedTuples
        {
            Person = 0x00000001,
            AliasComposite = 0x00000002,
            IMTray = 0x00000004,
            IMPocketPC = 0x00000008,
            IM8690Phone = 0x00000010,
            IMHuntGroup = 0x00000020,
            Account = 0x00000040,
            IM = 0x00000080,
            Telephony = 0x00000100,
            Hotdesk = 0x00000200,
            Video = 0x00000400
        }

        /// <summary>
        /// Starts both statuses at Unknown and gives VideoTypes an empty list; UserID stays null.
        /// </summary>
        public UserStatus()
        {
            TelephonyStatus = TelephonyStatus.Unknown;
            IMStatus = IMStatuses.Unknown;
            VideoTypes = new List<string>();
        }

        /// <summary>
        /// Chains to the default constructor so the Unknown defaults apply before the user id is
        /// set.
        /// </summary>
        public UserStatus(string name) : this()
        {
            UserID = name;
        }

        /// <summary>
        /// The base constructor takes the shared Status fields from baseStatus, and this class's
        /// own fields get the same defaults as the parameterless constructor.
        /// </summary>
        public UserStatus(Status baseStatus) : base(baseStatus)
        {
            TelephonyStatus = TelephonyStatus.Unknown;
            IMStatus = IMStatuses.Unknown;
            VideoTypes = new List<string>();
        }

        /// <summary>
        /// This is a plain int, not a ChangedTuples value, so mixing it with those flags needs a
        /// cast. It is copied and compared only when serverOnly is false.
        /// </summary>
        public int ChangedTuple { get; set; }

        /// <summary>
        /// The private setter is assigned by the name constructor and by a full CopyPropertiesFrom;
        /// the other constructors leave it null.
        /// </summary>
        public string UserID { get; private set; }


        private ServerTelephonyStatus serverTelephonyStatus;

        /// <summary>
        /// Unlike TelephonyStatus, a change here raises only the property notification and does not
        /// trigger a command requery.
        /// </summary>
        public ServerTelephonyStatus ServerTelephonyStatus
        {
            get { return serverTelephonyStatus; }

            set
            {
                if (serverTelephonyStatus != value)
                {
                    serverTelephonyStatus = value;
                    OnPropertyChanged("ServerTelephonyStatus");
                }
            }
        }

        private TelephonyStatus telephonyStatus;

        public TelephonyStatus TelephonyStatus
        {
            get { return telephonyStatus; }

            set
            {
                if (telephonyStatus != value)
                {
                    telephonyStatus = value;
                    OnPropertyChanged("TelephonyStatus");
                    // CheckBeginInvokeOnUI runs the requery at once on the UI thread, or queues it
                    // there otherwise. This lets WPF commands re-check CanExecute against the new
                    // telephony state.
                    DispatcherHelper.CheckBeginInvokeOnUI(() => CommandManager.InvalidateRequerySuggested());
                }
            }
        }

        public static readonly string VideoTypeSIP = "SIP";
        public static readonly string VideoTypeMCA = "MCA";
        private VideoStatuses videoStatus;

        public VideoStatuses VideoStatus
        {
            get { return videoStatus; }

            set
            {
                if (videoStatus != value)
                {
                    videoStatus = value;
                    OnPropertyChanged("VideoStatus");
                    DispatcherHelper.CheckBeginInvokeOnUI(() => CommandManager.InvalidateRequerySuggested());
                }
            }
        }

        private IList<string> videoTypes;

        /// <summary>
        /// The getter recreates an empty list if the setter was given null, so readers never see
        /// null here.
        /// </summary>
        public IList<string> VideoTypes
        {
            get
            {
                if (videoTypes == null)
                {
                    videoTypes = new List<string>();
                }

                return videoTypes;
            }

            set
            {
                // The comparison is by reference, so assigning a new list with the same contents
                // still raises the notification and the requery.
                if (videoTypes != value)
                {
                    videoTypes = value;
                    OnPropertyChanged("VideoTypes");
                    DispatcherHelper.CheckBeginInvokeOnUI(() => CommandManager.InvalidateRequerySuggested());
                }
            }
        }

        private IMStatuses imStatus;

        [DataMember(Name = "imStatus")]
        public IMStatuses IMStatus
        {
            get { return imStatus; }

            set
            {
                if (imStatus != value)
                {
                    imStatus = value;
                    OnPropertyChanged("IMStatus");
                }

                // This sits outside the change check, so unlike the other setters, every
                // assignment requeries commands, even one with an unchanged value.
                DispatcherHelper.CheckBeginInvokeOnUI(() => CommandManager.InvalidateRequerySuggested());
            }
        }

        /// <summary>
        /// The data contract serializes the private field directly. With EmitDefaultValue false, a
        /// null text is left out of the output, and Order places the element after imStatus.
        /// </summary>
        [DataMember(EmitDefaultValue = false, Order = 1, Name = "imInlineText")]
        private string inlineText;

        public string InlineText
        {
            get { return inlineText; }

            set
            {
                if (value != inlineText)
                {
                    inlineText = value;
                    OnPropertyChanged("InlineText");
                }
            }
        }

        /// <summary>
        /// This follows the same pattern as inlineText: a null advisory is omitted, and its element
        /// comes second among the ordered members.
        /// </summary>
        [DataMember(EmitDefaultValue = false, Order = 2, Name = "calendarAdvisory")]
        private string calendarAdvisory;

        public string CalendarAdvisory
        {
            get { return calendarAdvisory; }

            set
            {
                if (value != calendarAdvisory)
                {
                    calendarAdvisory = value;
                    OnPropertyChanged("CalendarAdvisory");
                }
            }
        }

        /// <summary>
        /// EmitDefaultValue is not turned off here, so the destination is always written, even at
        /// its default value.
        /// </summary>
        [DataMember(Order = 3, Name = "destination")]
        private DestinationType primaryDestination;

        public DestinationType PrimaryDestination
        {
            get { return primaryDestination; }

            set
            {
                if (value != primaryDestination)
                {
                    primaryDestination = value;
                    OnPropertyChanged("PrimaryDestination");
                    // IsVoicemailDestination is computed from this field, so it must be notified
                    // along with it, or bound views keep the old answer.
                    OnPropertyChanged("IsVoicemailDestination");
                }
            }
        }

        public bool IsVoicemailDestination
        {
            get { return primaryDestination == DestinationType.Voicemail; }
        }

        /// <summary>
        /// There is no setter, so callers fill and edit the returned list in place. The null check
        /// only matters if the field is ever cleared, because it starts initialized.
        /// </summary>
        public IList<DeviceInfo> DeviceList
        {
            get
            {
                if (deviceList == null)
                {
                    deviceList = new List<DeviceInfo>();
                }

                return deviceList;
            }
        }

        private IList<DeviceInfo> deviceList = new List<DeviceInfo>();

        /// <summary>
        /// Holds one device's ACD login state and busy reason; a new instance starts logged off
        /// with an empty reason.
        /// </summary>
        public class ACDInfo
        {
            public enum ACDState
            {
                Login,
                Logoff
            }

            public ACDInfo()
            {
                BusyReason = "";
                State = ACDState.Logoff;
            }

            public ACDState State { get; set; }
            public string BusyReason { get; set; }

            /// <summary>
            /// Copies both fields into a new instance. Both are a string and an enum, so the copy
            /// shares no mutable state with the original.
            /// </summary>
            public ACDInfo Clone()
            {
                var clone = new ACDInfo
                {
                    BusyReason = BusyReason,
                    State = State
                };
                return clone;
            }

            /// <summary>
            /// A null argument returns false. Otherwise both fields must match, and the reason is
            /// compared as ordinal string equality.
            /// </summary>
            public bool IsEqualTo(ACDInfo acdInfo)
            {
                if (acdInfo == null)
                {
                    return false;
                }
                return acdInfo.BusyReason == BusyReason && acdInfo.State == State;
            }
        }

        /// <summary>
        /// NoAnswerBusy and AllStates have no matching CallForwardTypes member, so
        /// SetForwardingState ignores them.
        /// </summary>
        public enum CallForwardStates
        {
            Always,
            BusyExternal,
            BusyInternal,
            NoAnswerExternal,
            NoAnswerInternal,
            NoAnswerBusy,
            AllStates
        }

        /// <summary>
        /// CallFwdUnconditional has the same value, 0, as Unconditional, so the two names are
        /// interchangeable in comparisons such as FwdType == type.
        /// </summary>
        public enum CallForwardTypes
        {
            Unconditional,
            BusyExternal,
            BusyInternal,
            NoAnswerExternal,
            NoAnswerInternal,

            // Names the other parts use.
            CallFwdUnconditional = Unconditional,
        }

        /// <summary>
        /// Holds one forwarding rule. IsDirty marks a rule whose number or activation has changed
        /// since ForwardingInfo.GetChanges last cleared it.
        /// </summary>
        public class ForwardingSetting
        {
            private CallForwardTypes fwdType;
            private bool activateForward;
            private string fwdNumber;

            public ForwardingSetting(CallForwardTypes type)
            {
                FwdType = type;
            }

            /// <summary>
            /// This goes through Set, so non-default values mark the new setting dirty. For
            /// example, (BusyExternal, "1234", true) starts dirty, while (BusyExternal, null,
            /// false) changes nothing and stays clean.
            /// </summary>
            public ForwardingSetting(CallForwardTypes type, string number, bool activate)
            {
                FwdType = type;
                Set(number, activate);
            }

            public void Set(string number, bool activate)
            {
                FwdNumber = number;
                ActivateForward = activate;
            }

            /// <summary>
            /// The FwdNumber and ActivateForward setters set this on a real change. Only GetChanges
            /// or a direct assignment clears it.
            /// </summary>
            public bool IsDirty { get; set; }

            public CallForwardTypes FwdType
            {
                get { return fwdType; }

                // This is set only by the constructors and does not mark the setting dirty,
                // because the type identifies the rule rather than being a change to it.
                private set
                {
                    if (fwdType != value)
                    {
                        fwdType = value;
                    }
                }
            }

            public bool ActivateForward
            {
                get { return activateForward; }

                set
                {
                    if (activateForward != value)
                    {
                        activateForward = value;
                        IsDirty = true;
                    }
                }
            }

            public string FwdNumber
            {
                get { return fwdNumber; }

                set
                {
                    if (fwdNumber != value)
                    {
                        fwdNumber = value;
                        IsDirty = true;
                    }
                }
            }
        }

        /// <summary>
        /// Keeps at most one setting per forward type, because GetForwardSetting looks up an
        /// existing entry before it adds one.
        /// </summary>
        public class ForwardingInfo
        {
            private List<ForwardingSetting> fwdSettings = new List<ForwardingSetting>();

            public List<ForwardingSetting> FwdSettings
            {
                get { return fwdSettings; }
            }

            /// <summary>
            /// Reading the changes consumes them. The dirty settings are returned and their flags
            /// are cleared, so a second call returns an empty list until something changes again.
            /// </summary>
            public List<ForwardingSetting> GetChanges()
            {
                var changedSettings = FwdSettings.Where(fwd => fwd.IsDirty).ToList();
                changedSettings.ForEach(fwd => fwd.IsDirty = false);
                return changedSettings;
            }

            /// <summary>
            /// Creates the setting for this type if it is missing. For example,
            /// SetForward(BusyInternal, "200", true) on an empty list adds a BusyInternal entry
            /// that Set marks dirty, and the next GetChanges returns that entry.
            /// </summary>
            public void SetForward(CallForwardTypes type, string number, bool activate)
            {
                var fwdSetting = GetForwardSetting(type);
                if (fwdSetting != null)
                {
                    fwdSetting.Set(number, activate);
                }
            }

            public void SetForwardNumber(CallForwardTypes type, string number)
            {
                var fwdSetting = GetForwardSetting(type);
                if (fwdSetting != null)
                {
                    fwdSetting.FwdNumber = number;
                }
            }

            /// <summary>
            /// Maps each state onto the forward type with the matching name (Always becomes
            /// Unconditional), then changes only the activation and leaves the number as it is.
            /// </summary>
            public void SetForwardingState(CallForwardStates state, bool activate)
            {
                CallForwardTypes type;
                switch (state)
                {
                    case CallForwardStates.Always:
                        type = CallForwardTypes.Unconditional;
                        break;
                    case CallForwardStates.BusyExternal:
                        type = CallForwardTypes.BusyExternal;
                        break;
                    case CallForwardStates.BusyInternal:
                        type = CallForwardTypes.BusyInternal;
                        break;
                    case CallForwardStates.NoAnswerExternal:
                        type = CallForwardTypes.NoAnswerExternal;
                        break;
                    case CallForwardStates.NoAnswerInternal:
                        type = CallForwardTypes.NoAnswerInternal;
                        break;
                    // NoAnswerBusy, AllStates and any undefined value return here, without
                    // creating or changing a setting.
                    default:
                        return;
                }

                var fwdSetting = GetForwardSetting(type);
                if (fwdSetting != null)
                {
                    fwdSetting.ActivateForward = activate;
                }
            }

            /// <summary>
            /// This always returns a setting: the first one with a matching type, or a new clean
            /// one that is appended to FwdSettings.
            /// </summary>
            private ForwardingSetting GetForwardSetting(CallForwardTypes type)
            {
                var fwd = FwdSettings.FirstOrDefault(fwdSetting => fwdSetting.FwdType == type);

                if (fwd == null)
                {
                    fwd = new ForwardingSetting(type);
                    FwdSettings.Add(fwd);
                }

                return fwd;
            }
        }

        /// <summary>
        /// Describes one device of the user. ACDInfo and ForwardingInfo start non-null, but their
        /// setters accept any replacement, including null.
        /// </summary>
        public class DeviceInfo
        {
            public enum DeviceTypes
            {
                DeskPhone,
                SoftPhone,
                Account,
                Loginid,
                PublicNumber,
                UserDefined,
                Ehdu,
                Unknown
            }

            public DeviceTypes DeviceType { get; set; }
            public string DeviceExtension { get; set; }
            public bool DNDEnabled { get; set; }
            public bool AutoAnswerEnabled { get; set; }
            public bool IsOnline { get; set; }

            public ACDInfo ACDInfo
            {
                get { return acdInfo; }
                set { acdInfo = value; }
            }

            public ForwardingInfo ForwardingInfo
            {
                get { return forwardInfo; }
                set { forwardInfo = value; }
            }

            private ACDInfo acdInfo = new ACDInfo();
            private ForwardingInfo forwardInfo = new ForwardingInfo();
        }

        /// <summary>
        /// Matches devices to the destination by enum name, not by value. A device is returned when
        /// its DeviceType name reads the same as PrimaryDestination's name, and the first such
        /// device in list order wins.
        /// </summary>
        public DeviceInfo PrimaryDevice
        {
            get
            {
                foreach (DeviceInfo deviceInfo in DeviceList)
                {
                    if (deviceInfo.DeviceType.ToString() == PrimaryDestination.ToString())
                    {
                        return deviceInfo;
                    }
                }

                // If no device name matches, a lone device counts as primary whatever its type.
                // With zero devices or several devices, the result is null.
                return DeviceList.Count == 1 ? DeviceList[0] : null;
            }
        }

        /// <summary>
        /// Returns the first device whose extension equals the argument in an ordinal,
        /// case-sensitive comparison, or null when there is no match.
        /// </summary>
        public DeviceInfo GetDevice(string extension)
        {
            foreach (DeviceInfo deviceInfo in DeviceList)
            {
                if (deviceInfo.DeviceExtension.Equals(extension))
                {
                    return deviceInfo;
                }
            }
            return null;
        }

        public class HotDeskingUser
        {
            public string Alias { get; set; }
            public string UserDN { get; set; }
            public string RegisteredDN { get; set; }
        }
        
        public enum HotDeskingState
        {
            LoggedIn,
            LoggedOut
        }

        /// <summary>
        /// Tracks the users hot-desked on this line. State is LoggedIn while at least one login has
        /// been recorded and not yet removed.
        /// </summary>
        public class HotDeskingInfo
        {
            private List<HotDeskingUser> users = new List<HotDeskingUser>();

            public HotDeskingState State { get; set; }

            public List<HotDeskingUser> LoggedInUsers
            {
                get { return users; }
            }

            /// <summary>
            /// Removes every entry with this alias. The state switches to LoggedOut only when the
            /// list becomes empty. For example, with A and B logged in, A leaving keeps LoggedIn,
            /// and B leaving then sets LoggedOut.
            /// </summary>
            public void UserLoggedOut(string alias)
            {
                users.RemoveAll(x => x.Alias == alias);
                if (users.Count == 0)
                {
                    State = HotDeskingState.LoggedOut;
                }
            }

            public void UserLoggedIn(string alias, string userDN, string registeredDN)
            {
                HotDeskingUser user = new HotDeskingUser
                                    {
                                        Alias = alias,
                                        UserDN = userDN,
                                        RegisteredDN = registeredDN
            };
                // Removing the alias first keeps a repeated login from duplicating the user; the
                // newer DNs replace the old entry at the end of the list.
                users.RemoveAll(x => x.Alias == alias);
                users.Add(user);
                State = HotDeskingState.LoggedIn;
            }

            /// <summary>
            /// Lists the users only in the LoggedIn state, with each user's alias, user DN and
            /// registered DN appended in list order.
            /// </summary>
            public override string ToString()
            {
                String logString = "State: " + State;
                if (State == HotDeskingState.LoggedIn)
                {
                    foreach (var user in users)
                    {
                        logString += ", Alias:" + user.Alias + ":UserDN:" + user.UserDN + ":RegDN:" + user.RegisteredDN;
                    }
                }
                return logString;
            }
        } 

        /// <summary>
        /// The getter recreates the info if the field is ever null; it has no setter, so logins are
        /// recorded through the returned object.
        /// </summary>
        public HotDeskingInfo HotDeskInfo
        {
            get
            {
                if (hotdeskingInfo == null)
                {
                    hotdeskingInfo = new HotDeskingInfo();
                }

                return hotdeskingInfo;
            }
        }

        private HotDeskingInfo hotdeskingInfo = new HotDeskingInfo();

        /// <summary>
        ///     Copies the properties of the source into this object, including those of the base class.
        /// </summary>
        /// <param name="source">The source to copy from.</param>
        /// <param name="serverOnly">Ignore properties not stored on server.</param>
        public void CopyPropertiesFrom(UserStatus source, bool serverOnly)
        {
            // Copy the values of the base
            CopyPropertiesFrom(source);

            // more items to copy before we return
            IMStatus = source.IMStatus;
            InlineText = source.InlineText;
            CalendarAdvisory = source.CalendarAdvisory;
            PrimaryDestination = source.PrimaryDestination;

            // A serverOnly copy ends here, which leaves the telephony, video, forwarding and
            // destination state of this object as it was.
            if (serverOnly)
            {
                return;
            }

            TelephonyStatus = source.TelephonyStatus;
            VideoStatus = source.VideoStatus;

            // Copies the entries into a new list, so later edits to the source's list do not show
            // up here. The new reference always fires the change notification and the requery.
            var videoTypesList = new List<string>();
            videoTypesList.AddRange(source.VideoTypes);
            VideoTypes = videoTypesList;

            ChangedTuple = source.ChangedTuple;
            ServerTelephonyStatus = source.ServerTelephonyStatus;
            UserID = source.UserID;
            
            // The forward list is emptied and refilled in place, rather than replaced, so any
            // holder of this list keeps seeing the current entries.
            ForwardList.Clear();
            ForwardList.AddRange(source.ForwardList);
            // The ids are replaced on the UI dispatcher with Invoke, which blocks until the
            // replacement has run. If the source has no ids or there is no UI dispatcher, the
            // existing ids are left as they are.
            if (source.DestinationIds.Count > 0 && DispatcherHelper.UIDispatcher != null)
            {
                DispatcherHelper.UIDispatcher.Invoke(() =>
                {
                    DestinationIds.Clear();
                    foreach (long destinationId in source.DestinationIds)
                    {
                        DestinationIds.Add(destinationId);
                    }
                });
            }
            CallSourceId = source.CallSourceId;
        }

        /// <returns>The current user status represented by the user status in string format</returns>
        public override string ToString()
        {
            // The first Call, IM and Video labels show the availability values. The later IM and
            // Video labels show IMStatus and VideoStatus, and VideoTypes is joined with commas.
            string statusString = string.Format(
		        "{0} "+
		        "(Call={1},"+
		        "IM={2},"+
		        "Video={3},"+
		        "CT={4},"+
		        "IT={5},"+
		        "CA={6},"+
		        "IM={7},"+
		        "AR={8},"+
		        "TP={9},"+
		        "PD={10},"+
		        "Video={11},"+
		        "VideoTypes={12})",
                Name,
                AvailableForCall,
                AvailableForIM,
                AvailableForVideo,
                CustomText,
                InlineText,
                CalendarAdvisory,
                IMStatus,
                IMAutoReplyText,
                ServerTelephonyStatus,
                PrimaryDestination,
                VideoStatus,
                string.Join(",", VideoTypes));
            return statusString;
        }

        /// <summary>
        /// Compare this UserStatus to a status.
        /// </summary>
        /// <param name="status">Second status to compare to.</param>
        /// <param name="serverOnly">Ignore properties not stored on server.</param>
        /// <returns>Returns true if all the properties match.</returns>
        public bool CopyIsEqual(UserStatus status, bool serverOnly = false)
        {
            // A null argument is unequal. The base comparison is not reached in that case.
            if (status == null)
            {
                return false;
            }

            bool result = true;

            // Compare the values of the base
            result = base.CopyIsEqual(status);

            // more items to compare before we return
            if(result)
                result = IMStatus == status.IMStatus;

            if(result)
                result = InlineText == status.InlineText;

            if(result)
                result = CalendarAdvisory == status.CalendarAdvisory;

            if(result)
                result = PrimaryDestination == status.PrimaryDestination;

            // Past this point each check runs only while every earlier one matched, so the first
            // mismatch decides the result. With serverOnly, the comparison stops at the same
            // fields as a serverOnly copy.
            if (serverOnly)
            {
                return result;
            }

            if(result)
                result = TelephonyStatus == status.TelephonyStatus;

            if(result)
                result = VideoStatus == status.VideoStatus;

            // VideoTypes is compared by contents in order, so a copy made by CopyPropertiesFrom
            // compares equal even though it holds a new list. ForwardList and DestinationIds are
            // compared by contents in base.CopyIsEqual.
            if(result)
                result = VideoTypes.SequenceEqual(status.VideoTypes);

            if(result)
                result = ChangedTuple == status.ChangedTuple;

            if(result)
                result = ServerTelephonyStatus == status.ServerTelephonyStatus;

            if(result)
                result = UserID == status.UserID;

            if (result)
                result = CallSourceId == status.CallSourceId;

            return result;
        }

        /// <summary>
        /// A plain holder for the video-service flag, portal address and member id. Its setters
        /// raise no notifications, so bound views are not told when these values change.
        /// </summary>
        public class VidyoSettingsInfo
        {
            private bool isVidyoServiceEnabled;
            private string vidyoPortalURL;
            private string vidyoUserMemberID;

            public bool IsVidyoServiceEnabled
            {
                get { return isVidyoServiceEnabled; }

                set
                {
                    if (isVidyoServiceEnabled != value)
                    {
                        isVidyoServiceEnabled = value;
                    }
                }
            }

            public string VidyoPortalURL
            {
                get { return vidyoPortalURL; }

                set
                {
                    if (vidyoPortalURL != value)
                    {
                        vidyoPortalURL = value;
                    }
                }
            }

            public string VidyoUserMemberID
            {
                get { return vidyoUserMemberID; }

                set
                {
                    if (vidyoUserMemberID != value)
                    {
                        vidyoUserMemberID = value;
                    }
                }
            }
        }
        
        /// <summary>
        /// This starts as an empty settings object. The setter replaces the whole object and raises
        /// no notification.
        /// </summary>
        public VidyoSettingsInfo VidyoDetails
        {
            get { return vidyoDetails; }
            set { vidyoDetails = value; }
        }

        private VidyoSettingsInfo vidyoDetails = new VidyoSettingsInfo();
    }
}
