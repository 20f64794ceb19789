using System;
using System.Text.RegularExpressions;
using Elderix.Communicator.ExtensionContracts;
using Newtonsoft.Json;

namespace Elderix.Communicator.Models
{
    /// <summary>
    /// Represents a phone number, associated label, and optional account code for a contact.
    /// </summary>
    [Serializable]
    public class Phone : IPhone, IContactDestination, ICloneable, System.ComponentModel.INotifyPropertyChanged
    {
        #region Members
        private int id;
        private string label;
        private string number;
        private Attributes deviceTypes;
        private string ehduNumber;
        private IAccountCode accountCode;
        private ContactType contactType;
        private IPhoneDetail phoneDetail;
        private DialType dialType;
        private bool isDefault;
        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="Phone" /> class.
        /// </summary>
        public Phone()
        {
            // New phones start at -1. Only the copy constructor carries an existing ID across.
            this.id = -1;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="Phone" /> class.
        /// </summary>
        /// <param name="label">A label for the number.</param>
        /// <param name="number">A phone number.</param>
        public Phone(string label, string number)
        {
            this.id = -1;

            string dialingDigits;
            string accountCodeDigits;
            IPhone thisPhone = this;

            // Splits the caret-separated account code off the number; ParseNumber describes the
            // accepted formats.
            ParseNumber(number, out dialingDigits, out accountCodeDigits);

            // The Number setter keeps at most 60 characters and stores empty input as null.
            thisPhone.Number = dialingDigits;
            thisPhone.Label = label;

            // A blank or whitespace-only account code leaves AccountCode null rather than holding
            // an empty code.
            if (accountCodeDigits == null || accountCodeDigits.Trim() == string.Empty)
            {
                thisPhone.AccountCode = null;
            }
            else
            {
                thisPhone.AccountCode = new AccountCode(accountCodeDigits);
            }

            this.ContactType = ContactType.Personal;
            // Starts with an empty detail, so Detail is non-null after this constructor. The
            // parameterless constructor leaves it null.
            thisPhone.Detail = new PhoneDetail();
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="Phone"/> class from another instance.
        /// </summary>
        /// <param name="source">The source.</param>
        public Phone(IPhone source)
        {
            // CopyPropertiesFrom does not copy ID, so it is taken here first.
            this.ID = source.ID;
            this.CopyPropertiesFrom(source);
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
        /// Gets or sets the unique ID of the phone.
        /// </summary>
        /// <value>The unique ID of the phone.</value>
        public int ID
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

        /// <summary>
        /// Gets or sets a label associated with the phone number.
        /// </summary>
        /// <value>The label.</value>
        public string Label
        {
            get
            {
                // Empty input is stored as null, so the getter maps it back and never returns
                // null.
                return this.label ?? string.Empty;
            }

            set
            {
                if (this.label != value)
                {
                    // Caps the stored label at 127 characters, so a 200-character value keeps its
                    // first 127. The comparison above uses the untruncated value.
                    this.label = string.IsNullOrEmpty(value) ? null : value.Substring(0, Math.Min(value.Length, 127));
                    this.RaisePropertyChanged("Label");
                }
            }
        }

        /// <summary>
        /// Gets or sets a phone number (optionally including account codes).
        /// </summary>
        /// <value>The phone number.</value>
        public string Number
        {
            get
            {
                return this.number ?? string.Empty;
            }

            set
            {
                if (this.number != value)
                {
                    this.number = string.IsNullOrEmpty(value) ? null : value.Substring(0, Math.Min(value.Length, 60));
                    this.RaisePropertyChanged("Number");
                    // DisplayNumber is derived from Number, so bindings to it must be notified as
                    // well.
                    this.RaisePropertyChanged("DisplayNumber");
                }
            }
        }

        /// <summary>
        /// Gets or sets the ContactDetails DeviceTypes enumeration of the phone.
        /// </summary>
        public Attributes DeviceTypes
        {
            get
            {
                // Created on first read so DisplayNumber can call Contains without a null check.
                if (this.deviceTypes == null)
                {
                    this.deviceTypes = new Attributes();
                }

                return this.deviceTypes;
            }

            set
            {
                if (this.deviceTypes != value)
                {
                    this.deviceTypes = value;
                    this.RaisePropertyChanged("DeviceTypes");
                    // DisplayNumber depends on DeviceTypes and EhduNumber as well as Number.
                    this.RaisePropertyChanged("DisplayNumber");
                }
            } 
        }

        /// <summary>
        /// Gets or sets the EHDU number.  Only applies to phones that have a 
        /// <see cref="DeviceTypes"/> value equal to <b>ehdu</b>.
        /// </summary>
        /// <value>The EHDU number.</value>
        public string EhduNumber
        {
            get
            {
                return this.ehduNumber;
            }

            set
            {
                if (this.ehduNumber != value)
                {
                    this.ehduNumber = value;
                    this.RaisePropertyChanged("EhduNumber");
                    this.RaisePropertyChanged("DisplayNumber");
                }
            }
        }

        /// <summary>
        /// Gets a display number
        /// </summary>
        [JsonIgnore]
        public string DisplayNumber
        {
            get
            {
                // Example: if DeviceTypes contains "ehdu" and EhduNumber is "4410", this returns
                // "4410". If EhduNumber is empty, Number is shown instead.
                return this.DeviceTypes.Contains("ehdu") && !string.IsNullOrEmpty(this.EhduNumber) ?
                       this.EhduNumber : this.Number;
            }
        }

        /// <summary>
        /// Gets or sets the type of the phone (Personal or Business).
        /// </summary>
        public ContactType ContactType
        {
            get
            {
                return this.contactType;
            }

            set
            {
                if (this.contactType != value)
                {
                    this.contactType = value;
                    this.RaisePropertyChanged("ContactType");
                }
            }
        }

        /// <summary>
        /// Gets or sets the account code for the number.
        /// </summary>
        public IAccountCode AccountCode
        {
            get
            {
                return this.accountCode;
            }

            set
            {
                if (this.accountCode != value)
                {
                    this.accountCode = value;
                    this.RaisePropertyChanged("AccountCode");
                }
            }
        }

        /// <summary>
        /// Gets or sets the details associated with the phone.
        /// </summary>
        /// <value>Phone details.</value>
        public IPhoneDetail Detail
        {
            get
            {
                return this.phoneDetail;
            }

            set
            {
                if (this.phoneDetail != value)
                {
                    this.phoneDetail = value;
                    this.RaisePropertyChanged("Detail");
                }
            }
        }

        /// <summary>
        /// Gets or sets the dial type.
        /// </summary>
        /// <value>The way the phone is typically dialed.</value>
        public DialType DialType
        {
            get
            {
                return this.dialType;
            }

            set
            {
                if (this.dialType != value)
                {
                    this.dialType = value;
                    this.RaisePropertyChanged("DialType");
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether this <see cref="IPhone"/> is the preferred (default) number.
        /// </summary>
        /// <value>True if this instance is the preferred (default) number for the contact; otherwise false.</value>
        public bool IsDefault
        {
            get
            {
                return this.isDefault;
            }

            set
            {
                if (this.isDefault != value)
                {
                    this.isDefault = value;
                    this.RaisePropertyChanged("IsDefault");
                }
            }
        }

        /// <summary>
        /// Gets a value indicating the type of phone number this is.
        /// </summary>
        /// <value>The phone type.</value>
        [JsonIgnore]
        public PhoneType Type
        {
            get
            {
                // Label never returns null, so Equals is safe here. Matching ignores case, so
                // "DeskPhone" and "DESKPHONE" both give DeskPhone.
                if (this.Label.Equals("deskphone", StringComparison.InvariantCultureIgnoreCase))
                {
                    return PhoneType.DeskPhone;
                }
                else if (this.Label.Equals("softphone", StringComparison.InvariantCultureIgnoreCase))
                {
                    return PhoneType.SoftPhone;
                }
                else if (this.Label.Equals("voicemail", StringComparison.InvariantCultureIgnoreCase))
                {
                    return PhoneType.Voicemail;
                }
                else
                {
                    return PhoneType.Other;
                }
            }
        }
        #endregion

        #region Public methods
        /// <summary>
        /// Creates a new object that is a copy of the current instance.
        /// </summary>
        /// <returns>
        /// A new object that is a copy of this instance.
        /// </returns>
        public object Clone()
        {
            // Goes through the copy constructor, so the clone keeps this ID.
            return new Phone(this);
        }

        /// <summary>
        /// Copies the properties from another instance.
        /// </summary>
        /// <param name="source">The source.</param>
        public void CopyPropertiesFrom(IPhone source)
        {
            this.Label = source.Label;
            this.Number = source.Number;
            this.EhduNumber = source.EhduNumber;
            // DeviceTypes and AccountCode are assigned, not copied, so both phones share the same
            // instances afterwards.
            this.DeviceTypes = source.DeviceTypes;
            this.AccountCode = source.AccountCode;
            this.ContactType = source.ContactType;
            if (source.Detail != null)
            {
                // The detail is rebuilt, but the PhoneDetail constructor keeps the Parameters
                // table it is given. The Hashtable is therefore still shared with the source.
                this.Detail = new PhoneDetail(source.Detail.PhoneContext, source.Detail.ExtType, source.Detail.Extension, source.Detail.Parameters);
            }
            else
            {
                this.Detail = null;
            }

            this.DialType = source.DialType;
            this.IsDefault = source.IsDefault;
        }

        /// <summary>
        /// Returns a <see cref="System.String" /> that represents this instance.
        /// </summary>
        /// <returns>
        /// A <see cref="System.String" /> that represents this instance.
        /// </returns>
        public override string ToString()
        {
            // Reads the field, so this returns null where Label would return an empty string.
            return this.label;
        }
        #endregion

        #region Protected methods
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

        #region Private methods

        /// <summary>
        /// Parses the phone number and account code from the phone number argument.
        /// </summary>
        /// <param name="number">A string containing the phone number and optional account code.</param>
        /// <param name="dialingDigits">The phone number extracted from the value passed in <paramref name="number"/>.</param>
        /// <param name="accountCode">The account code extracted from the value passed in <paramref name="number"/>.</param>
        private static void ParseNumber(string number, out string dialingDigits, out string accountCode)
        {
            // Null input gives empty dialing digits and an empty account code.
            if (number == null)
            {
                dialingDigits = string.Empty;
                accountCode = string.Empty;
                return;
            }

            // Trims and collapses runs of spaces, e.g. " +1  555 0100 " becomes "+1 555 0100".
            // Only the '+' branch below uses this copy.
            string workingNumber = !string.IsNullOrEmpty(number) ? Regex.Replace(number.Trim(), @"[ ]+", " ") : string.Empty;
            if (workingNumber.StartsWith("+"))
            {
                // Example: "+1 555 0100^77" gives "+1 555 0100" and "77". Anything after a second
                // caret is dropped, and no caret is prefixed in this branch.
                string[] parts = workingNumber.Split(new char[] { '^' });
                dialingDigits = parts[0];

                accountCode = (parts.Length > 1) ? parts[1] : string.Empty;
            }
            else
            {
                const int maxParts = 5;
                // Only exactly one caret yields an account code. "5550100^12^34" splits into three
                // parts, so the whole string stays as the dialing digits.
                string[] temp = number.Split(new char[] { '^' }, maxParts);
                if (temp.Length == 2)
                {
                    dialingDigits = temp[0];
                    accountCode = temp[1];
                }
                else
                {
                    dialingDigits = number;
                    accountCode = string.Empty;
                }

                if (accountCode.Length > 0)
                {
                    // This branch keeps the caret, so "5550100^12" gives the account code "^12".
                    accountCode = "^" + accountCode;
                }
            }

            // Keeps only digits, #, +, ^ and *, e.g. "^12-34 x" becomes "^1234". The dialing
            // digits are not filtered.
            accountCode = Regex.Replace(accountCode, @"[^0123456789#\+\^\*]", string.Empty);
        }
        #endregion
    }
}
