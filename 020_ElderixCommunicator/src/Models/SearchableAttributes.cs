using System;
using System.ComponentModel;
using System.Runtime.Serialization;

namespace Elderix.Communicator.Models
{
    /// <summary>
    /// Defines a Searchable Attribute object for sending to the web service
    /// </summary>
    [Serializable]
    [DataContract(Name = "OtherInfoAttribute", Namespace = WebServiceContants.ModelNamespace)]
    public class SearchableAttributes : ISearchableAttributes, ICloneable, INotifyPropertyChanged, IExtensibleDataObject
    {
        #region Members
        /// <summary>
        /// Left out of binary serialization. Only data-contract serialization fills and reads this
        /// field.
        /// </summary>
        [NonSerialized]
        private ExtensionDataObject extensionDataField;
        #endregion

        #region Constructors
        /// <summary>
        /// Initializes a new instance of the <see cref="SearchableAttributes"/> class.
        /// </summary>
        public SearchableAttributes()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="SearchableAttributes"/> class.
        /// </summary>
        public SearchableAttributes(ISearchableAttributes attributes)
        {
            // Only the name and value are copied, so a copy made this way has no ExtensionData.
            this.AttributeName = attributes.AttributeName;
            this.AttributeValue = attributes.AttributeValue;
        }
      #endregion

        #region Events

        /// <summary>
        /// Occurs when a property changes
        /// </summary>
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        #endregion

        #region Properties

        /// <summary>
        /// Gets or sets the extension data object.
        /// </summary>
        [Browsable(false)]
        public ExtensionDataObject ExtensionData
        {
            // The data-contract serializer stores members it does not recognise here and writes
            // them back out. Unknown fields therefore survive a round trip through this object.
            get
            {
                return this.extensionDataField;
            }

            set
            {
                this.extensionDataField = value;
            }
        }

        /// <summary>
        /// Gets or sets the attribute name.
        /// </summary>
        [DataMember(Order = 0, Name = "attributeName", EmitDefaultValue = false)]
        public string AttributeName { get; set; }

        /// <summary>
        /// Gets or sets the attribute value.
        /// </summary>
        [DataMember(Order = 1, Name = "attributeValue", EmitDefaultValue = false)]
        public string AttributeValue { get; set; }

        #endregion

        #region Methods

        /// <summary>
        /// Creates a new object that is a copy of the current instance.
        /// </summary>
        /// <returns>
        /// A new object that is a copy of this instance.
        /// </returns>
        public object Clone()
        {
            // Goes through the copy constructor, so the clone loses ExtensionData.
            return new SearchableAttributes(this);
        }

        /// <summary>
        /// Raises a property changed event.
        /// </summary>
        /// <param name="propertyName">Name of the property.</param>
        protected void RaisePropertyChanged(string propertyName)
        {
            // Copying the delegate first means a handler removed after the null check cannot make
            // the call fail.
            System.ComponentModel.PropertyChangedEventHandler handler = this.PropertyChanged;
            if (handler != null)
            {
                handler(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
        #endregion
    }
}
