using System;
using System.Collections;

namespace Elderix.Communicator.Models
{
    /// <summary>
    /// Contains details about a phone, such as the phone context, extension and parameters.
    /// </summary>
    [Serializable]
    public class PhoneDetail : IPhoneDetail, ICloneable
    {
        #region Member variables
        private string context;
        private ExtensionType extType;
        private string extension;
        private Hashtable parameters;
        #endregion

        #region Constructors
        /// <summary>
        /// Initializes a new instance of the <see cref="PhoneDetail" /> class.
        /// </summary>
        public PhoneDetail()
        {
            this.context = string.Empty;
            // The property setter has the same effect as assigning the field.
            this.ExtType = ExtensionType.None;
            this.extension = string.Empty;
            this.parameters = new Hashtable();
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="PhoneDetail" /> class.
        /// </summary>
        /// <param name="context">The phone context.</param>
        /// <param name="extType">Phone extension type.</param>
        /// <param name="extension">The device extension.</param>
        /// <param name="parameters">Phone parameters.</param>
        public PhoneDetail(string context, ExtensionType extType, string extension, Hashtable parameters)
        {
            // Null arguments become empty strings or a new table, so the properties never return
            // null. A given table is kept as is, not copied.
            this.context = context ?? string.Empty;
            this.extType =  extType;
            this.extension = extension ?? string.Empty;
            this.parameters = parameters ?? new Hashtable();
        }
        #endregion

        #region Properties

        /// <summary>
        /// Gets or sets the phone context.
        /// </summary>
        public string PhoneContext
        {
            get
            {
                return this.context;
            }

            set
            {
                // Same rule as the constructor: null is stored as an empty string.
                this.context = value ?? string.Empty;
            }
        }

        /// <summary>
        /// Gets or sets the type of extension.
        /// </summary>
        /// <value>The type of extension.</value>
        public ExtensionType ExtType
        {
            get
            {
                return this.extType;
            }

            set
            {
                this.extType = value;
            }
        }

        /// <summary>
        /// Gets or sets the device's extension.
        /// </summary>
        public string Extension
        {
            get
            {
                return this.extension;
            }

            set
            {
                this.extension = value ?? string.Empty;
            }
        }

        /// <summary>
        /// Gets or sets name-value pairs containing phone parameters.
        /// </summary>
        public Hashtable Parameters
        {
            get
            {
                return this.parameters;
            }

            set
            {
                // Null becomes a new empty table, so Parameters never returns null.
                this.parameters = value ?? new Hashtable();
            }
        }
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
            // The initializer runs after the parameterless constructor and overwrites its
            // defaults. Hashtable.Clone is shallow: the clone gets its own table, but its keys and
            // values are the same objects as in this instance.
            return new PhoneDetail
                       {
                           context = (string)this.context.Clone(),
                           extType = this.extType,
                           extension = (string)this.extension.Clone(),
                           parameters = (Hashtable)this.parameters.Clone()
                       };
        }
        #endregion
    }
}
