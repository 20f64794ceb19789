/*
 * A serializable email entry with a label, an address, a favorite flag and a contact type,
 * compared by value. Address and label go through the explicit IEmail properties. These store null
 * or "" as null, read null back as "", and cut longer input to Limits.Email or Limits.Label
 * characters. Equals, GetHashCode and Clone all use the same four fields, and the serialization
 * constructor reads the four keys that GetObjectData writes.
 */
using System;
using System.Runtime.Serialization;

namespace Elderix.SettingsUpgrader.Contacts {
	[Serializable]
	public class Email: IEmail, System.ICloneable, ISerializable {
		string label;
		string email;
		bool   favorite;
		Elderix.Communicator.Models.ContactType contactType;

		public Email(SerializationInfo info, StreamingContext context) {
			this.label = info.GetString("label");
			this.email = info.GetString("email");
			this.favorite = info.GetBoolean("favorite");
			this.contactType = (Elderix.Communicator.Models.ContactType)info.GetInt32("contactType");
		}
        public Email(){}

		/// <summary>
		/// Assigns through the IEmail interface so the truncation and empty-to-null rules apply
		/// here too; an empty label, for example, is stored as null.
		/// </summary>
		public Email(string label, string email, bool favorite) {
			// Use the properties to validate.

			IEmail tmp = this;

			tmp.Email = email;
			tmp.Label = label;
			tmp.Favorite = favorite;
		}

		public Email(string label, string email): this(label, email, false) {
		}

		public override bool Equals(object o) {
			if(o == null)
				return false;

			// Requires an exact type match, so an Email never equals an instance of a derived
			// type.
			if(this.GetType() != o.GetType())
				return false;

			Email that = (Email)o;

			if(!object.Equals(this.label, that.label))
				return false;
			if(!object.Equals(this.email, that.email))
				return false;
			if(!this.favorite.Equals(that.favorite))
				return false;
			if(this.contactType != that.contactType)
				return false;

			return true;
		}

		/// <summary>
		/// Combines the same fields that Equals compares, so emails that are Equal hash alike.
		/// </summary>
		public override int GetHashCode() {
			unchecked {
				int hash = 17;
				hash = hash * 31 + (this.label == null ? 0 : this.label.GetHashCode());
				hash = hash * 31 + (this.email == null ? 0 : this.email.GetHashCode());
				hash = hash * 31 + this.favorite.GetHashCode();
				hash = hash * 31 + this.contactType.GetHashCode();
				return hash;
			}
		}

		string IEmail.Email {
			get {
				if(this.email == null)
					return "";

				return this.email;
			}
			set {
				// Null and "" both become null, so two emails that differ only in this way compare
				// Equal.
				if(value == null || value == "") {
                    this.email = null;
					return;
				}

                // A 300-character address keeps only its first 255 characters, while a
                // 20-character address is kept whole.
                this.email = value.Substring(0, Math.Min(value.Length, Limits.Email));
			}
		}
		string IEmail.Label {
			get {
				if(this.label == null)
					return "";

				return this.label;
			}
			set {
				if(value == null || value == "") {
                    this.label = null;
					return;
				}

                this.label = value.Substring(0, Math.Min(value.Length, Limits.Label));
			}
		}
		bool IEmail.Favorite {
			get {
				return this.favorite;
			}
			set {
				this.favorite = value;
			}
		}
		Elderix.Communicator.Models.ContactType IEmail.ContactType {
			get {
				return this.contactType;
			}
			set {
				this.contactType = value;
			}
		}


               

		/// <summary>
		/// Copies the fields directly without going through the setters, so the clone is Equal to
		/// this email.
		/// </summary>
		object System.ICloneable.Clone() {

			Email that = new Email();
			that.label = this.label;
			that.email = this.email;
			that.favorite = this.favorite;
			that.contactType = this.contactType;
			
            
			return that;
		}

		public void GetObjectData(SerializationInfo info, StreamingContext context) {
			info.AddValue("label", this.label);
			info.AddValue("email", this.email);
			info.AddValue("favorite", this.favorite);
			info.AddValue("contactType", this.contactType);		
		}
	}
}
