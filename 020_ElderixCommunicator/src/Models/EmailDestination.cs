/*
 * Carries one email address of a contact as a data contract serialized under the contract name
 * Email, and tells bound views when a value changes. Each setter stores a value and raises
 * PropertyChanged with the property's name only when the value differs, so assigning the same
 * value again stays silent. ExtensionData keeps members the data contract serializer read but this
 * class does not declare, so they can be written back out unchanged. CopyPropertiesFrom goes
 * through those same setters, so a listener gets one event for each field that actually changed.
 */
namespace Elderix.Communicator.Models
{
    using System.ComponentModel;
    using System.Runtime.Serialization;
    using System;
    
    
    /// <remarks/>
    [SerializableAttribute()]
    [DataContractAttribute(Name="Email", Namespace="http://www.elderix.com/ucs/ws/model")]
    public class EmailDestination : object, IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        /// <summary>
        /// NonSerialized keeps binary serialization from writing the store of unknown members; the
        /// store is filled and read only through ExtensionData.
        /// </summary>
        [NonSerialized()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        private long id;
        
        /// <summary>
        /// OptionalField lets binary deserialization accept a stream that lacks this field, which
        /// then stays null.
        /// </summary>
        [OptionalFieldAttribute()]
        private string address;
        
        [OptionalFieldAttribute()]
        private string name;
        
        private bool preferred;
        
        public event PropertyChangedEventHandler PropertyChanged;
        
        [global::System.ComponentModel.BrowsableAttribute(false)]
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        /// <remarks/>
        [DataMemberAttribute(Name="id", IsRequired=true)]
        public long ID {
            get {
                return this.id;
            }
            set {
                // IsRequired makes deserialization fail when the id element is missing; zero is
                // still an accepted value and, being the default, raises no event on a new
                // instance.
                if ((this.id.Equals(value) != true)) {
                    this.id = value;
                    this.RaisePropertyChanged("ID");
                }
            }
        }
        
        /// <remarks/>
        [DataMemberAttribute(Order=1, Name="address", EmitDefaultValue=false)]
        public string Address {
            get {
                return this.address;
            }
            set {
                // Null is allowed here, and because EmitDefaultValue is false a null address is
                // left out of the serialized output.
                if (this.address != value) {
                    this.address = value;
                    this.RaisePropertyChanged("Address");
                }
            }
        }
        
        /// <remarks/>
        [DataMemberAttribute(Order=2, Name="name", EmitDefaultValue=false)]
        public string Name {
            get {
                return this.name;
            }
            set {
                if (this.name != value) {
                    this.name = value;
                    this.RaisePropertyChanged("Name");
                }
            }
        }
        
        /// <remarks/>
        [DataMemberAttribute(Order=3, Name="preferred", IsRequired=true)]
        public bool Preferred {
            get {
                return this.preferred;
            }
            set {
                // Preferred is required on the wire, so false is always written even though it is
                // the default.
                if (this.preferred != value) {
                    this.preferred = value;
                    this.RaisePropertyChanged("Preferred");
                }
            }
        }
        
        /// <summary>
        /// Copy the properties of another instance to this instance.
        /// </summary>
        /// <param name="source">source object to copy</param>
        public void CopyPropertiesFrom(EmailDestination source)
        {
            // The ID is copied as well, so the target takes on the source's identity; a null
            // source throws here before any field changes.
            this.ID = source.ID;
            this.Address = source.Address;
            this.Name = source.Name;
            this.Preferred = source.Preferred;
        }
        
        /// <summary>
        /// Raises the PropertyChanged event
        /// </summary>
        /// <param name="propertyName">The name of the property that has changed</param>
        protected void RaisePropertyChanged(string propertyName)
        {
            // The event field is null when nothing is subscribed, and this check avoids invoking
            // it in that case; each handler gets this instance as the sender.
            if (this.PropertyChanged != null)
            {
                this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
