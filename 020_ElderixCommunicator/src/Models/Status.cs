namespace Elderix.Communicator.Models
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Runtime.Serialization;
    using System.Threading;
    using System.Windows.Threading;
    using GalaSoft.MvvmLight.Threading;

    /// <summary>
    /// A Status
    /// </summary>
    [DataContract(Name = "Status", Namespace = "http://www.elderix.com/ucs/ws/model")]
    [KnownType(typeof(UserStatus))]
    public class Status : IComparable<Status>, INotifyPropertyChanged
    {
      #region Member Declarations

      /// <summary>
      /// Flags specifying various combinations of availabilities
      /// </summary>
      [Flags]
      public enum AvailabilityFlags
      {
        /// <summary>
        /// No availabilities set
        /// </summary>
        None = 0,

        /// <summary>
        /// Available for calls
        /// </summary>
        AvailableForCall = 1,

        /// <summary>
        /// Available for IMs
        /// </summary>
        AvailableForIM = 2,

        /// <summary>
        /// Available for calls and IMs
        /// </summary>
        AvailableForAll = 3,
      }

      /// <summary>
      /// Flags specifying various combinations of statuses
      /// </summary>
      [Flags]
      public enum StatusFlags
      {
        #region 13.0 fields
        /// <summary>
        /// Each named value is its own bit or a union of bits, so values combine with |. Changing a
        /// number changes what a stored combination means.
        /// </summary>
        None = 0, 
        DynamicText = 0x0001, 
        HuntGroupDivert = 0x0002, 
        IMTray = 0x0004, 
        IMPocketPC = 0x0008, 
        IMChipotle = 0x0010, 
        IMEndpoints = 0x0020, 
        /// <summary>
        /// 0x0004 | 0x0008 | 0x0010 = 0x001C.
        /// </summary>
        IMLocations = IMTray | IMPocketPC | IMChipotle, 
        ActivityOverride = 0x0040, 
        HuntGroupOverride = 0x0080, 
        DisplayOnIdle = 0x0100, 
        ReadOnly = 0x0200, 
        SystemAvailable = 0x0400, 
        SystemUnavailable = 0x0800, 
        SystemForward = 0x1000, 
        /// <summary>
        /// 0x2000 | 0x4000 | 0x8000 combined.
        /// </summary>
        SystemFuture = 0xE000,
        /// <summary>
        /// 0x0400 | 0x0800 | 0x1000 | 0xE000 = 0xFC00. These are the top six bits of the low 16.
        /// </summary>
        SystemAll = 0xFC00,
        #endregion

        #region 600 fields
        /// <summary>
        /// These values start at bit 16, above every value in the group above, so the two groups
        /// never overlap when combined.
        /// </summary>
        EnableDND = 0x00010000, 
        EnabelAutoAnswer = 0x00020000, 

        /// <summary>
        /// One bit each, 0x00100000 through 0x08000000 (bits 20 to 27). Bits 18 and 19 are left
        /// clear.
        /// </summary>
        PrgIndex1 =  0x00100000, 
        PrgIndex2 =  0x00200000, 
        PrgIndex3 =  0x00400000, 
        PrgIndex4 =  0x00800000, 
        PrgIndex5 =  0x01000000, 
        PrgIndex6 =  0x02000000, 
        PrgIndex7 =  0x04000000, 
        PrgIndex8 =  0x08000000,
        #endregion
      }

      /// <summary>
      /// Location types
      /// </summary>
      public enum LocationTypes
      {
        /// <summary>
        /// Unknown location type
        /// </summary>
        Unknown = 0, 

        /// <summary>
        /// Device location type
        /// </summary>
        Device = 2, 

        /// <summary>
        /// Mobile location type
        /// </summary>
        Mobile, 

        /// <summary>
        /// First home location type
        /// </summary>
        Home1, 

        /// <summary>
        /// Second home location type
        /// </summary>
        Home2, 

        /// <summary>
        /// First custom location type
        /// </summary>
        Custom1, 

        /// <summary>
        /// Second custom location type
        /// </summary>
        Custom2, 

        /// <summary>
        /// First custom location type, preserved for backwards compatibility
        /// </summary>
        Custom = 1,

        /// <summary>
        /// A specific destination that is not an established location type, preserved for backwards compatibility
        /// </summary>
        SpecificStart = Mobile,

        /// <summary>
        /// Any location type after this point is a specific destination, preserved for backwards compatibility
        /// </summary>
        SpecificStop = Custom2
      }

      /// <summary>
      /// The default Call Source ID meaning "use the user's Preferred Location" Web Service DataField value.
      /// </summary>
      private const long DefaultCallSourceId = 0;

      #region Private member variables
      /// <summary>
      /// Shared by all instances; see GetNextStatusId.
      /// </summary>
      private static int nextStatusId;

      /// <summary>
      /// id and numericId are serialized through the Id and NumericId properties rather than these
      /// fields.
      /// </summary>
      private long id;
      private int numericId;

      /// <summary>
      /// The Name and Order values define the serialized form. The C# field names can change
      /// without affecting it, but those values cannot. publicName is serialized as
      /// "alternateName".
      /// </summary>
      [DataMember(IsRequired = true, EmitDefaultValue = false, Name = "name", Order = 2)]
      private string name;

      [DataMember(EmitDefaultValue = false, Name = "alternateName", Order = 3)]
      private string publicName;

      [DataMember(EmitDefaultValue = false, Name = "description", Order = 4)]
      private string description;

      [DataMember(EmitDefaultValue = false, Name = "customText", Order = 5)]
      private string customText;

      private PropertyChangedEventHandler mPropertyChangedEvent;
      #endregion Private member variables
      #endregion Member Declarations
      #region Constructors/Destructor
      /// <summary>
      /// Initializes a new instance of the Status class.
      /// </summary>
      public Status()
      {
        // DataContract deserialization does not run this constructor. A collection missing from
        // the incoming data therefore stays null.
        Availabilities = new Availabilities();
        DeviceSettings = new DeviceSettings();
        ForwardList = new ForwardList();
        DestinationIds = new DestinationIds();
        // 0 selects the user's preferred location; UsingDefaultSource tests for it.
        this.CallSourceId = Status.DefaultCallSourceId;
        IsDuplicateName = false;
      }

      /// <summary>
      /// Initializes a new instance of the Status class.
      /// </summary>
      /// <param name="name">The name of the new status</param>
      public Status(string name)
        : this()
      {
        // A status created from a name gets a negative local id, and IM availability defaults to
        // on.
        Id = GetNextStatusId();
        Name = name;
        AvailableForIM = true;
      }

      /// <summary>
      /// Initializes a new instance of the Status class.
      /// </summary>
      /// <param name="name">The name of the new status</param>
      /// <param name="destID">ID of the new status' first destination</param>
      /// <param name="bAcceptIMs">True if the new status should accept IMs</param>
      public Status(string name, long destID, bool bAcceptIMs)
        : this(name)
      {
        // DestinationIds already exists here because this(name) chains to this().
        DestinationIds.Add(destID);
        // Overrides the IM default set by the chained constructor.
        AvailableForIM = bAcceptIMs;
      }

      /// <summary>
      /// Initializes a new instance of the Status class.
      /// </summary>
      /// <param name="status">Status to copy from</param>
      public Status(Status status)
        : this()
      {
        // this() runs first so the collections exist before Edit clears and refills them. Id is
        // copied too, so the new status is Equal to the source.
        Edit(status);
      }
      #endregion Constructors/Destructor
      #region Public properties
      /// <summary>
      /// Gets or sets status Id
      /// </summary>
      [DataMember(IsRequired = true, Name = "id")]
      public long Id
      {
        get { return id; }
        set
        {
          // PropertyChanged is raised only on an actual change.
          if (id != value)
          {
            id = value;
            OnPropertyChanged("Id");
          }
        }
      }

      private static long GetNextStatusId()
      {
        // Pre-decrement of a counter starting at 0: the first call returns -1 and the next -2. Ids
        // handed out here are therefore always negative. The counter is shared by every instance.
        return --nextStatusId;
      }

      /// <summary>
      /// Gets or sets status numeric Id
      /// </summary>
      [DataMember(IsRequired = true, Name = "numericId")]
      public int NumericId
      {
        get { return numericId; }
        set
        {
          if (numericId != value)
          {
            numericId = value;
            OnPropertyChanged("NumericId");
          }
        }
      }

      /// <summary>
      /// Gets or sets the status name
      /// </summary>
      public string Name
      {
        get { return name; }
        set
        {
          // string != compares contents, so assigning an equal string raises no notification. null
          // and "" count as different.
          if (value != name)
          {
            name = value;
            OnPropertyChanged("Name");
          }
        }
      }

      /// <summary>
      /// Gets or sets the status alternate name
      /// </summary>
      public string PublicName
      {
        get { return publicName; }
        set
        {
          if (value != publicName)
          {
            publicName = value;
            OnPropertyChanged("PublicName");
          }
        }
      }

      /// <summary>
      /// Gets or sets the status description
      /// </summary>
      public string Description
      {
        get { return description; }
        set
        {
          if (value != description)
          {
            description = value;
            OnPropertyChanged("Description");
          }
        }
      }

      /// <summary>
      /// Gets or sets the status custom text
      /// </summary>
      public string CustomText
      {
        get { return customText; }
        set
        {
          if (value != customText)
          {
            customText = value;
            OnPropertyChanged("CustomText");
          }
        }
      }

      /// <summary>
      /// Gets Availabilities
      /// </summary>
      [DataMember(EmitDefaultValue = false, Name = "availabilities", Order = 6)]
      private Availabilities Availabilities { get; set; }

      /// <summary>
      /// Gets Device Settings
      /// </summary>
      [DataMember(EmitDefaultValue = false, Name = "deviceSettings", Order = 7)]
      private DeviceSettings DeviceSettings { get; set; }

      /// <summary>
      /// Gets or sets the Desk Phone mode of this status
      /// </summary>
      [DataMember(Name = "mode", Order = 8)]
      public PhoneModes PhoneMode { get; set; }

      /// <summary>
      /// Gets or sets a list of forward destinations and which condition should forward
      /// </summary>
      [DataMember(EmitDefaultValue = false, Name = "forwardList", Order = 9)]
      public ForwardList ForwardList { get; set; }

      /// <summary>
      /// Gets or sets ordered list of destination ids from last used to first used
      /// </summary>
      [DataMember(EmitDefaultValue = false, Name = "destinationIds", Order = 10)]
      public DestinationIds DestinationIds { get; set; }

      /// <summary>
      /// Gets or sets status text to be sent in response to an IM
      /// </summary>
      [DataMember(EmitDefaultValue = false, Name = "imResponseText", Order = 11)]
      public string IMAutoReplyText { get; set; }

      /// <summary>
      /// Gets or sets the Call Source ID of forwarded calls in this status
      /// </summary>
      [DataMember(Name = "callSourceId", Order = 12)]
      public long CallSourceId { get; set; }

      /// <summary>
      /// Gets or sets a value indicating whether this status is available for incoming calls
      /// </summary>
      public bool AvailableForCall
      {
        get
        {
          return Availabilities.Contains(Availability.AvailableCall);
        }

        set
        {
          // These flag setters raise PropertyChanged on every set, even when nothing changed. The
          // Contains check keeps the entry from being added twice.
          if (value)
          {
            if (!Availabilities.Contains(Availability.AvailableCall))
            {
              Availabilities.Add(Availability.AvailableCall);
            }
          }
          else
          {
            Availabilities.Remove(Availability.AvailableCall);
          }

          OnPropertyChanged("AvailableForCall");
        }
      }

      /// <summary>
      /// Gets or sets a value indicating whether this status is available for incoming Instant Messages
      /// </summary>
      public bool AvailableForIM
      {
        get
        {
          return Availabilities.Contains(Availability.AvailableIM);
        }

        set
        {
          if (value)
          {
            if (!Availabilities.Contains(Availability.AvailableIM))
            {
              Availabilities.Add(Availability.AvailableIM);
            }
          }
          else
          {
            Availabilities.Remove(Availability.AvailableIM);
          }

          OnPropertyChanged("AvailableForIM");
        }
      }

      /// <summary>
      /// Gets or sets a value indicating whether this status is available for incoming Video requests
      /// </summary>
      public bool AvailableForVideo
      {
        get
        {
          return Availabilities.Contains(Availability.AvailableVideo);
        }

        set
        {
          if (value)
          {
            if (!Availabilities.Contains(Availability.AvailableVideo))
            {
              Availabilities.Add(Availability.AvailableVideo);
            }
          }
          else
          {
            Availabilities.Remove(Availability.AvailableVideo);
          }

          OnPropertyChanged("AvailableForVideo");
        }
      }

      /// <summary>
      /// Gets or sets a value indicating whether Do not disturb is activated in this status
      /// </summary>
      public bool DoNotDisturb
      {
        get
        {
          return DeviceSettings.Contains(DeviceSetting.DoNotDisturb);
        }

        set
        {
          if (value)
          {
            if (!DeviceSettings.Contains(DeviceSetting.DoNotDisturb))
            {
              DeviceSettings.Add(DeviceSetting.DoNotDisturb);
            }

            // Do not disturb and auto answer exclude each other. Setting one to true sets the
            // other to false. The false branch touches nothing else, so the two setters do not
            // recurse. AutoAnswer's notification is raised before DoNotDisturb's.
            AutoAnswer = false;
          }
          else
          {
            DeviceSettings.Remove(DeviceSetting.DoNotDisturb);
          }

          OnPropertyChanged("DoNotDisturb");
        }
      }

      /// <summary>
      /// Gets or sets if auto answer is activated in this status
      /// </summary>
      public bool AutoAnswer
      {
        get
        {
          return DeviceSettings.Contains(DeviceSetting.AutoAnswer);
        }

        set
        {
          if (value)
          {
            if (!DeviceSettings.Contains(DeviceSetting.AutoAnswer))
            {
              DeviceSettings.Add(DeviceSetting.AutoAnswer);
            }

            // Mirror of the do not disturb rule: enabling auto answer turns do not disturb off
            // first.
            DoNotDisturb = false;
          }
          else
          {
            DeviceSettings.Remove(DeviceSetting.AutoAnswer);
          }

          OnPropertyChanged("AutoAnswer");
        }
      }

      /// <summary>
      /// Not computed here; it is set from outside and only read by GetFirstError.
      /// </summary>
      public bool IsDuplicateName { get; set; }

      /// <summary>
      /// Gets a value indicating whether this instance is valid.
      /// </summary>
      public bool IsValid { get
      { 
          // Recomputed on every read. Checks run in a fixed order and only the first failure is
          // reported: a blank name hides a duplicate name, which hides a missing destination.
          return GetFirstError() == null;
      } }

      /// <summary>
      /// Gets an instance of StatusError indicating the first error found on this status
      /// </summary>
      /// <returns>First Error</returns>
      public StatusError GetFirstError()
      {
          // Check if valid name entered
          if (!IsNameValid())
              return new StatusError(this, StatusError.StatusErrorType.BLANK_NAME);

          // Check for duplicate name
          if (IsDuplicateName)
              return new StatusError(this, StatusError.StatusErrorType.DUPLICATE_NAME);

          // Check for any destinations
          if (!IsDestinationsValid())
              return new StatusError(this, StatusError.StatusErrorType.NO_DESTINATIONS);

          // If we got this far, everything is valid
          return null;
      }

      /// <summary>
      /// Gets or sets the sort position of this status
      /// </summary>
      public int SortPosition { get; set; }

      /// <summary>
      /// Gets a value indicating if the status's call source is the user's preferred location.
      /// </summary>
      public bool UsingDefaultSource
      {
        get { return this.CallSourceId == Status.DefaultCallSourceId; }
      }

      /// <summary>
      /// Edit this status to match newStatus
      /// </summary>
      /// <param name="newStatus">Status to edit this one to match</param>
      public void Edit(Status newStatus)
      {
        // Of the scalar copies, only Id, NumericId, Name, PublicName, Description and CustomText
        // raise PropertyChanged, and only when the value differs.
        Id = newStatus.Id;
        NumericId = newStatus.NumericId;
        Name = newStatus.Name;
        PublicName = newStatus.PublicName;
        Description = newStatus.Description;
        CustomText = newStatus.CustomText;
        IMAutoReplyText = newStatus.IMAutoReplyText;
        PhoneMode = newStatus.PhoneMode;
        SortPosition = newStatus.SortPosition;
        CallSourceId = newStatus.CallSourceId;

        // Wrap these collection operations in the UI dispatcher
        if (DispatcherHelper.UIDispatcher != null)
        {
            // Invoke is synchronous, so the three collections are refilled before the forward list
            // below and before Edit returns.
            DispatcherHelper.UIDispatcher.Invoke(() =>
                {
                    // newStatus must not be this instance, because clearing first would leave
                    // nothing to copy. Elements go into this instance's own collections, so the
                    // two statuses share no collection.
                    Availabilities.Clear();

                    foreach (Availability availability in newStatus.Availabilities)
                    {
                        Availabilities.Add(availability);
                    }

                    DeviceSettings.Clear();

                    foreach (DeviceSetting deviceSetting in newStatus.DeviceSettings)
                    {
                        DeviceSettings.Add(deviceSetting);
                    }

                    DestinationIds.Clear();

                    foreach (long destinationId in newStatus.DestinationIds)
                    {
                        DestinationIds.Add(destinationId);
                    }
                });
        }

        // Runs on the calling thread, outside the dispatcher call.
        EditForwardList(newStatus.ForwardList);
      }

      private void EditForwardList(ForwardList newForwardList)
      {
        ForwardList.Clear();

        ForwardInfo newForInfo;
        foreach (ForwardInfo forInfo in newForwardList)
        {
          // A new ForwardInfo is built per entry, copying Type, DestinationId and Number. Later
          // changes to the source's entries therefore do not reach this status.
          newForInfo = new ForwardInfo();
          newForInfo.Type = forInfo.Type;
          newForInfo.DestinationId = forInfo.DestinationId;
          newForInfo.Number = forInfo.Number;

          ForwardList.Add(newForInfo);
        }
      }

      /// <summary>
      /// Copies all properties of source to this instance
      /// </summary>
      /// <param name="source">The instance to copy the properties from</param>
      /// <param name="copyAutoAnswerState">false keeps this status's own auto answer setting</param>
      public void CopyPropertiesFrom(Status source, bool copyAutoAnswerState = true)
      {
          var autoAnswer = AutoAnswer;
          Edit(source);
          if (!copyAutoAnswerState && AutoAnswer != autoAnswer)
          {
              AutoAnswer = autoAnswer;
          }
      }

      /// <summary>
      /// As CopyIsEqual(Status); with copyAutoAnswerState false the auto answer setting is left
      /// out of the comparison.
      /// </summary>
      public bool CopyIsEqual(Status status, bool copyAutoAnswerState)
      {
        if (copyAutoAnswerState || AutoAnswer == status.AutoAnswer)
        {
          return CopyIsEqual(status);
        }

        var other = status.Copy();
        other.AutoAnswer = AutoAnswer;
        return CopyIsEqual(other);
      }

      /// <summary>
      /// Creates and returns a copy of this instance
      /// </summary>
      /// <returns>A copy of this instance</returns>
      public Status Copy()
      {
          // The parameterless constructor takes no id from the counter. Edit then gives the copy
          // the source's Id.
          Status retVal = new Status();
          retVal.Edit(this);
          return retVal;
      }

      /// <summary>
      /// Clears the <see cref="CallSourceId"/> field.
      /// </summary>
      public void ClearCallSourceId()
      {
        this.CallSourceId = Status.DefaultCallSourceId;
      }

      /// <summary>
      /// Returns a string that represents the current object.
      /// </summary>
      /// <returns>
      /// A string that represents the current object.
      /// </returns>
      public override string ToString()
      {
        // Returns null when no name is set.
        return Name;
      }

      /// <summary>
      /// Determines whether the specified object is equal to the current object.
      /// </summary>
      /// <param name="obj">The object to compare with the current object.</param>
      /// <returns>
      /// true if the specified object  is equal to the current object; otherwise, false.
      /// </returns>
      public override bool Equals(object obj)
      {
        Status compareStatus = obj as Status;
        if (compareStatus != null)
        {
          // Equality depends on Id alone. Two statuses with different names but the same Id are
          // equal, and so is a Copy and its source.
          return Id == compareStatus.Id;
        }

        // Non-Status arguments fall back to reference equality, so null and objects of other types
        // give false.
        return base.Equals(obj);
      }

      /// <summary>
      /// Serves as a hash function for a particular type.
      /// </summary>
      /// <returns>
      /// A hash code for the current object.
      /// </returns>
      public override int GetHashCode()
      {
        return Id.GetHashCode();
      }

      /// <summary>
      /// Compares this instance to another instance and returns an indication of their relative values.
      /// </summary>
      /// <param name="other">The another instance of Status to compare to this instance</param>
      /// <returns>Signed value indicating the relative value of this instance to m</returns>
      public int CompareTo(Status other)
      {
        // Orders by Id, not by SortPosition. A null argument throws NullReferenceException.
        return Id.CompareTo(other.Id);
      }

      /// <summary>
      /// Occurs when a property changes.
      /// </summary>
      public event PropertyChangedEventHandler PropertyChanged
      {
        add
        {
            PropertyChangedEventHandler original;
            // Combine builds a new delegate, and CompareExchange stores it only if the field still
            // holds the value read. If another thread changed the field meanwhile, the loop
            // retries with the newer value, so no subscription is lost.
            PropertyChangedEventHandler comparand = this.mPropertyChangedEvent;
            do
            {
                original = comparand;
                PropertyChangedEventHandler current = (PropertyChangedEventHandler) Delegate.Combine(original, value);
                comparand = Interlocked.CompareExchange<PropertyChangedEventHandler>(ref this.mPropertyChangedEvent, current, original);
            }
            while (comparand != original);
        }
        remove
        {
            PropertyChangedEventHandler original;
            // Same retry loop as add, using Delegate.Remove.
            PropertyChangedEventHandler comparand = this.mPropertyChangedEvent;
            do
            {
                original = comparand;
                PropertyChangedEventHandler current = (PropertyChangedEventHandler)Delegate.Remove(original, value);
                comparand = Interlocked.CompareExchange<PropertyChangedEventHandler>(ref this.mPropertyChangedEvent, current, original);
            }
            while (comparand != original);
        }
      }

      /// <summary>
      /// Raise the PropertyChanged event
      /// </summary>
      /// <param name="propertyName">Name of the changed property</param>
      protected void OnPropertyChanged(string propertyName)
      {
        // Reading the field into a local first means a handler removed on another thread between
        // the null check and the call cannot cause a NullReferenceException.
        PropertyChangedEventHandler handler = this.mPropertyChangedEvent;
        if (handler != null)
        {
          PropertyChangedEventArgs e = new PropertyChangedEventArgs(propertyName);
          handler(this, e);
        }
      }

      /// <summary>
      /// Stops at the first differing field. IsDuplicateName is not compared, and status must not
      /// be null.
      /// </summary>
      public bool CopyIsEqual(Status status)
      {
        bool returnIsEqual = true;

        returnIsEqual = (this.Id == status.Id);

        if (returnIsEqual == true)
          returnIsEqual = (this.NumericId == status.NumericId);

        if (returnIsEqual == true)
          returnIsEqual = (this.Name == status.Name);

        if (returnIsEqual == true)
          returnIsEqual = (this.PublicName == status.PublicName);

        if (returnIsEqual == true)
          returnIsEqual = (this.Description == status.Description);

        if (returnIsEqual == true)
          returnIsEqual = (this.CustomText == status.CustomText);

        if (returnIsEqual == true)
          returnIsEqual = (this.IMAutoReplyText == status.IMAutoReplyText);

        if (returnIsEqual == true)
          returnIsEqual = (this.PhoneMode == status.PhoneMode);

        if (returnIsEqual == true)
          returnIsEqual = (this.SortPosition == status.SortPosition);

        if (returnIsEqual == true)
          returnIsEqual = (this.CallSourceId == status.CallSourceId);

        if (returnIsEqual == true)
          returnIsEqual = CopyIsEqualDestinationIds(status.DestinationIds);

        if (returnIsEqual == true)
          returnIsEqual = CopyIsEqualAvailabilities(status.Availabilities);

        if (returnIsEqual == true)
          returnIsEqual = CopyIsEqualDeviceSettings(status.DeviceSettings);

        if (returnIsEqual == true)
          returnIsEqual = CopyIsEqualForwardList(status.ForwardList);

        return returnIsEqual;
      }

      /// <summary>
      /// Order is not compared, and repeated ids are checked only by count and membership. So [5,
      /// 7] equals [7, 5], and [1, 1, 2] also equals [1, 2, 2].
      /// </summary>
      private bool CopyIsEqualDestinationIds(DestinationIds destinationIdsCopy)
      {
        if (this.DestinationIds.Count != destinationIdsCopy.Count)
        {
          return false;
        }
        else
        {
          foreach (long destinationId in this.DestinationIds)
          {
            if (destinationIdsCopy.Contains(destinationId) == false)
            {
              return false;
            }
          }
        }

        return true;
      }

      private bool CopyIsEqualAvailabilities(Availabilities availabilitiesCopy)
      {
        if (this.Availabilities.Count != availabilitiesCopy.Count)
        {
          return false;
        }
        else
        {
          foreach (Availability availability in this.Availabilities)
          {
            if (availabilitiesCopy.Contains(availability) == false)
            {
              return false;
            }
          }
        }

        return true;
      }

      private bool CopyIsEqualDeviceSettings(DeviceSettings deviceSettingsCopy)
      {
        if (this.DeviceSettings.Count != deviceSettingsCopy.Count)
        {
          return false;
        }
        else
        {
          foreach (DeviceSetting deviceSetting in this.DeviceSettings)
          {
            if (deviceSettingsCopy.Contains(deviceSetting) == false)
            {
              return false;
            }
          }
        }

        return true;
      }

      private bool CopyIsEqualForwardList(ForwardList forwardListCopy)
      {
        // Entries are paired by Type, taking the first entry of that Type in the copy. If a list
        // holds two entries of one Type, both are checked against that first entry.
        if (this.ForwardList.Count != forwardListCopy.Count)
        {
          return false;
        }
        else
        {
          ForwardInfo matchedForwardInfo;
          foreach (ForwardInfo forwardInfo in this.ForwardList)
          {
            matchedForwardInfo = GetMatchingForwardInfo(forwardInfo, forwardListCopy);

            if (matchedForwardInfo == null)
            {
              return false;
            }

            if (forwardInfo.DestinationId != matchedForwardInfo.DestinationId)
            {
              return false;
            }

            if (forwardInfo.Number != matchedForwardInfo.Number)
            {
              return false;
            }

            if (forwardInfo.Type != matchedForwardInfo.Type)
            {
              return false;
            }
          }
        }

        return true;
      }

      private ForwardInfo GetMatchingForwardInfo(ForwardInfo forInfo, ForwardList forwardListCopy)
      {
        // A null entry finds no match, so a forward list containing null never compares equal.
        if (forInfo == null)
        {
          return null;
        }

        foreach (ForwardInfo potentialForinfo in forwardListCopy)
        {
          if (forInfo.Type == potentialForinfo.Type)
          {
            return potentialForinfo;
          }
        }

        return null;
      }

      /// <summary>
      /// Is the name valid for this istance
      /// </summary>
      /// <returns>True if valid</returns>
      public bool IsNameValid()
      {
          // null, "" and whitespace-only names such as "  " are invalid.
          return (!string.IsNullOrWhiteSpace(Name));
      }

      /// <summary>
      /// Is at least one destination set
      /// </summary>
      /// <returns>True if valid</returns>
      public bool IsDestinationsValid()
      {
          // Can be null on an instance filled by deserialization without this member.
          if (DestinationIds == null)
          {
              return false;
          }

          return (DestinationIds.Count > 0);
      }

      /// <summary>
      /// Compare this status to the one passed in and create a list of all
      /// values that are changed.
      /// Fields are added to the changed list when a change is detected
      /// </summary>
      /// <param name="newStatus">Status to compare against</param>
      /// <param name="changedFields">List of Strings that will contain the Names of all changed fields</param>
      public virtual void GetModifiedFields(Status newStatus, List<string> changedFields)
      {
        // Both arguments are required. Names are appended in a fixed order: scalar fields first,
        // then destination ids, availabilities, device settings and forward list.
        if (newStatus == null)
        {
          throw new ArgumentNullException("newStatus");
        }

        if (changedFields == null)
        {
          throw new ArgumentNullException("changedFields");
        }

        // The condition reduces to the two values differing. An entry already in changedFields
        // neither forces nor prevents an addition, so a list already holding "Id" gets a second
        // "Id" while the ids still differ.
        if (((this.Id != newStatus.Id) || (changedFields.Contains("Id") == true)) && (this.Id != newStatus.Id))
        {
          changedFields.Add("Id");
        }

        if (((this.NumericId != newStatus.NumericId) || (changedFields.Contains("NumericId") == true)) && (this.NumericId != newStatus.NumericId))
        {
          changedFields.Add("NumericId");
        }

        if (((this.Name != newStatus.Name) || (changedFields.Contains("Name") == true)) && (this.Name != newStatus.Name))
        {
          changedFields.Add("Name");
        }

        if (((this.PublicName != newStatus.PublicName) || (changedFields.Contains("PublicName") == true)) && (this.PublicName != newStatus.PublicName))
        {
          changedFields.Add("PublicName");
        }

        if (((this.Description != newStatus.Description) || (changedFields.Contains("Description") == true)) && (this.Description != newStatus.Description))
        {
          changedFields.Add("Description");
        }

        if (((this.CustomText != newStatus.CustomText) || (changedFields.Contains("CustomText") == true)) && (this.CustomText != newStatus.CustomText))
        {
          changedFields.Add("CustomText");
        }

        if (((this.IMAutoReplyText != newStatus.IMAutoReplyText) || (changedFields.Contains("IMAutoReplyText") == true)) && (this.IMAutoReplyText != newStatus.IMAutoReplyText))
        {
          changedFields.Add("IMAutoReplyText");
        }

        if (((this.PhoneMode != newStatus.PhoneMode) || (changedFields.Contains("PhoneMode") == true)) && (this.PhoneMode != newStatus.PhoneMode))
        {
          changedFields.Add("PhoneMode");
        }

        if (((this.SortPosition != newStatus.SortPosition) || (changedFields.Contains("SortPosition") == true)) && (this.SortPosition != newStatus.SortPosition))
        {
          changedFields.Add("SortPosition");
        }

        if (((this.CallSourceId != newStatus.CallSourceId) || (changedFields.Contains("CallSourceId") == true)) && (this.CallSourceId != newStatus.CallSourceId))
        {
          changedFields.Add("CallSourceId");
        }

        // Uses the same comparison as CopyIsEqual, so a reordered destination list is not reported
        // as changed.
        if (((!CopyIsEqualDestinationIds(newStatus.DestinationIds)) || (changedFields.Contains("DestinationIds") == true)) && (!CopyIsEqualDestinationIds(newStatus.DestinationIds)))
        {
          changedFields.Add("DestinationIds");
        }

        if (((!CopyIsEqualAvailabilities(newStatus.Availabilities)) || (changedFields.Contains("Availabilities") == true)) && (!CopyIsEqualAvailabilities(newStatus.Availabilities)))
        {
          changedFields.Add("Availabilities");
        }

        if (((!CopyIsEqualDeviceSettings(newStatus.DeviceSettings)) || (changedFields.Contains("DeviceSettings") == true)) && (!CopyIsEqualDeviceSettings(newStatus.DeviceSettings)))
        {
          changedFields.Add("DeviceSettings");
        }

        if (((!CopyIsEqualForwardList(newStatus.ForwardList)) || (changedFields.Contains("ForwardList") == true)) && (!CopyIsEqualForwardList(newStatus.ForwardList)))
        {
          changedFields.Add("ForwardList");
        }
      }
    }
    #endregion Public properties
}
