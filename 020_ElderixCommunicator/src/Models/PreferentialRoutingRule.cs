/*
 * Holds one routing rule that the data contract serializer reads and writes as a "RuleAction"
 * element, with each member's Order fixing the element sequence from 0 to 8. Setters raise
 * PropertyChanged only when a value actually changes. The enabled state travels in the private int
 * condition field, while IsEnabled exposes it as a bool. CopyPropertiesFrom and IsCopyEqual cover
 * the same nine values, so a rule can be copied, edited and then checked against its source.
 */
namespace Elderix.Communicator.Models
{
    using System;
    using System.ComponentModel;
    using System.Runtime.Serialization;

    /// <summary>
    /// Models a server-side routing rule
    /// </summary>
    [Serializable]
    [DataContract(Name = "RuleAction", Namespace = "http://www.vendor.example/ucs/ws/model")]
    public class PreferentialRoutingRule : IComparable<PreferentialRoutingRule>, IExtensibleDataObject, INotifyPropertyChanged
    {
        /// <summary>
        /// Keeps elements the contract does not define so they survive a read followed by a write;
        /// NonSerialized leaves it out of the binary serialization that [Serializable] enables.
        /// </summary>
        [NonSerialized]
        private ExtensionDataObject extensionData;

        private long id;

        private string callerID;

        private string contactUUID;

        private long destinationID;

        /// <summary>
        /// this value is sent to the server as an int.  our model
        /// exposes it as a bool.  don't directly use it anywhere.
        /// access the value through IsEnabled
        /// </summary>
        [DataMember(IsRequired = true, Order = 5, Name = "condition")]
        private int condition;

        /// <summary>
        /// Sent and exposed as an int; unlike condition it has no bool wrapper.
        /// </summary>
        private int effectiveImmediately;

        private string name;

        /// <summary>
        /// Backing field for the "order" element; CompareTo ignores it and sorts by ID.
        /// </summary>
        private int order;

        private long statusID;

        #region INITIALIZATION

        public PreferentialRoutingRule()
        { }

        #endregion

        #region INotifyPropertyChanged and support

        public event PropertyChangedEventHandler PropertyChanged;

        #endregion

        #region IExtensableDataObject Implementation

        [Browsable(false)]
        public ExtensionDataObject ExtensionData
        {
            get
            {
                return this.extensionData;
            }

            set
            {
                this.extensionData = value;
            }
        }

        #endregion

        #region DATA PROPERTIES

        [DataMember(IsRequired = true, Order = 1, Name = "callerId", EmitDefaultValue = false)]
        public string CallerID
        {
            get
            {
                return this.callerID;
            }

            set
            {
                if (this.callerID != value)
                {
                    this.callerID = value;
                    this.RaisePropertyChanged("CallerID");
                }
            }
        }

        [DataMember(IsRequired = true, Order = 4, Name = "contact", EmitDefaultValue = false)]
        public string ContactUUID
        {
            get
            {
                return this.contactUUID;
            }

            set
            {
                if (this.contactUUID != value)
                {
                    this.contactUUID = value;
                    this.RaisePropertyChanged("ContactUUID");
                }
            }
        }

        [DataMember(IsRequired = true, Order = 7, Name = "destinationId")]
        public long DestinationID
        {
            get
            {
                return this.destinationID;
            }

            set
            {
                if (this.destinationID != value)
                {
                    this.destinationID = value;
                    this.RaisePropertyChanged("DestinationID");
                }
            }
        }

        [DataMember(IsRequired = true, Order = 6, Name = "effectiveImmediately")]
        public int EffectiveImmediately
        {
            get
            {
                return this.effectiveImmediately;
            }

            set
            {
                if (this.effectiveImmediately != value)
                {
                    this.effectiveImmediately = value;
                    this.RaisePropertyChanged("EffectiveImmediately");
                }
            }
        }

        /// <summary>
        /// Order 0 makes id the first element written, ahead of callerId at 1.
        /// </summary>
        [DataMember(IsRequired = true, Order = 0, Name = "id")]
        public long ID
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
                }
            }
        }

        public bool IsEnabled
        {
            get
            {
                // Only exactly 1 counts as enabled: a received 0 or 2 both read as false.
                return this.condition == 1; // 1 = true
            }

            set
            {
                // Writes the serialized field directly, so the next serialization sends the new
                // value; the change is reported under IsEnabled because condition has no property
                // of its own.
                int newValue = value ? 1 : 0; // 1 = true
                if (this.condition != newValue)
                {
                    this.condition = newValue;
                    this.RaisePropertyChanged("IsEnabled");
                }
            }
        }

        [DataMember(IsRequired = true, Order = 3, Name = "name", EmitDefaultValue = false)]
        public string Name
        {
            get
            {
                return this.name;
            }

            set
            {
                if (this.name != value)
                {
                    this.name = value;
                    this.RaisePropertyChanged("Name");
                }
            }
        }

        [DataMember(IsRequired = true, Order = 8, Name = "order")]
        public int Order
        {
            get
            {
                return this.order;
            }

            set
            {
                if (this.order != value)
                {
                    this.order = value;
                    this.RaisePropertyChanged("Order");
                }
            }
        }

        [DataMember(IsRequired = true, Order = 2, Name = "statusId")]
        public long StatusID
        {
            get
            {
                return this.statusID;
            }

            set
            {
                if (this.statusID != value)
                {
                    this.statusID = value;
                    this.RaisePropertyChanged("StatusID");
                }
            }
        }

        #endregion

        #region IComparable Implementation

        public int CompareTo(PreferentialRoutingRule other)
        {
            // Sorting orders rules by ID, not by their Order value; a null argument throws
            // NullReferenceException.
            return this.ID.CompareTo(other.ID);
        }

        #endregion

        #region PUBLIC METHODS

        /// <summary>
        /// Every value goes through its setter, so each difference raises its own PropertyChanged;
        /// this object's ExtensionData is left as it was.
        /// </summary>
        public void CopyPropertiesFrom(PreferentialRoutingRule source)
        {
            this.ID = source.ID;
            this.CallerID = source.CallerID;
            this.ContactUUID = source.ContactUUID;
            this.DestinationID = source.DestinationID;
            this.EffectiveImmediately = source.EffectiveImmediately;
            this.IsEnabled = source.IsEnabled;
            this.Name = source.Name;
            this.Order = source.Order;
            this.StatusID = source.StatusID;
        }

        /// <summary>
        /// usually used after making a copy to determine
        /// whether a change needs to be made to the server
        /// </summary>
        public bool IsCopyEqual(PreferentialRoutingRule routingRule)
        {
            // The initial true is replaced at once by the ID check, and each later comparison runs
            // only while everything so far has matched, so the first mismatch decides the result.
            bool result = true;
            result = this.ID == routingRule.ID;
            if (result)
            {
                result = this.CallerID == routingRule.CallerID;
            }
            if (result)
            {
                result = this.ContactUUID == routingRule.ContactUUID;
            }
            if (result)
            {
                result = this.DestinationID == routingRule.DestinationID;
            }
            if (result)
            {
                result = this.EffectiveImmediately == routingRule.EffectiveImmediately;
            }
            if (result)
            {
                result = this.IsEnabled == routingRule.IsEnabled;
            }
            if (result)
            {
                result = this.Name == routingRule.Name;
            }
            if (result)
            {
                result = this.Order == routingRule.Order;
            }
            if (result)
            {
                result = this.StatusID == routingRule.StatusID;
            }
            return result;
        }

        #endregion

        protected void RaisePropertyChanged(string propertyName)
        {
            if (this.PropertyChanged != null)
            {
                this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
