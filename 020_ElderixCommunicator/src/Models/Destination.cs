/*
 * Holds one call destination that is exchanged with a web service as a data contract and bound to
 * a WPF view through property-change notification. Raw values sit in private fields behind setters
 * that raise PropertyChanged when the value changes. Some setters also raise the names of computed
 * properties that read them, such as DisplayName, DisplayNumber and Priority. The classification
 * properties IsSip, IsEhdu, IsMDUG, IsHotDesk and IsMinetSoftPhone look for string tags in the
 * DestTypes list, while IsPRG reads PrgIndex. Display text comes from ToString and
 * GetLocalizedLabel, which swap known default labels for application resources. Copy and CopyTo
 * move a fixed subset of fields through the private Edit, and CopyIsEqual compares nearly the same
 * subset.
 */
namespace Elderix.Communicator.Models
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Linq;
    using System.Runtime.Serialization;
    using System.Web;
    using System.Windows;

    /// <summary>
    ///     Destination.
    /// </summary>
    [DataContract(Name = "Destination", Namespace = "http://www.elderix.com/ucs/ws/model")]
    [Serializable]
    public class Destination : IExtensibleDataObject, INotifyPropertyChanged, IComparable<Destination>
    {
        /// <summary>
        /// Slot numbers a PrgIndex may hold. IsPRG treats PRG_INDEX_1 through PRG_INDEX_8 inclusive
        /// as a PRG destination, so the default PrgIndex of 0 counts as not PRG.
        /// </summary>
        public const int PRG_INDEX_1 = 1;
        public const int PRG_INDEX_2 = 2;
        public const int PRG_INDEX_3 = 3;
        public const int PRG_INDEX_4 = 4;
        public const int PRG_INDEX_5 = 5;
        public const int PRG_INDEX_6 = 6;
        public const int PRG_INDEX_7 = 7;
        public const int PRG_INDEX_8 = 8;

        /// <summary>
        /// Bounds equal to PRG_INDEX_1 and PRG_INDEX_8. IsPRG compares against those two constants
        /// directly rather than these.
        /// </summary>
        public const int PRG_INDEX_MIN = 1;
        public const int PRG_INDEX_MAX = 8;

        /// <summary>
        /// Tag strings looked up in DestTypes. The lambda lookups in the Is... properties use
        /// string ==, which is case-sensitive, so a tag "SIP" would not satisfy IsSip.
        /// </summary>
        public const string DEST_TYPE_DESKPHONE = "deskphone";
        public const string DEST_TYPE_SOFTPHONE = "softphone";
        public const string DEST_TYPE_PRG = "prg";
        public const string DEST_TYPE_EHDU = "ehdu";
        public const string DEST_TYPE_VOICEMAIL = "voicemail";
        public const string DEST_TYPE_MOBILE_EXT = "mobile_ext";
        public const string DEST_TYPE_HOTDESK = "hotdesk";
        public const string DEST_TYPE_SIP = "sip";
        public const string DEST_TYPE_USER_ENTERED = "user_entered";
        public const string DEST_TYPE_LDAPSYNC = "ldapsync";
        public const string DEST_TYPE_PRIMARY = "primary";
        public const string DEST_TYPE_SYNC_VOICEMAIL = "sync_voicemail";
        public const string DEST_TYPE_MDUG = "mdug";

        /// <summary>
        /// Device type codes kept as strings because DeviceType is a string. In this class they
        /// matter only through their membership in sipDeskphoneDeviceTypes.
        /// </summary>
        public const string DEVICE_TYPE_5603SIP = "205";
        public const string DEVICE_TYPE_5604SIP = "206";
        public const string DEVICE_TYPE_5607SIP = "207";
        public const string DEVICE_TYPE_5610SIP = "208";
        public const string DEVICE_TYPE_5505SIP = "209";
        public const string DEVICE_TYPE_5624SIP = "210";

        public const string DEVICE_TYPE_612SIPDECT = "220";
        public const string DEVICE_TYPE_622SIPDECT = "221";
        public const string DEVICE_TYPE_632SIPDECT = "222";
        public const string DEVICE_TYPE_650SIPDECT = "223";



        /// <summary>
        /// The ten codes above that make IsSipDeskphoneType true. DeviceType must match one of them
        /// exactly.
        /// </summary>
        public static readonly List<string> sipDeskphoneDeviceTypes = new List<string>
        {
            DEVICE_TYPE_5505SIP,
            DEVICE_TYPE_5603SIP,
            DEVICE_TYPE_5604SIP,
            DEVICE_TYPE_5607SIP,
            DEVICE_TYPE_5610SIP,
            DEVICE_TYPE_5624SIP,

            DEVICE_TYPE_612SIPDECT,
            DEVICE_TYPE_622SIPDECT,
            DEVICE_TYPE_632SIPDECT,
            DEVICE_TYPE_650SIPDECT
        };

        /// <summary>
        /// Holds members received from the service that this contract does not declare, so the data
        /// contract serializer can write them back out. NonSerialized keeps it out of binary
        /// serialization driven by the Serializable attribute.
        /// </summary>
        [NonSerialized] private ExtensionDataObject extensionDataField;

        private long idField;

        private DestinationType typeField;

        /// <summary>
        /// OptionalField lets binary deserialization succeed when a stream lacks this field, and
        /// the field is then left null.
        /// </summary>
        [OptionalField]
        private string labelField;

        [OptionalField]
        private string numberField;

        private bool publishField;

        private bool removableField;

        private int prgIndexField;

        private string prgDN;

        private bool dialableFrom;

        private string deviceType;
        private string inUseBy;
        private string pin;
        private bool inUseByMultipleClients;
        private bool isVideoCapable;
        private bool isAutoAnswerEnabled;
        private bool isConnected;
        private bool isInEhdu;
        private string ehduDn;
        private bool isThirdPartyDevice;
        private bool isDndEnabled;
        /// <summary>
        /// Starts true, so a Destination built with new reports IsOnline false until IsOnline is
        /// set to true. The field has no DataMember, so the service never sets it.
        /// </summary>
        private bool isOffline = true;

        /// <summary>
        /// List of tag strings such as DEST_TYPE_SIP, read by the tag-based Is... properties and by
        /// GetLocalizedLabel. When it is null, those properties report false and the label is left
        /// as it is.
        /// </summary>
        private Attributes destTypesField;

        private bool programmable;

        /// <summary>
        /// Not a DataMember, so it is neither sent nor received by the service, and Edit does not
        /// copy it.
        /// </summary>
        private UserStatus.ACDInfo acdInfo;

        /// <summary>
        /// None of these six fields is copied by Edit or compared by CopyIsEqual, so Copy leaves
        /// them at their defaults.
        /// </summary>
        private string sipUsername;
        private string macAddress;
        private string sipSoftphonePassword;
        private string teleworkerUserName;
        private string teleworkerPassword;
        /// <summary>
        /// Read by IsSip to override the sip tag. See IsNotSipSoftphone.
        /// </summary>
        private bool isNotSipSoftphone = false;

        /// <summary>
        ///     ExtensionDataObject may be used to get or set a data object with additional members.
        /// </summary>
        [Browsable(false)]
        public ExtensionDataObject ExtensionData
        {
            get { return extensionDataField; }
            set { extensionDataField = value; }
        }

        /// <summary>
        /// IsRequired means data contract deserialization fails when the message has no id element.
        /// The Id is also the only key CompareTo orders by.
        /// </summary>
        [DataMember(IsRequired = true, Name = "id")]
        public long Id
        {
            get { return idField; }
            set
            {
                if (!idField.Equals(value))
                {
                    idField = value;
                    RaisePropertyChanged("Id");
                }
            }
        }

        /// <summary>
        /// Required in every message, like id. This enum is separate from the tag strings in
        /// DestTypes, and setting it does not change those tags.
        /// </summary>
        [DataMember(IsRequired = true, Order = 1, Name = "type")]
        public DestinationType DestType
        {
            get { return typeField; }
            set
            {
                if (!this.typeField.Equals(value))
                {
                    this.typeField = value;
                    this.RaisePropertyChanged("DestType");
                    // Priority is based of type so notify that if type is changed
                    this.RaisePropertyChanged("Priority");
                    // LocalizedLabel is based off of type so notify that if type is changed.
                    this.RaisePropertyChanged("LocalizedLabel");
                    // IsPublishEditable logic is based on type so update when type is changed
                    this.RaisePropertyChanged("IsPublishEditable");
                }
            }
        }

        /// <summary>
        /// EmitDefaultValue false omits the element when Label is null. The setter compares
        /// references, so assigning an equal string held in a different instance still raises all
        /// four notifications.
        /// </summary>
        [DataMember(EmitDefaultValue = false, Order = 2, Name = "label")]
        public string Label
        {
            get { return labelField; }
            set
            {
                if (!object.ReferenceEquals(labelField, value))
                {
                    labelField = value;
                    RaisePropertyChanged("Label");
                    // localized Label is calculated from label and type, so udpate it whenever the label is changed
                    RaisePropertyChanged("LocalizedLabel");
                    // DisplayName and ShortDispalayName are based off of type and label, so notify changes whenever label is changed.
                    RaisePropertyChanged("DisplayName");
                    RaisePropertyChanged("ShortDisplayName");
                }
            }
        }

        /// <summary>
        /// Uses the same reference comparison as Label. DisplayNumber is raised too, because it
        /// returns Number except in the EHDU case, where it selects PrgDN.
        /// </summary>
        [DataMember(EmitDefaultValue = false, Order = 3, Name = "number")]
        public string Number
        {
            get { return numberField; }
            set
            {
                if (!object.ReferenceEquals(numberField, value))
                {
                    numberField = value;
                    RaisePropertyChanged("Number");
                    // DisplayName and ShortDispalayName are based off of type and label, so notify changes if numnber changed.
                    RaisePropertyChanged("DisplayName");
                    RaisePropertyChanged("ShortDisplayName");
                    RaisePropertyChanged("DisplayNumber");
                }
            }
        }

        /// <summary>
        /// Required boolean. Whether the user may change it is reported by IsPublishEditable, and
        /// this setter does not check that.
        /// </summary>
        [DataMember(IsRequired = true, Order = 4, Name = "publish")]
        public bool Publish
        {
            get { return publishField; }
            set
            {
                if (!publishField.Equals(value))
                {
                    publishField = value;
                    RaisePropertyChanged("Publish");
                }
            }
        }

        /// <summary>
        /// Indicates whether the destination allows the Publish attribute to be changed.
        /// MDUG and PRG destinations never allow it; otherwise only EHDU and other destinations do.
        /// </summary>
        public bool IsPublishEditable
        {
            // Example: PrgIndex 3 with DestType EHDU returns false, because the PRG check comes
            // first. PrgIndex 0, no mdug tag and DestType Other returns true.
            get
            {
                if (IsMDUG || IsPRG())
                {
                    return false;
                }

                // Reached only when neither the MDUG nor the PRG case applies. DeskPhone,
                // SoftPhone, MobileExt, Voicemail and any other DestType fall through to false.
                if (DestType == DestinationType.EHDU || DestType == DestinationType.Other)
                {
                    return true;
                }
                return false;
            }
        }

        /// <summary>
        /// True exactly when IsPRG is, so it follows PrgIndex being between 1 and 8.
        /// </summary>
        public bool IsHandOffPullable
        {
            get { return IsPRG(); }
        }

        [DataMember(IsRequired = true, Order = 5, Name = "removable")]
        public bool Removable
        {
            get { return removableField; }
            set
            {
                if (!removableField.Equals(value))
                {
                    removableField = value;
                    RaisePropertyChanged("Removable");
                }
            }
        }

        /// <summary>
        /// Values 1 to 8 mark a PRG destination through IsPRG. The default 0 does not.
        /// </summary>
        [DataMember(IsRequired = true, Order = 6, Name = "prgIndex")]
        public int PrgIndex
        {
            get { return prgIndexField; }
            set
            {
                if (!prgIndexField.Equals(value))
                {
                    prgIndexField = value;
                    RaisePropertyChanged("PrgIndex");
                }
            }
        }


        /// <summary>
        /// The change check reads the PrgDN property rather than the field, and both give the same
        /// value. DisplayNumber is raised because it shows PrgDN for an ehdu-tagged destination
        /// that is not IsInEhdu.
        /// </summary>
        [DataMember(EmitDefaultValue = false, Order = 7, Name = "prgDN")]
        public string PrgDN
        {
            get { return prgDN; }
            set
            {
                if (!object.ReferenceEquals(PrgDN, value))
                {
                    prgDN = value;
                    RaisePropertyChanged("PrgDN");
                    RaisePropertyChanged("DisplayNumber");
                }
            }
        }

        [DataMember(Order = 8, Name = "dialableFrom")]
        public bool DialableFrom
        {
            get { return dialableFrom; }
            set
            {
                if (!dialableFrom.Equals(value))
                {
                    dialableFrom = value;
                    RaisePropertyChanged("DialableFrom");
                }
            }
        }

        /// <summary>
        /// Matched against sipDeskphoneDeviceTypes by IsSipDeskphoneType. It is copied by Edit but
        /// not compared by CopyIsEqual.
        /// </summary>
        [DataMember(EmitDefaultValue = false, Order = 9, Name = "deviceType")]
        public string DeviceType
        {
            get { return this.deviceType; }
            set
            {
                if (!object.ReferenceEquals(this.deviceType, value))
                {
                    this.deviceType = value;
                    this.RaisePropertyChanged("DeviceType");
                }
            }
        }

        /// <summary>
        /// Replacing the list raises DestTypes only. The setter watches the reference, so adding or
        /// removing tags inside the existing list raises nothing.
        /// </summary>
        [DataMember(EmitDefaultValue = false, Order = 10, Name = "destTypes")]
        public Attributes DestTypes
        {
            get { return destTypesField; }
            set
            {
                if (!object.ReferenceEquals(destTypesField, value))
                {
                    destTypesField = value;
                    RaisePropertyChanged("DestTypes");
                }
            }
        }

        /// <summary>
        /// Not a DataMember. The != test depends on how ACDInfo defines equality: by reference,
        /// unless it overloads the operator.
        /// </summary>
        public UserStatus.ACDInfo ACDInfo
        {
            get { return acdInfo; }
            set
            {
                if (acdInfo != value)
                {
                    acdInfo = value;
                    RaisePropertyChanged("ACDInfo");
                }
            }
        }

        /// <summary>
        /// The element name is InUseBy with capitals, unlike the camel-case names of the other
        /// members, so messages must use that spelling.
        /// </summary>
        [DataMember(EmitDefaultValue = false, Order = 11, Name = "InUseBy")]
        public string InUseBy
        {
            get { return inUseBy; }
            set
            {
                if (!object.ReferenceEquals(inUseBy, value))
                {
                    inUseBy = value;
                    RaisePropertyChanged("InUseBy");
                }
            }
        }

        /// <summary>
        /// Reference-compared like the other string setters. It is copied by Edit and compared by
        /// CopyIsEqual.
        /// </summary>
        [DataMember(EmitDefaultValue = false, Order = 12, Name = "pin")]
        public string Pin
        {
            get { return pin; }
            set
            {
                if (!object.ReferenceEquals(pin, value))
                {
                    pin = value;
                    RaisePropertyChanged("Pin");
                }
            }
        }

        /// <summary>
        /// Not IsRequired, so a message without this element leaves the flag false.
        /// </summary>
        [DataMember(Order = 13, Name = "inUseByMultipleClients")]
        public bool InUseByMultipleClients
        {
            get { return inUseByMultipleClients; }
            set
            {
                if (inUseByMultipleClients != value)
                {
                    inUseByMultipleClients = value;
                    RaisePropertyChanged("InUseByMultipleClients");
                }
            }
        }

        [DataMember(Order = 14, Name = "isVideoCapable")]
        public bool IsVideoCapable
        {
            get { return isVideoCapable; }
            set
            {
                if (isVideoCapable != value)
                {
                    isVideoCapable = value;
                    RaisePropertyChanged("IsVideoCapable");
                }
            }
        }

        [DataMember(Order = 15, Name = "programmable")]
        public bool Programmable
        {
            get { return programmable; }
            set
            {
                if (!programmable.Equals(value))
                {
                    programmable = value;
                    RaisePropertyChanged("Programmable");
                }
            }
        }

        [DataMember(Order = 16, Name = "macAddress")]
        public string MacAddress
        {
            get
            {
                return this.macAddress;
            }

            set
            {
                if (!object.ReferenceEquals(macAddress, value))
                {
                    macAddress = value;
                    RaisePropertyChanged("MacAddress");
                }
            }
        }

        /// <summary>
        /// Same text as ToString(false): the number alone when there is no label, otherwise the
        /// label and number with the label localized.
        /// </summary>
        public string DisplayName
        {
            get { return ToString(); }
        }

        /// <summary>
        ///     Localized to be used for display
        /// </summary>
        public string ShortDisplayName
        {
            // Gives the same result as ToString(true). Example: Label "Home" with Number "555"
            // returns "Home", while Label null with Number "555" returns "555".
            get
            {
                if (string.IsNullOrEmpty(Label))
                {
                    return Number;
                }
                else
                {
                    return GetLocalizedLabel();
                }
            }
        }

        public string LocalizedLabel
        {
            get { return GetLocalizedLabel(); }
        }

        /// <summary>
        /// Example: with the ehdu tag present, IsInEhdu false, Number "100" and PrgDN "200", this
        /// gives "200". Once IsInEhdu turns true it gives "100". A destination without the ehdu tag
        /// always gives Number.
        /// </summary>
        public string DisplayNumber
        {
            get
            {
                string displayNumber = Number;
                if (IsEhdu && !IsInEhdu)
                {
                    displayNumber = PrgDN;
                }

                return displayNumber;
            }
        }

        /// <summary>
        /// Maps DestType to a rank: DeskPhone 0, SoftPhone 1, EHDU 2, MobileExt 10, Other 11,
        /// Voicemail 50, and any DestType the switch does not name keeps 100.
        /// </summary>
        public int Priority
        {
            get
            {
                int priority = 100;
                switch (this.DestType)
                {
                    case DestinationType.DeskPhone:
                        priority = 0;
                        break;
                    case DestinationType.SoftPhone:
                        priority = 1;
                        break;
                    case DestinationType.EHDU:
                        priority = 2;
                        break;
                    case DestinationType.MobileExt:
                        priority = 10;
                        break;
                    case DestinationType.Other: // (LDAP, SIP etc)
                        priority = 11;
                        break;
                    case DestinationType.Voicemail:
                        priority = 50;
                        break;
                }
                return priority;
            }
        }

        /// <summary>
        /// The runtime flags from here through IsThirdPartyDevice have no DataMember and are not
        /// copied by Edit.
        /// </summary>
        public bool IsAutoAnswerEnabled
        {
            get { return isAutoAnswerEnabled; }
            set
            {
                if (isAutoAnswerEnabled != value)
                {
                    isAutoAnswerEnabled = value;
                    RaisePropertyChanged("IsAutoAnswerEnabled");
                }
            }
        }
        public bool IsDndEnabled
        {
            get { return isDndEnabled; }
            set
            {
                if (isDndEnabled != value)
                {
                    isDndEnabled = value;
                    RaisePropertyChanged("IsDndEnabled");
                }
            }
        }

        /// <summary>
        /// Stored inverted. The setter acts only when isOffline equals the requested value, which
        /// means the state must flip. Example: isOffline true and IsOnline = true match, so
        /// isOffline becomes false and IsOnline is raised, and setting true again does nothing.
        /// </summary>
        public bool IsOnline
        {
            get { return !isOffline; }
            set
            {
                // class deals with IsOffline which is the opposite of IsOnline
                if (isOffline == value)
                {
                    isOffline = !value;
                    RaisePropertyChanged("IsOnline");
                }
            }
        }

        public bool IsConnected
        {
            get
            {
                return isConnected;
            }
            set
            {
                if (isConnected != value)
                {
                    isConnected = value;
                    RaisePropertyChanged("IsConnected");
                }
            }
        }

        /// <summary>
        /// DisplayNumber is raised because, for an ehdu-tagged destination, this flag switches it
        /// between PrgDN and Number.
        /// </summary>
        public bool IsInEhdu
        {
            get { return isInEhdu; }
            set
            {
                if (isInEhdu != value)
                {
                    isInEhdu = value;
                    RaisePropertyChanged("IsInEhdu");
                    RaisePropertyChanged("DisplayNumber");
                }
            }
        }

        /// <summary>
        /// Uses string != (value equality) rather than the reference test of the serialized string
        /// setters, so reassigning an equal string raises nothing.
        /// </summary>
        public string EhduDn
        {
            get { return ehduDn; }
            set
            {
                if (ehduDn != value)
                {
                    ehduDn = value;
                    RaisePropertyChanged("EhduDn");
                }

            }
        }
        public bool IsThirdPartyDevice
        {
            get { return isThirdPartyDevice; }
            set
            {
                if (isThirdPartyDevice != value)
                {
                    isThirdPartyDevice = value;
                    RaisePropertyChanged("IsThirdPartyDevice");
                }
            }
        }

        /// <summary>
        /// True only when DestTypes holds the sip tag and IsNotSipSoftphone is false. Changing
        /// IsNotSipSoftphone raises no event for IsSip.
        /// </summary>
        public bool IsSip
        {
            get
            {
                if (DestTypes != null)
                {
                    var sip = DestTypes.FirstOrDefault(s => s == DEST_TYPE_SIP);
                    if (sip != null)
                    {
                        return !IsNotSipSoftphone;
                    }
                }
                return false;
            }
        }

        /// <summary>
        /// Auto-property with no change notification and no DataMember.
        /// </summary>
        public bool IsHdOnMinetSoftphone { get; set; }

        /// <summary>
        /// List.Contains uses ordinal string equality, so "205" matches but " 205" does not. A null
        /// DeviceType gives false because the list holds no nulls.
        /// </summary>
        public bool IsSipDeskphoneType
        {
            get { return sipDeskphoneDeviceTypes != null && sipDeskphoneDeviceTypes.Contains(DeviceType); }
        }

        /// <summary>
        /// The setter assigns without raising PropertyChanged, so bound views of IsSip and
        /// IsSoftPhone are not told when this flips.
        /// </summary>
        public bool IsNotSipSoftphone
        {
            get
            {
                return isNotSipSoftphone;
            }
            set
            {
                if (isNotSipSoftphone != value)
                {
                    isNotSipSoftphone = value;
                }
            }
        }

        /// <summary>
        /// True when DestTypes holds the hotdesk tag, and false for a null list.
        /// </summary>
        public bool IsHotDesk
        {
            get
            {
                if (DestTypes != null)
                {
                    var hotdesk = DestTypes.FirstOrDefault(s => s == DEST_TYPE_HOTDESK);
                    if (hotdesk != null)
                    {
                        return true;
                    }
                }
                return false;
            }
        }
        /// <summary>
        /// The ehdu tag drives the PrgDN branch of DisplayNumber. It is independent of DestType
        /// EHDU, which Priority and IsPublishEditable read.
        /// </summary>
        public bool IsEhdu
        {
            get
            {
                if (DestTypes != null)
                {
                    var ehdu = DestTypes.FirstOrDefault(s => s == DEST_TYPE_EHDU);
                    if (ehdu != null)
                    {
                        return true;
                    }
                }
                return false;
            }
        }

        /// <summary>
        /// True for a softphone tag without a sip tag, so a destination tagged both softphone and
        /// sip is counted through IsSip instead. IsNotSipSoftphone does not affect this check.
        /// </summary>
        public bool IsMinetSoftPhone
        {
            get
            {
                if (DestTypes != null)
                {
                    var softphone = DestTypes.FirstOrDefault(s => s == DEST_TYPE_SOFTPHONE);
                    var sip = DestTypes.FirstOrDefault(s => s == DEST_TYPE_SIP);
                    if (softphone != null && sip == null)
                    {
                        return true;
                    }
                }
                return false;
            }
        }

        /// <summary>
        /// Example: tags softphone and sip with IsNotSipSoftphone false give IsMinetSoftPhone false
        /// and IsSip true, so the result is true. With IsNotSipSoftphone true both are false, so
        /// the result is false.
        /// </summary>
        public bool IsSoftPhone
        {
            get
            {
                return IsMinetSoftPhone || IsSip;
            }
        }

        /// <summary>
        /// IsPublishEditable checks this before PrgIndex, so an mdug tag alone makes Publish
        /// non-editable.
        /// </summary>
        public bool IsMDUG
        {
            get
            {
                if (DestTypes != null)
                {
                    var mdug = DestTypes.FirstOrDefault(s => s == DEST_TYPE_MDUG);
                    if (mdug != null)
                    {
                        return true;
                    }
                }
                return false;
            }
        }

        /// <summary>
        /// IsRequired false, so messages without it still deserialize. The wire name sipUserName
        /// differs from the property name.
        /// </summary>
        [DataMember(Order = 16, Name = "sipUserName", IsRequired = false)]
        public string SIPSoftphoneUserName
        {
            get
            {
                return this.sipUsername;
            }

            set
            {
                if (sipUsername != value)
                {
                    this.sipUsername = value;
                    this.RaisePropertyChanged("SIPSoftphoneUserName");
                }
            }
        }

        [DataMember(Order = 17, Name = "sipPassword", IsRequired = false)]
        public string SIPSoftphonePassword
        {
            get
            {
                return sipSoftphonePassword;
            }

            set
            {
                if (this.sipSoftphonePassword != value)
                {
                    this.sipSoftphonePassword = value;
                    this.RaisePropertyChanged("SIPSoftphonePassword");
                }
            }
        }

        /// <summary>
        /// Serialized as mbgSipUserName, so renaming the property keeps the wire format, but
        /// renaming the DataMember changes it.
        /// </summary>
        [DataMember(Order = 18, Name = "mbgSipUserName", IsRequired = false)]
        public string TeleworkerUserName
        {
            get
            {
                return teleworkerUserName;
            }

            set
            {
                if (this.teleworkerUserName != value)
                {
                    this.teleworkerUserName = value;
                    this.RaisePropertyChanged("TeleworkerUserName");
                }
            }
        }

        [DataMember(Order = 19, Name = "mbgSipPassword", IsRequired = false)]
        public string TeleworkerPassword
        {
            get
            {
                return teleworkerPassword;
            }

            set
            {
                if (this.teleworkerPassword != value)
                {
                    this.teleworkerPassword = value;
                    this.RaisePropertyChanged("TeleworkerPassword");
                }
            }
        }

        /// <summary>
        /// Subscribers receive the names of stored properties and, from some setters, the names of
        /// computed properties that depend on them.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Raises synchronously on the calling thread, and does nothing when there are no
        /// subscribers.
        /// </summary>
        protected void RaisePropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        /// <summary>
        /// Long form of the text, which DisplayName also returns.
        /// </summary>
        public override string ToString()
        {
            return ToString(false);
        }

        /// <summary>
        /// Example: Label "Mobile" with Number "555" gives "Mobile (555)", or "Mobile" in short
        /// form. An empty Label gives "555" in both forms, and a null Number yields "Mobile ()" in
        /// long form.
        /// </summary>
        public string ToString(bool shortFormat)
        {
            // Return the number if there's no label.
            if (string.IsNullOrEmpty(Label))
            {
                return Number;
            }

            // Shortformat
            if (shortFormat)
            {
                return GetLocalizedLabel();
            }

            // Return the Label (Number) for all other cases.
            return GetLocalizedLabel() + " (" + Number + ")";
        }

        /// <summary>
        /// Builds a fresh instance and fills it through Edit, so only the fields Edit assigns carry
        /// over. ExtensionData, ACDInfo, the online and connection flags, MacAddress and the SIP
        /// and teleworker credentials stay at their defaults, and isOffline stays true.
        /// </summary>
        public Destination Copy()
        {
            var newDestination = new Destination();
            newDestination.Edit(this);
            return newDestination;
        }

        /// <summary>
        /// Returns the label unchanged unless a default name matches its tag: "DeskPhone" needs the
        /// deskphone tag, "SoftPhone" the softphone tag and "Voicemail" the voicemail tag, each
        /// compared case-sensitively. A match is replaced by the application resource under the
        /// matching key.
        /// </summary>
        protected string GetLocalizedLabel()
        {
            string localizedLabel = Label;

            // Deal with null or empty strings.
            if (string.IsNullOrEmpty(localizedLabel))
            {
                return localizedLabel;
            }

            // Now localized if it's one of our predefined labels.
            string newLabel = localizedLabel;

            // Returns early when none of the three localizable tags is present, which also keeps
            // the later Contains calls from running on a null list.
            if (DestTypes == null
                || (!DestTypes.Contains(DEST_TYPE_DESKPHONE)
                    && !DestTypes.Contains(DEST_TYPE_SOFTPHONE)
                    && !DestTypes.Contains(DEST_TYPE_VOICEMAIL)))
            {
                return newLabel;
            }

            // Localize the default label.
            try
            {
                // TryFindResource returns null when the key is absent, and the as cast gives null
                // for a non-string resource, so newLabel can come back null even after a match.
                if (DestTypes.Contains(DEST_TYPE_DESKPHONE) && localizedLabel.Equals("DeskPhone"))
                {
                    newLabel = Application.Current.TryFindResource("PhoneTypeDeskPhone") as string;
                }
                else if (DestTypes.Contains(DEST_TYPE_SOFTPHONE) && localizedLabel.Equals("SoftPhone"))
                {
                    newLabel = Application.Current.TryFindResource("PhoneTypeSoftphone") as string;
                }
                else if (DestTypes.Contains(DEST_TYPE_VOICEMAIL) && localizedLabel.Equals("Voicemail"))
                {
                    newLabel = Application.Current.TryFindResource("PhoneTypeVoiceMail") as string;
                }
            }
            catch (Exception)
            {
                // We failed to localize the default label.
                newLabel = "Unknown";
            }

            // The result is the original label, a resource string, null from a missing resource,
            // or "Unknown" when the lookup threw, for example because Application.Current is null
            // when no WPF Application exists.
            return newLabel;
        }

        /// <summary>
        /// Assigns through the public setters, so the receiving instance raises PropertyChanged,
        /// including the dependent names, for each value that differs, with strings compared by
        /// reference. DestTypes is set to a new Attributes built from the source's, so the two
        /// objects do not hold the same list reference, while DeviceType and the other strings
        /// refer to the same string instances.
        /// </summary>
        private void Edit(Destination newDestination)
        {
            Id = newDestination.Id;
            DestType = newDestination.DestType;
            Label = newDestination.Label;
            Number = newDestination.Number;
            Publish = newDestination.Publish;
            Removable = newDestination.Removable;
            PrgIndex = newDestination.PrgIndex;
            PrgDN = newDestination.PrgDN;
            DialableFrom = newDestination.DialableFrom;
            this.DeviceType = newDestination.DeviceType;
            DestTypes = newDestination.DestTypes == null ? null : new Attributes(newDestination.DestTypes);
            InUseBy = newDestination.InUseBy;
            Pin = newDestination.Pin;
            InUseByMultipleClients = newDestination.InUseByMultipleClients;
            IsVideoCapable = newDestination.IsVideoCapable;
            Programmable = newDestination.Programmable;
        }

        /// <summary>
        /// </summary>
        /// <param name="target"></param>
        public void CopyTo(Destination target)
        {
            // Pushes this destination's fields into an existing target, raising change events on
            // the target rather than replacing it. A null target throws NullReferenceException.
            target.Edit(this);
        }

        /// <summary>
        /// </summary>
        /// <param name="dest"></param>
        public bool CopyIsEqual(Destination dest)
        {
            // Each check runs only while every earlier one has matched, so the first difference
            // fixes the result. A null dest throws NullReferenceException on the first access.
            bool ret = true;

            ret = (Id == dest.Id);

            if (ret)
            {
                ret = (DestType == dest.DestType);
            }

            if (ret)
            {
                ret = (Label == dest.Label);
            }

            if (ret)
            {
                ret = (Number == dest.Number);
            }

            if (ret)
            {
                ret = (Publish == dest.Publish);
            }

            if (ret)
            {
                ret = (Removable == dest.Removable);
            }

            if (ret)
            {
                ret = (PrgIndex == dest.PrgIndex);
            }

            if (ret)
            {
                ret = (PrgDN == dest.PrgDN);
            }

            if (ret)
            {
                ret = (DialableFrom == dest.DialableFrom);
            }

            if (ret)
            {
                ret = (Programmable == dest.Programmable);
            }

            if (ret)
            {
                // Two null lists are equal, and one null with one non-null is unequal. Otherwise
                // the counts must match before elements are read, which keeps the indexer below in
                // range.
                ret = (DestTypes == null || dest.DestTypes == null)
                    ? (DestTypes == null && dest.DestTypes == null)
                    : (DestTypes.Count == dest.DestTypes.Count);
            }

            if (ret && DestTypes != null)
            {
                int i;
                // Order matters: the loop breaks at the first differing position, leaving i below
                // Count. Example: sip,ehdu against sip,prg stops at i = 1, so ret is false, and
                // sip,ehdu against ehdu,sip is false as well.
                for (i = 0; i < DestTypes.Count; i++)
                {
                    if (!string.Equals(DestTypes[i], dest.DestTypes[i]))
                    {
                        break;
                    }
                }

                ret = (i == DestTypes.Count);
            }

            if (ret)
            {
                ret = (InUseBy == dest.InUseBy);
            }

            if (ret)
            {
                ret = (Pin == dest.Pin);
            }

            if (ret)
            {
                ret = (InUseByMultipleClients == dest.InUseByMultipleClients);
            }

            if (ret)
            {
                ret = (IsVideoCapable == dest.IsVideoCapable);
            }

            return ret;
        }

        /// <summary>
        /// this method will compare two destinations according to their Id num
        /// </summary>
        /// <param name="other"></param>
        public int CompareTo(Destination other)
        {
            // Orders by Id alone, so two destinations with the same Id compare as 0 however else
            // they differ. A null other throws NullReferenceException rather than sorting first.
            return (this.Id.CompareTo(other.Id));
        }

        /// <summary>
        /// This function tells you if the destination is a PRG destination
        /// </summary>
        public bool IsPRG()
        {
            // Inclusive range: PrgIndex 1 and 8 are PRG, while 0 and 9 are not.
            if (PrgIndex >= PRG_INDEX_1 && PrgIndex <= PRG_INDEX_8)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
    }
}
