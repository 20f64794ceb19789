/*
 * Represents one call event for a monitored device and the call state derived from it, with change
 * notification on most properties. Parse builds a new instance from a raw event string of records.
 * "#PP<n>=value" records go into a key map and, for known keys, into properties; "transfrom="
 * records set TransferringFrom. After all records, GetOtherDevice uses BuildDevice to pick the
 * remote party from the map by event type. The device's own entry is then dropped from the parsed
 * party list, and the result is copied into Parties. A format error in a key or a numeric value
 * makes Parse return null.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

using Common.Logging;

using Elderix.Communicator.Collections;
using Elderix.Communicator.ExtensionMethods;

namespace Elderix.Communicator.Models
{
    public class DeviceCallState : IDeviceCallState, INotifyPropertyChanged
    {
        /// <summary>
        /// Shared by every instance. Only GetOtherDevice writes to it, logging which device each
        /// parsed event settled on.
        /// </summary>
        private static readonly ILog Logger = LogManager.GetLogger<DeviceCallState>();

        private string conferenceInfo;
        private string deviceNumber;
        private string dialedDigits;
        private DeviceCallDisconnectReason disconnectReason;
        private string droppedDeviceDN;
        private string eventCallID;
        private DeviceCallEventCause eventCause;
        private string eventCauseText;
        private DateTime eventTime;
        private DeviceCallEvent eventType;
        private DeviceCallFeatures featuresAllowed;
        private string id;
        private bool isHighPriority;
        private string monitorHandle;
        private string name;
        private string number;
        /// <summary>
        /// Created once in the constructor. Parse changes only its contents through Replace, so
        /// anyone holding the collection keeps the same instance.
        /// </summary>
        private ThreadSafeObservableCollection<IDeviceCallParty> parties;
        private string previousID;
        private string rawEventData;
        private string secondaryID;
        private string sessionID;
        private DeviceCallStates state;
        private string subject;
        private string transferredDeviceDN;
        private string transferringFrom;
        /// <summary>
        /// This field and originalDestinationDevice are party objects rather than strings, so Parse
        /// can fill number and name from separate records.
        /// </summary>
        private DeviceCallParty transferringDevice;
        private string trunkNumber;
        private bool isWorkTimerActive;
        private DeviceCallParty originalDestinationDevice;
        private bool isSIPSPRinging;
        private bool isMMCCall;

        public DeviceCallState()
        {
            this.FeaturesAllowed = DeviceCallFeatures.None;
            // EventTime takes the construction time in UTC; Parse never sets it from the event
            // data.
            this.EventTime = DateTime.UtcNow;
            this.ID = null;
            this.IsHighPriority = false;
            this.Parties = new ThreadSafeObservableCollection<IDeviceCallParty>();
            this.PreviousID = null;
            this.State = DeviceCallStates.Unknown;
            this.Subject = null;
            // Both parties start empty rather than null, so Parse can set their Number and Name
            // directly without a null check.
            this.TransferringDevice = new DeviceCallParty();
            this.OriginalDestinationDevice = new DeviceCallParty();
        }

        public event PropertyChangedEventHandler PropertyChanged;

        public string ConferenceInfo
        {
            get
            {
                return conferenceInfo;
            }

            set
            {
                // The string != operator compares values ordinally, so every string setter here
                // raises PropertyChanged only when the text really differs, null to empty
                // included.
                if (conferenceInfo != value)
                {
                    conferenceInfo = value;
                    RaisePropertyChanged("ConferenceInfo");
                }
            }
        }

        public string DeviceNumber
        {
            get
            {
                return deviceNumber;
            }

            set
            {
                if (deviceNumber != value)
                {
                    deviceNumber = value;
                    RaisePropertyChanged("DeviceNumber");
                }
            }
        }

        public string DialedDigits
        {
            get
            {
                return dialedDigits;
            }

            set
            {
                if (dialedDigits != value)
                {
                    dialedDigits = value;
                    RaisePropertyChanged("DialedDigits");
                }
            }
        }

        public DeviceCallDisconnectReason DisconnectReason
        {
            get
            {
                return disconnectReason;
            }

            set
            {
                if (disconnectReason != value)
                {
                    disconnectReason = value;
                    RaisePropertyChanged("DisconnectReason");
                }
            }
        }

        public string DroppedDeviceDN
        {
            get
            {
                return droppedDeviceDN;
            }

            set
            {
                if (droppedDeviceDN != value)
                {
                    droppedDeviceDN = value;
                    RaisePropertyChanged("DroppedDeviceDN");
                }
            }
        }

        public string EventCallID
        {
            get
            {
                return eventCallID;
            }

            set
            {
                if (eventCallID != value)
                {
                    eventCallID = value;
                    RaisePropertyChanged("EventCallID");
                }
            }
        }

        public DeviceCallEventCause EventCause
        {
            get
            {
                return eventCause;
            }

            set
            {
                if (eventCause != value)
                {
                    eventCause = value;
                    RaisePropertyChanged("EventCause");
                }
            }
        }

        public string EventCauseText
        {
            get
            {
                return eventCauseText;
            }

            set
            {
                if (eventCauseText != value)
                {
                    eventCauseText = value;
                    RaisePropertyChanged("EventCauseText");
                }
            }
        }

        public DateTime EventTime
        {
            get
            {
                return eventTime;
            }

            set
            {
                // DateTime equality compares ticks only, so a value that differs only in Kind
                // counts as unchanged and raises nothing.
                if (eventTime != value)
                {
                    eventTime = value;
                    RaisePropertyChanged("EventTime");
                }
            }
        }

        public DeviceCallEvent EventType
        {
            get
            {
                return eventType;
            }

            set
            {
                if (eventType != value)
                {
                    eventType = value;
                    RaisePropertyChanged("EventType");
                }
            }
        }

        public DeviceCallFeatures FeaturesAllowed
        {
            get
            {
                return featuresAllowed;
            }

            set
            {
                if (featuresAllowed != value)
                {
                    featuresAllowed = value;
                    RaisePropertyChanged("FeaturesAllowed");
                }
            }
        }

        /// <summary>
        /// This value should be unique for each call associated with the device number.
        /// and will be used as CallListItemID in CallList Item.
        /// </summary>
        public string ID
        {
            get
            {
                return id;
            }

            set
            {
                if (id != value)
                {
                    id = value;
                    RaisePropertyChanged("ID");
                }
            }
        }

        public bool IsHighPriority
        {
            get
            {
                return isHighPriority;
            }

            set
            {
                if (isHighPriority != value)
                {
                    isHighPriority = value;
                    RaisePropertyChanged("IsHighPriority");
                }
            }
        }

        public string MonitorHandle
        {
            get
            {
                return monitorHandle;
            }

            set
            {
                if (monitorHandle != value)
                {
                    monitorHandle = value;
                    RaisePropertyChanged("MonitorHandle");
                }
            }
        }

        public string Name
        {
            get
            {
                return name;
            }

            set
            {
                if (name != value)
                {
                    name = value;
                    RaisePropertyChanged("Name");
                }
            }
        }

        public string Number
        {
            get
            {
                return number;
            }

            set
            {
                if (number != value)
                {
                    number = value;
                    RaisePropertyChanged("Number");
                }
            }
        }

        public ThreadSafeObservableCollection<IDeviceCallParty> Parties
        {
            get
            {
                return parties;
            }

            private set
            {
                // Reference comparison: setting the same collection again raises nothing.
                if (!ReferenceEquals(parties, value))
                {
                    parties = value;
                    RaisePropertyChanged("Parties");
                }
            }
        }

        public string PreviousID
        {
            get
            {
                return previousID;
            }

            set
            {
                if (previousID != value)
                {
                    previousID = value;
                    RaisePropertyChanged("PreviousID");
                }
            }
        }

        public string RawEventData
        {
            get
            {
                return rawEventData;
            }

            set
            {
                if (rawEventData != value)
                {
                    rawEventData = value;
                    RaisePropertyChanged("RawEventData");
                }
            }
        }

        public string SecondaryID
        {
            get
            {
                return secondaryID;
            }

            set
            {
                if (secondaryID != value)
                {
                    secondaryID = value;
                    RaisePropertyChanged("SecondaryID");
                }
            }
        }

        public string SessionID
        {
            get
            {
                return sessionID;
            }

            set
            {
                if (sessionID != value)
                {
                    sessionID = value;
                    RaisePropertyChanged("SessionID");
                }
            }
        }

        public DeviceCallStates State
        {
            get
            {
                return state;
            }

            set
            {
                if (state != value)
                {
                    state = value;
                    RaisePropertyChanged("State");
                }
            }
        }

        public string Subject
        {
            get
            {
                return subject;
            }

            set
            {
                if (subject != value)
                {
                    subject = value;
                    RaisePropertyChanged("Subject");
                }
            }
        }

        public string TransferredDeviceDN
        {
            get
            {
                return transferredDeviceDN;
            }

            set
            {
                if (transferredDeviceDN != value)
                {
                    transferredDeviceDN = value;
                    RaisePropertyChanged("TransferredDeviceDN");
                }
            }
        }

        public string TransferringFrom
        {
            get
            {
                return transferringFrom;
            }

            set
            {
                if (transferringFrom != value)
                {
                    transferringFrom = value;
                    RaisePropertyChanged("TransferringFrom");
                }
            }
        }

        public DeviceCallParty TransferringDevice
        {
            get
            {
                return transferringDevice;
            }

            set
            {
                // Only swapping the party object raises TransferringDevice here. Parse edits
                // Number and Name on the existing object, and those changes raise events on the
                // party itself instead.
                if (!ReferenceEquals(this.transferringDevice, value))
                {
                    transferringDevice = value;
                    RaisePropertyChanged("TransferringDevice");
                }
            }
        }

        public string TrunkNumber
        {
            get
            {
                return trunkNumber;
            }

            set
            {
                if (trunkNumber != value)
                {
                    trunkNumber = value;
                    RaisePropertyChanged("TrunkNumber");
                }
            }
        }

        public bool IsWorkTimerActive
        {
            get
            {
                return isWorkTimerActive;
            }

            set
            {
                if (isWorkTimerActive != value)
                {
                    isWorkTimerActive = value;
                    RaisePropertyChanged("IsWorkTimerActive");
                }
            }
        }

        public DeviceCallParty OriginalDestinationDevice
        {
            get
            {
                return originalDestinationDevice;
            }
            set
            {
                if (!ReferenceEquals(this.originalDestinationDevice, value))
                {
                    originalDestinationDevice = value;
                    RaisePropertyChanged("OriginalDestinationDevice");
                }
            }
        }

        /// <summary>
        /// Unlike most properties, this setter raises no PropertyChanged, so listeners hear nothing
        /// when it changes. Parse never sets it.
        /// </summary>
        public bool IsSIPSPRinging
        {
            get
            {
                return isSIPSPRinging;
            }
            set
            {
                this.isSIPSPRinging = value;
            }
        }

        /// <summary>
        /// Like IsSIPSPRinging, this property has no change notification and is left false by
        /// Parse.
        /// </summary>
        public bool IsMMCCall
        {
            get
            {
                return isMMCCall;
            }
            set
            {
                isMMCCall = value;
            }
        }

        public static DeviceCallState Parse(string rawEventData)
        {
            // Null, empty or all-whitespace input gives null rather than an empty state.
            if (string.IsNullOrWhiteSpace(rawEventData))
            {
                return null;
            }

            // Records are separated by the ASCII record separator character (0x1E); input without
            // one is handled as a single record.
            char[] delimiter = { '\x1e' };
            string[] records = rawEventData.Split(delimiter);

            // Every numbered parameter is kept by key, including keys no case below handles,
            // because GetOtherDevice later reads the device fields from this map.
            Dictionary<int, string> parameterMap = new Dictionary<int, string>();
            DeviceCallState callState = new DeviceCallState();
            callState.RawEventData = rawEventData;
            // Stays null unless a party list record with key 64 appears. That later decides
            // whether Parties is touched at all and what it holds.
            IList<IDeviceCallParty> parties = null;

            foreach (var record in records)
            {
                // Records starting with "#PP" carry numbered parameters. Any other record is
                // ignored unless it starts with "transfrom".
                if (record.StartsWith("#PP"))
                {
                    // Only the text between the first and second '=' becomes the value, and a
                    // record with no '=' is skipped. An empty value after '=' is still processed.
                    var pieces = record.Split(new[] { '=' }, StringSplitOptions.None);
                    if (pieces.Length >= 2)
                    {
                        var parameterName = pieces[0];
                        var value = pieces[1];
                        try
                        {
                            // The digits after "#PP" form the key, so "#PP65=abc" gives key 65 and
                            // value "abc". Non-numeric text throws FormatException, which is
                            // caught below.
                            var key = int.Parse(parameterName.Substring(3));
                            // A repeated key overwrites the earlier value, so GetOtherDevice sees
                            // the last occurrence.
                            if (parameterMap.ContainsKey(key))
                            {
                                parameterMap[key] = value;
                            }
                            else
                            {
                                parameterMap.Add(key, value);
                            }

                            switch (key)
                            {
                                case 2: // EventType
                                    DeviceCallEvent eventType = DeviceCallEvent.Unknown;
                                    // Enum.TryParse accepts a member name (case-sensitive) or a
                                    // numeric string. On failure the property keeps its current
                                    // value; the same holds for State, EventCause, FeaturesAllowed
                                    // and DisconnectReason below.
                                    if (Enum.TryParse(value, out eventType))
                                    {
                                        callState.EventType = eventType;
                                    }

                                    break;
                                case 3: // State
                                    DeviceCallStates state = DeviceCallStates.Unknown;
                                    if (Enum.TryParse(value, out state))
                                    {
                                        callState.State = state;
                                    }

                                    break;
                                case 7: // EventCallID
                                    callState.EventCallID = value;
                                    break;
                                case 10: // EventCause
                                    DeviceCallEventCause eventCause = DeviceCallEventCause.Unknown;
                                    if (Enum.TryParse(value, out eventCause))
                                    {
                                        callState.EventCause = eventCause;
                                    }

                                    break;
                                case 12: // DialedDigits
                                    callState.DialedDigits = value;
                                    break;
                                case 13: // DeviceNumber
                                    callState.DeviceNumber = value;
                                    break;
                                case 15: // FeaturesAllowed
                                    DeviceCallFeatures featuresAllowed = DeviceCallFeatures.None;
                                    // Enum.TryParse also combines comma-separated member names
                                    // into one value by OR.
                                    if (Enum.TryParse(value, out featuresAllowed))
                                    {
                                        callState.FeaturesAllowed = featuresAllowed;
                                    }

                                    break;
                                case 16: // IsWorkTimerActive
                                    // Any integer other than 0 means true. Non-integer text throws
                                    // FormatException, which aborts the whole parse with null.
                                    callState.IsWorkTimerActive = int.Parse(value) == 0 ? false : true;
                                    break;
                                case 36: // OtherDeviceNumber
                                    // Keys 36 and 37 write into the pre-created
                                    // OriginalDestinationDevice party, so their change events come
                                    // from that party, not from this state.
                                    callState.OriginalDestinationDevice.Number = value;
                                    break;
                                case 37: // OtherDeviceName
                                    callState.OriginalDestinationDevice.Name = value;
                                    break;
                                case 41: // TransferringDeviceNumber
                                    callState.TransferringDevice.Number = value;
                                    break;
                                case 42: // TransferringDeviceName
                                    callState.TransferringDevice.Name = value;
                                    break;
                                case 51: // DroppedDeviceDN
                                    callState.DroppedDeviceDN = value;
                                    break;
                                case 64: // Party List
                                    // A new list is started each time, so if several party list
                                    // records arrive, only the last one counts.
                                    parties = new List<IDeviceCallParty>();

                                    // Entries end with ']'. Each must split on '|' into exactly
                                    // three fields with '[' before the number, and the third field
                                    // is unused. Example: "[100|Lobby|x]" gives a party with
                                    // number "100" and name "Lobby"; the empty text after the
                                    // final ']' fails the three-field test and is dropped.
                                    var rawParties = value.Split(new[] { ']' });
                                    foreach (var rawParty in rawParties)
                                    {
                                        var nameNumberPair = rawParty.Split(new[] { '|' });
                                        if (nameNumberPair.Length == 3)
                                        {
                                            var rawNumber = nameNumberPair[0].Split(new[] { '[' });
                                            // Text before the first '[' is discarded, and only the
                                            // piece after it becomes the number.
                                            if (rawNumber.Length > 1)
                                            {
                                                var name = nameNumberPair[1];
                                                var number = rawNumber[1];
                                                string trunkNumber = null;

                                                //if there is a trunk number, set the trunk number and clear the other number.
                                                if (number.StartsWith("T") && number.Length >= 3)
                                                {
                                                    // Substring(2) drops the leading "T" and the
                                                    // character after it, so "T042" yields trunk "42"
                                                    // with a null number. A value such as "T1", shorter
                                                    // than three characters, stays a plain number.
                                                    trunkNumber = number.Substring(2);
                                                    number = null;
                                                }

                                                parties.Add(new DeviceCallParty(number, name, trunkNumber));
                                            }
                                        }
                                    }

                                    break;

                                case 65: // CallID
                                    // A CallID record overrides any ID that the fallback below
                                    // took earlier from EventCallID.
                                    callState.ID = value;
                                    break;
                                case 66: // PreviousCallID
                                    callState.PreviousID = value;
                                    break;
                                case 67: // seconardy call id
                                    callState.SecondaryID = value;
                                    break;
                                case 68: // ProducerSessionID
                                    // The value comes from Split and so is never null here; Trim
                                    // removes surrounding whitespace.
                                    callState.SessionID = value == null ? null : value.Trim();
                                    break;
                                case 69: // Producer Device Monitor Handle
                                    callState.MonitorHandle = value;
                                    break;
                                case 70: // Subject
                                    callState.Subject = value;
                                    break;
                                case 71: // IsHighPriority
                                    // Only "high" in any letter case sets true. Any other text,
                                    // including an empty value, gives false.
                                    callState.IsHighPriority = String.Equals(value, "high", StringComparison.InvariantCultureIgnoreCase);
                                    break;
                                case 73: // EventCauseText
                                    callState.EventCauseText = value;
                                    break;
                                case 74: // DisconnectReason
                                    DeviceCallDisconnectReason disconnectReason = DeviceCallDisconnectReason.Unknown;
                                    if (Enum.TryParse(value, out disconnectReason))
                                    {
                                        callState.DisconnectReason = disconnectReason;
                                    }
                                    break;
                                case 79: // ConferenceInformation
                                    callState.ConferenceInfo = value;
                                    break;
                            }
                        }
                        catch (FormatException)
                        {
                            // in case of a parse issue during the conversion of the string to an integer, no call state is returned.
                            callState = null;
                            // This break leaves the foreach loop, so the remaining records are not
                            // read.
                            break;
                        }
                    }
                    //transferring from
                }
                else if (record.StartsWith("transfrom"))
                {
                    char[] tFrom = new char[] { '=' };
                    var pieces = record.Split(tFrom);
                    var k = pieces[0];
                    var v = pieces.Length > 1 ? pieces[1] : null;
                    // The key must be exactly "transfrom". A record such as "transfromX=1" passes
                    // the StartsWith test but is ignored here.
                    if (pieces.Length > 1 && k.Equals("transfrom"))
                    {
                        callState.TransferringFrom = v;
                    }
                }

                // Runs after every record, so the EventCallID fallback fills ID as soon as key 7
                // has been seen, and a later key 65 still overwrites it.
                if (String.IsNullOrEmpty(callState.ID) && !String.IsNullOrEmpty(callState.EventCallID))
                {
                    callState.ID = callState.EventCallID;
                }

                // A CallCleared event whose state is still Unknown is read as Idle. Because this
                // runs per record, a State record that comes later can still replace Idle with a
                // parsed value.
                if (callState.EventType == DeviceCallEvent.CallCleared && callState.State == DeviceCallStates.Unknown)
                {
                    callState.State = DeviceCallStates.Idle;
                }
            }

            // Null here only comes from the FormatException path inside the loop.
            if (callState == null)
            {
                return null;
            }

            // Called only after all records have been read, because the device fields it needs may
            // appear anywhere in the input.
            var device = GetOtherDevice(callState.EventType, parameterMap);
            if (device != null)
            {
                // The chosen remote device's name, number and trunk become the call's own Name,
                // Number and TrunkNumber. With no device these keep their default null.
                callState.Name = device.Name;
                callState.Number = device.Number;
                callState.TrunkNumber = device.TrunkNumber;
            }

            // Only the first party whose number equals DeviceNumber is removed. Trunk parties have
            // a null number, so they match only when DeviceNumber is also null.
            if (parties != null && parties.Count > 0)
            {
                // in the case of a call, it will reference our device, we don't want to 
                // include that in the parties list, so this is removing it.
                IDeviceCallParty party = parties.FirstOrDefault(p => p.Number == callState.DeviceNumber);
                if (party != null)
                {
                    parties.Remove(party);
                }
            }

            // If device came up with some value (we need to do this here so we can safely 
            // replace the Parties as part of this method)
            if (device != null || parties != null)
            {
                // If no device was found and no party list record came, Parties is left untouched.
                // A party list record with no valid entries still passes an empty list on. With no
                // party list, the remote device, which is non-null on this path, becomes the only
                // party.
                if (parties == null)
                {
                    // If parties is empty, then make it a 'collection' of the device that 
                    // we are going to assign to this call
                    parties = new List<IDeviceCallParty>() { device };
                }

                // copy the generated parties list onto the callList parties list ensuring threadsafety
                callState.Parties.Replace(parties, (destination, source) =>
                {
                    // The callback updates a destination party in place from a source party
                    // through CopyPropertiesFrom, which keeps a resolved contact only when the
                    // number is unchanged.
                    destination.CopyPropertiesFrom(source);
                });
            }

            return callState;
        }

        protected void RaisePropertyChanged(string propertyName)
        {
            // Same local-copy pattern as in DeviceCallParty: the handler is read once, so an
            // unsubscribe on another thread between the check and the call cannot cause a null
            // invocation.
            PropertyChangedEventHandler handler = this.PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        /// <summary>
        /// Builds a party from one number/name/trunk triple of keys in the parameter map.
        /// </summary>
        private static IDeviceCallParty BuildDevice(Dictionary<int, string> parameterMap, int numberParameter, int nameParameter, int trunkNumberParameter)
        {
            DeviceCallParty device = null;
            // The result is null unless at least one of the three keys is present and at least one
            // value is non-empty. Example: keys 46="" and 47="" alone give null, while
            // 47="Reception" alone gives a party with that name and a null number.
            if (parameterMap.ContainsKey(numberParameter) ||
                parameterMap.ContainsKey(nameParameter) ||
                parameterMap.ContainsKey(trunkNumberParameter))
            {
                device = new DeviceCallParty();
                // Missing keys give null fields, and present keys are copied even when empty; the
                // emptiness test below then decides.
                device.Number = parameterMap.ContainsKey(numberParameter) ? parameterMap[numberParameter] : null;
                device.Name = parameterMap.ContainsKey(nameParameter) ? parameterMap[nameParameter] : null;
                device.TrunkNumber = parameterMap.ContainsKey(trunkNumberParameter) ? parameterMap[trunkNumberParameter] : null;

                if (string.IsNullOrEmpty(device.Number) &&
                      string.IsNullOrEmpty(device.Name) &&
                      string.IsNullOrEmpty(device.TrunkNumber))
                {
                    // avoids us having a deviceCallParty object that is empty.
                    device = null;
                }
            }

            return device;
        }

        private static IDeviceCallParty GetOtherDevice(DeviceCallEvent type, Dictionary<int, string> parameterMap)
        {
            IDeviceCallParty device = null;

            //first try the original destination device fields for every type of event
            //and use if set
            device = BuildDevice(parameterMap, 46, 47, 48);

            // Keys 46-48 are used for every event type when they yield a device. Otherwise the
            // event type picks fallback keys: 31-33 for CallDelivered, and 56-58 for
            // RemotePartyUpdate, CallEstablished and CallRetrieved. CallDiverted and all other
            // types retry 46-48, which were just found empty, so they end with null.
            if (device == null)
            {
                //no OtherDevice was set in the preferred location, so guess other device
                //depending on event type
                switch (type)
                {
                    case DeviceCallEvent.CallDelivered:
                        device = BuildDevice(parameterMap, 31, 32, 33);
                        break;

                    case DeviceCallEvent.RemotePartyUpdate:
                    case DeviceCallEvent.CallEstablished:
                    case DeviceCallEvent.CallRetrieved:
                        device = BuildDevice(parameterMap, 56, 57, 58);
                        break;

                    case DeviceCallEvent.CallDiverted:
                        //fall through
                    default:
                        device = BuildDevice(parameterMap, 46, 47, 48);
                        break;
                }
            }

            // Logs at Info level for each parse that reaches this point, writing "Unknown" when no
            // device was found.
            Logger.InfoFormat("{0} event using device: {1}", type.ToString(), device != null ? device.Number : "Unknown");

            return device;
        }
    }
}
