namespace Elderix.Communicator.Models
{
    using System;
    using System.Text.RegularExpressions;

/// <summary>
/// Binary serialization stores the label and number fields as they are.
/// </summary>
[Serializable]
    public class AccountCode : IAccountCode
    {
        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="AccountCode"/> class.
        /// </summary>
        public AccountCode()
            : this(string.Empty, string.Empty)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="AccountCode"/> class.
        /// </summary>
        /// <param name="number">The number.</param>
        public AccountCode(string number)
            : this(string.Empty, number)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="AccountCode"/> class.
        /// </summary>
        /// <param name="label">The label.</param>
        /// <param name="number">The number.</param>
        public AccountCode(string label, string number)
        {
            // The label is stored as given, without the Label setter's 127 character limit. The
            // number is normalised through GetNumber.
            this.label = label;
            this.number = AccountCode.GetNumber(number);
        }

        #endregion Constructors

        #region Properties

        private string label = string.Empty;
        /// <summary>
        /// Gets or sets the label.
        /// </summary>
        /// <value>The label.</value>
        public string Label
        {
            get
            {
                // An empty label is stored as null; readers always get a string.
                return this.label ?? string.Empty;
            }

            set
            {
                // Labels longer than 127 characters are cut to their first 127.
                this.label = string.IsNullOrEmpty(value) ? null : value.Substring(0, Math.Min(value.Length, 127));
            }
        }

        private string number = string.Empty;
        /// <summary>
        /// Gets or sets the number.
        /// </summary>
        /// <value>The number.</value>
        public string Number
        {
            get
            {
                return this.number ?? string.Empty;
            }

            set
            {
                this.number = AccountCode.GetNumber(value);
            }
        }

        #endregion Properties

        #region Methods

        /// <summary>
        /// Null, empty or invalid input gives an empty string. An optional leading ^ and trailing #
        /// are set aside. What is left must be 2 to 12 characters taken from digits, #, +, ^ and *.
        /// Examples: "^12345#" stays "^12345#". "12-34" becomes empty. "^123456789012#" becomes
        /// "^123456789012", because a 12 character core drops the trailing #.
        /// </summary>
        public static string GetNumber(string number)
        {
            if (string.IsNullOrEmpty(number))
            {
                return string.Empty;
            }

            var start = number != null && number.StartsWith("^") ? "^" : string.Empty;
            var end = number != null && number.EndsWith("#") ? "#" : string.Empty;

            if (start.Length > 0)
            {
                number = number.Remove(0, 1);
            }

            if (end.Length > 0)
            {
                number = number.Remove(number.Length - 1, 1);
            }

            // The remaining text is valid only if removing the disallowed characters leaves its
            // length unchanged.
            var r = new Regex("[^0123456789#\\+\\^\\*]");
            var tmp = r.Replace(number, string.Empty);

            if (tmp.Length != number.Length || number.Length < 2 || number.Length > 12)
            {
                number = string.Empty;
                end = string.Empty;
            }
            else
            {
                if (number.Length == 12)
                {
                    end = string.Empty; // can't have # at end if we have 12 digits
                }
                number = start + number + end;
            }

            return number;
        }

        #endregion Methods
    }
}
