/*
 * Carries one instant-messaging address of a contact as a data contract serialized under the
 * contract name Presence, and tells bound views when a value changes. Each setter compares the new
 * value with the stored one and raises PropertyChanged with the property's name only when they
 * differ. ExtensionData keeps members the data contract serializer read but this class does not
 * declare, so a round trip does not drop them. CopyPropertiesFrom copies every declared member
 * through the setters, firing one event for each field that really changed.
 */
namespace Elderix.Communicator.Models
{
    using System.ComponentModel;
    using System.Runtime.Serialization;
    using System;
    
    
    /// <remarks/>
    [SerializableAttribute()]
    [DataContractAttribute(Name="Presence", Namespace="http://www.elderix.com/ucs/ws/model")]
    public class IMAddressDestination : object, IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        /// <summary>
        /// NonSerialized keeps the store of unknown members out of binary serialization; it is set
        /// and read only through ExtensionData.
        /// </summary>
        [NonSerialized()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        private long id;
        
        /// <summary>
        /// OptionalField lets binary deserialization accept a stream without the login, leaving it
        /// null.
        /// </summary>
        [OptionalFieldAttribute()]
        private string login;
        
        [OptionalFieldAttribute()]
        private string name;
        
        private IMAddressType type;
        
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
        [DataMemberAttribute(IsRequired=true, Order=0, Name="id")]
        public long ID {
            get {
                return this.id;
            }
            set {
                // IsRequired means a message without an id element fails to deserialize; the value
                // zero matches the field's default and raises no event on a fresh instance.
                if ((this.id.Equals(value) != true)) {
                    this.id = value;
                    this.RaisePropertyChanged("ID");
                }
            }
        }
        
        /// <remarks/>
        [DataMemberAttribute(IsRequired=true, Order=1, Name="presenceType")]
        public IMAddressType Type {
            get {
                return this.type;
            }
            set {
                // On the wire this member is named presenceType and is required, so the enum value
                // is always written, including its default.
                if ((this.type.Equals(value) != true)) {
                    this.type = value;
                    this.RaisePropertyChanged("Type");
                }
            }
        }
        
        /// <remarks/>
        [DataMemberAttribute(Order=2, Name="login", EmitDefaultValue=false)]
        public string Login {
            get {
                return this.login;
            }
            set {
                // A null login is allowed, and with EmitDefaultValue false it is omitted from the
                // serialized output.
                if (this.login != value) {
                    this.login = value;
                    this.RaisePropertyChanged("Login");
                }
            }
        }
        
        /// <remarks/>
        [DataMemberAttribute(Order=3, Name="name", EmitDefaultValue=false)]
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
        
        /// <summary>
        /// Copy the properties of another instance to this instance.
        /// </summary>
        /// <param name="source">source object to copy</param>
        public void CopyPropertiesFrom(IMAddressDestination source)
        {
            // ID is copied too, so the target takes on the source's identity; events fire in the
            // order ID, Login, Name, Type, which differs from the serialized member order.
            this.ID = source.ID;
            this.Login = source.Login;
            this.Name = source.Name;
            this.Type = source.Type;
        }
        
        /// <summary>
        /// Raises the PropertyChanged event
        /// </summary>
        /// <param name="propertyName">The name of the property that has changed</param>
        protected void RaisePropertyChanged(string propertyName)
        {
            // The event field is null while nothing is subscribed, so this check avoids invoking a
            // null delegate.
            if (this.PropertyChanged != null)
            {
                this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
