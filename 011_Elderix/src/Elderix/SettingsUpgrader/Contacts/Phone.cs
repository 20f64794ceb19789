using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Text;
using SyriFen.Text;

namespace Elderix.SettingsUpgrader.Contacts {
	[Serializable]
	public class Phone: IPhone, System.ICloneable,ISerializable {
		
		private string label;
        private string number;
		private bool favorite;
		IAccountCode[] accountCodes;
		Elderix.Communicator.Models.ContactType contactType;
        PhoneDetail phoneDetail;
        DialType dialtype;

		public Phone(SerializationInfo info, StreamingContext context) {
			this.label = info.GetString("label");
            this.number = info.GetString("number");
			this.favorite = info.GetBoolean("favorite");
			// A stored null becomes an empty array, so the field is never null after load.
			this.accountCodes = info.GetValue("accountCodes", typeof(IAccountCode[])) as IAccountCode[] ?? new IAccountCode[0];
			this.contactType = (Elderix.Communicator.Models.ContactType)info.GetInt32("contactType");
            // The dialtype key written by GetObjectData is read back, so DialType survives a load.
            this.phoneDetail = info.GetValue("phonedetail",typeof(PhoneDetail)) as PhoneDetail;
            this.dialtype = (DialType)info.GetValue("dialtype", typeof(DialType));

		}
		public Phone(){}

        /// <summary>
        /// Account codes are compared regardless of order. The other members must match exactly.
        /// </summary>
        public override bool Equals(object o)
        {
            if (o == null)
                return false;

            if (this.GetType() != o.GetType())
                return false;

            Phone that = (Phone)o;

            if (!object.Equals(this.label, that.label))
                return false;
            if (!object.Equals(this.number, that.number))
                return false;
            if (!object.Equals(this.phoneDetail, that.phoneDetail))
                return false;
            if (!ArrayEquals(this.accountCodes, that.accountCodes))
                return false;
            if (!this.favorite.Equals(that.favorite))
                return false;
            if (this.contactType != that.contactType)
                return false;

            return true;
        }

        /// <summary>
        /// Uses the number, which Equals compares, so equal phones hash alike.
        /// </summary>
        public override int GetHashCode()
        {
            return this.number == null ? 0 : this.number.GetHashCode();
        }

        public override string ToString()
        {
            return label;
        }

		
        ///<summary>resizes the PostionMatchesArray if the new size is greater than the current size.</summary>
        private static void ResizePositionMatchesArray(int newSize) {
            // Replaces the array rather than copying it; the caller resets the slots it uses right
            // after.
            PositionMatchesArray = new bool[newSize];
        }

        /// <summary>
        /// Shared scratch flags for ArrayEquals, so concurrent comparisons on different threads can
        /// corrupt each other's results.
        /// </summary>
        private static bool[] PositionMatchesArray = new bool[64];


        ///<summary>Compares two arrays for equality (also handle null). The arrays are not assumed to be sorted.</summary>
        ///<param name="object o1">First array.</param>
        ///<param name="object o2">Second array. Order of the arrays does not matter.</param>
        private static bool ArrayEquals(object o1, object o2) {
            if(o1 == o2)
                return true;

            if(o1 == null || o2 == null)
                return false;

            // Non-array arguments become null and then throw on Length.
            Object[] firstArray = o1 as Object[];
            Object[] secondArray = o2 as Object[];


            // Equal lengths plus a one-to-one match of every element make a permutation: [a,b]
            // equals [b,a], but [a,a] does not equal [a,b].
            if(firstArray.Length != secondArray.Length)
                return false;

            //resize the PositionMatchesArray as necessary so that it is larger than the arrays that we are comparing.            
            if(PositionMatchesArray.Length < firstArray.Length)
                ResizePositionMatchesArray(firstArray.Length*2);

            
            //reset array to have all zeros.            
            for(int i=0; i < firstArray.Length; i++) {
                PositionMatchesArray[i]=false;
            }

            bool positionMatch=false;

            //foreach position in firstArray
            for (int i = 0; i < firstArray.Length; i++)
            {
                //check every position in secondArray to see if they are the same.
                for (int j = 0; j < secondArray.Length; j++)
                {
                    // Each element of firstArray claims the first unclaimed equal element of secondArray,
                    // which keeps duplicates counted correctly.
                    positionMatch = false;

                    //if item has not already been matched, and the items in the current positions are the same.
                    if (!PositionMatchesArray[j] && object.Equals(firstArray[i], secondArray[j]))
                    {

                        //flag that the position in secondArray has been matched.
                        PositionMatchesArray[j] = true;

                        //flag that a matching item was found in this pass.
                        positionMatch = true;
                        break;
                    }
                }
                //if the item was not found in secondArray.
                if (!positionMatch)
                {
                    return false;
                }
            }
            return true;
        }
                

        #region Phone Members

		public string Number {
			get {
				if(this.number == null)
					return string.Empty;

				return this.number;
			}
			set {
				// Null and empty both store null; longer numbers are cut to Limits.PhoneNumber, 60
				// characters.
				if(string.IsNullOrEmpty(value))
					this.number = null;
				else
                    this.number = value.Substring(0, Math.Min(value.Length, Limits.PhoneNumber));
			}
		}

		public string Label {
			get {
				if(this.label == null)
					return "";

				return this.label;
			}
			set {
                if (string.IsNullOrEmpty(value))
					this.label = null;
				else
                    this.label = value.Substring(0, Math.Min(value.Length, Limits.Label));
			}
		}

		public bool Favorite {
			get {
				return this.favorite;
			}
			set {
				this.favorite = value;
			}
		}
		public Elderix.Communicator.Models.ContactType ContactType {
			get {
				return this.contactType;
			}
			set {
				this.contactType = value;
			}
		}
		
		public IAccountCode[] AccountCodes {
			get {
				return this.accountCodes;
			}
			set {
				this.accountCodes = value;
			}
		}

        public IPhoneDetail Detail
        {
            get
            {
                return this.phoneDetail;
            }
            set
            {
                // Only a PhoneDetail is kept; any other IPhoneDetail implementation is stored as
                // null.
                this.phoneDetail = value as PhoneDetail;
            }
        }

        public DialType DialType
        {
            get
            {
                return dialtype;
            }
            set
            {
                dialtype = value;
            }
        }
		#endregion

		#region ICloneable Members

		object ICloneable.Clone()
		{
			Phone phone = new Phone();
            phone.label = this.label;
            phone.number = this.number;
            phone.favorite = this.favorite;
            phone.contactType = this.contactType;
            // Detail and account codes are copied deeply, so editing the clone leaves this phone
            // unchanged.
            phone.phoneDetail = this.phoneDetail == null ? null : (PhoneDetail)this.phoneDetail.Clone();
            phone.dialtype = this.dialtype;
            if(this.accountCodes != null) {
                phone.accountCodes = new IAccountCode[this.accountCodes.Length];
                for(int i=0;i<phone.accountCodes.Length;i++) {
                    // The copied number passes through GetNumber again; an already formatted code
                    // such as "^1234#" comes out the same.
                    phone.accountCodes[i] = new AccountCode(String.Copy(this.accountCodes[i].Label), String.Copy(this.accountCodes[i].Number));
                }
            }
            return phone;
		}

		#endregion
		#region ISerializable Members

        /// <summary>
        /// Only used explicitly
        /// </summary>
        /// <param name="info"></param>
        /// <param name="context"></param>
		public void GetObjectData(SerializationInfo info, StreamingContext context) {
			info.AddValue("label", this.label);
			info.AddValue("number", this.number);
			info.AddValue("favorite", this.favorite);
			info.AddValue("contactType", this.contactType);
			info.AddValue("accountCodes", this.accountCodes);
			info.AddValue("phonedetail", this.phoneDetail);
			info.AddValue("dialtype", this.dialtype);
		}
		#endregion
	}

	#region AccountCode
	/// <summary>Can be used to access instances of the AccountCode type.</summary>
	[Serializable]
	public class AccountCode : IAccountCode {
        //format the number as an account code
		public static string GetNumber(string number) {
            // Converts raw input to the stored form: strip a leading "^" and a trailing "#",
            // require 2 to 12 digits, then add "^" back and keep "#" unless there are 12 digits.
            // Example: "1234#" becomes "^1234#".
            if (string.IsNullOrEmpty(number))
                return string.Empty;

            string pound = number.EndsWith("#") ? "#" : string.Empty;

            //Elderix account codes start with a carret symbol that needs to be removed.
            if (number.StartsWith("^"))
                number = number.Remove(0, 1);

            //Remove the pound suffix if present.
            if (pound.Length > 0)
                number = number.Remove(number.Length - 1, 1);


            //Ensure the number is composed of digits
            string resultString = SyriFen.Text.StringTools.ExtractDigit(number);

            // Anything with a non-digit, fewer than 2 or more than 12 digits becomes the empty
            // string; "12a4" gives "".
            if (resultString.Length != number.Length || number.Length < 2 || number.Length > 12)
            {
                number = string.Empty;
                pound = string.Empty;
            }
            else
            {
                
                // At the maximum of 12 digits the "#" is dropped: "123456789012#" becomes
                // "^123456789012".
                if (number.Length == 12)
                    pound=String.Empty;

                number = "^" + number + pound;
            }

			return number;
		}

		

		private string label = "";
		string number = "";
		#region Constructors
		public AccountCode(string label, string number) {
			this.label = label;
			// The number is stored already normalized, so Number never returns unformatted input.
			this.number = GetNumber(number);
		}
		public AccountCode(string number) {
			this.label = "";
			this.number = GetNumber(number);
		}
		#endregion
		/// <summary>Gets or sets the label text.</summary>
		public string Label {
			get {
				if(this.label == null)
					return "";

				return this.label;
			}
			set {
                if (string.IsNullOrEmpty(value))
					this.label = null;
				else
                    this.label = value.Substring(0, Math.Min(value.Length, Limits.Label));
			}
		}

		/// <summary>Gets or sets the phone number</summary>
		public string Number {
			get {
				if(this.number == null)
					return "";

				return this.number;
			}
			set {
				this.number = GetNumber(value);
			}
		}

        /// <summary>Tests if the object specified equals this object.
        /// This implements the virtual method System.Object.Equals().</summary>
		/// <param name="obj">Object to test for equality, or null.</param>
        /// <returns>Boolean. 'true' if obj equals this object. 'false' otherwise.</returns>
        public override bool Equals(object obj) {
            if (obj == null)
                return false;
            if (this.GetType() != obj.GetType())
                return false;

			IAccountCode that = (IAccountCode)obj;

            // The label is compared raw against the other's Label getter, so a null label here
            // does not equal "" there.
            if (!Object.Equals(this.label, that.Label))
                return false;

            if (!Object.Equals(this.number, that.Number))
                return false;

            return true;
        }

        /// <summary>This is a virtual method that returns a HashCode value for this 
        /// object. When objects are stored in hashtables, this value is used to test
        /// if two HashCode values matching the added object has been found.</summary>
        /// <returns>Hashcode value.</returns>
        public override int GetHashCode() {
            // The number, as Equals compares it, so equal codes hash alike.
            return this.Number.GetHashCode();
        }
	}
	#endregion
}
