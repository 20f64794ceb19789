using System;
using System.Collections;

using System.Runtime.Serialization;
using System.Text;

namespace Elderix.SettingsUpgrader.Contacts {
	/// <summary>PhoneDetail gets and sets info about a phone.  The info is stored in a hashtable.
	/// </summary>
	[Serializable]
	public class PhoneDetail: IPhoneDetail, System.ICloneable,ISerializable {

		private string context;
        private ExtensionType extType;
        private string extisdn;
		private System.Collections.Hashtable parameters;

		#region Constructors
		/// <summary>Default Constructor.</summary>
		public PhoneDetail():base() {
			this.context = string.Empty;
            ExtensionType newextType = ExtensionType.None;
            // Goes through the property; the constructor leaves every field non-null.
            this.ExtType = newextType;
            this.extisdn = string.Empty;
			this.parameters = new System.Collections.Hashtable();
		}

		/// <summary>Main Constructor that sets the type and the parameters</summary>
		/// <param name="context">Gets or sets the context to use when dialing the number.</param>
		/// <param name="extType">Gets or sets the type of phone call.</param>
		/// <param name="parameters">Gets or sets the hashtable of addition paramters to be used when dialing.</param>
        public PhoneDetail(string context, ExtensionType extType, string extisdn,Hashtable parameters){
			this.context = context;
			if(context == null)
				this.context = string.Empty;
			this.extType = extType;
            this.extisdn = extisdn;
            if(this.extisdn == null)
                this.extisdn = string.Empty;
			this.parameters = parameters;
			if(this.parameters == null)
				this.parameters = new System.Collections.Hashtable();

		}

        /// <summary>
        /// No null checks, unlike the other constructors, so a stored null context or parameters
        /// stays null and Equals or Clone can then throw.
        /// </summary>
        public PhoneDetail(SerializationInfo info, StreamingContext context) {
			this.context = info.GetString("phonecontext");
			// Read as Int16 while GetObjectData stores the enum value, so the enum's underlying
			// type must convert to Int16.
			this.extType = (ExtensionType)info.GetInt16("extensiontype");
			this.extisdn = info.GetString("extension");
			this.parameters = (System.Collections.Hashtable)info.GetValue("parameters", typeof(System.Collections.Hashtable));
		}

		#endregion

		/// <summary>Tests if the object specified equals this object.
		/// This implements the virtual method System.Object.Equals().</summary>
		/// <param name="obj">Object to test for equality, or null.</param>
		/// <returns>Boolean. 'true' if obj equals this object. 'false' otherwise.</returns>
		public override bool Equals(object obj){
			if (obj == null)
				return false;
			if (this.GetType() != obj.GetType())
				return false;
			PhoneDetail that = (PhoneDetail)obj;

			if(this.extType != that.extType)
				return false;
			// Comparing counts first lets the key loop check only one direction.
			if(this.parameters.Count != that.parameters.Count)
				return false;
			if(!object.Equals(this.context, that.context))
				return false;
            if(!object.Equals(this.extisdn, that.extisdn))
                return false;
            foreach(object key in this.parameters.Keys) {
				if(!that.parameters.ContainsKey(key) || !object.Equals(this.parameters[key], that.parameters[key]))
					return false;
			}
			return true;
		}

		/// <summary>This is a virtual method that returns a HashCode value for this 
		/// object. When objects are stored in hashtables, this value is used to test
		/// if two HashCode values matching the added object has been found.</summary>
		/// <returns>Hashcode value.</returns>
		public override int GetHashCode(){
			// The extension type, which Equals compares, so equal details hash alike.
			return this.extType.GetHashCode();
		}

		/// <summary>Gets or sets the internal phone context.</summary>
		public string PhoneContext{
			get{
				return this.context;
			}
			set{
				this.context = value;
				if(value == null)
					this.context = String.Empty;
			}
		}
		/// <summary>Gets or sets the extension type.</summary>
		public ExtensionType ExtType{
			get{
				return this.extType;
			}
			set{
				this.extType = value;
			}
		}
		/// <summary>Gets or sets the phone extension.</summary>
		public string Extension {
            get {
                return this.extisdn;
            }
            set {
                this.extisdn = value;
                if (value == null)
                    this.extisdn = String.Empty;
			}
		}
		/// <summary>Gets or sets the parameters hashtable. Guaranteed to be non-null.</summary>
		public Hashtable Parameters{
			get{
				return this.parameters;
			}
			set{
				this.parameters = value;
				if(value == null)
					this.parameters = new System.Collections.Hashtable();
			}
		}

		#region ICloneable Members
		
		/// <summary>Returns a clone of this object.</summary>
		/// <returns>Clone of this object.</returns>
		public object Clone(){
			PhoneDetail that = new PhoneDetail();
			
			// Clone needs non-null context, extension and parameters, which the property setters
			// and the other constructors guarantee.
			that.context = (string)this.context.Clone();
			that.extType = this.extType;
			that.extisdn = (string)this.extisdn.Clone();
			// Hashtable.Clone is shallow: the new table is separate, but the parameter values
			// themselves are shared.
			that.parameters = (Hashtable)this.parameters.Clone();
			
			return that;
		}

		#endregion

		#region ISerializable Members
		
		/// <summary>Used by the serializer to populate a serialization info object.</summary>
		/// <param name="info">Serialization info object to be populated.</param>
		/// <param name="context">Serialization context. Currently unused.</param>
		public void GetObjectData(SerializationInfo info, StreamingContext context){
			info.AddValue("phonecontext", this.context);
			info.AddValue("extensiontype", this.extType);
            info.AddValue("extension", this.extisdn);
			info.AddValue("parameters",this.parameters);
		}
		#endregion
	}
}
