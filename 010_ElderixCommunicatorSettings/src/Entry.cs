using System;

namespace Elderix.Communicator.Settings
{
    /// <summary>
    /// Settings entry type.
    /// Encapsulates an existing setting or provides basis for a new setting.
    /// </summary>
    [Serializable]
    public class Entry : IEquatable<Entry>
    {
        /// <summary>
        /// Settings entry name.
        /// </summary>
        private string name;

        /// <summary>
        /// Settings entry data object.
        /// </summary>
        private object data;

        /// <summary>
        /// Determines if setting should be encrypted or not.
        /// </summary>
        private bool encrypt;

        /// <summary>
        /// Settings entry display name.
        /// </summary>
        private string displayName = string.Empty;

        /// <summary>
        /// Settings entry description.
        /// </summary>
        private string description = string.Empty;

        /// <summary>
        /// Initializes a new instance of the <see cref="Entry"/> class.
        /// </summary>
        /// <remarks>For serialization purposes only.</remarks>
        public Entry()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="Entry"/> class.
        /// </summary>
        /// <param name="name">Name of the setting.</param>
        /// <param name="encrypt">Flag that determines if setting should have encryption enabled or not.</param>
        public Entry(string name, bool encrypt)
        {
            // A null name is rejected only here and in the other name constructor. The
            // parameterless constructor and the Name setter leave or accept null.
            if (name == null)
            {
                throw new ArgumentNullException("name");
            }

            this.name = name;
            this.encrypt = encrypt;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="Entry"/> class.
        /// </summary>
        /// <param name="name">Name of the setting.</param>
        public Entry(string name)
        {
            if (name == null)
            {
                throw new ArgumentNullException("name");
            }

            // With this constructor, Encrypt stays false.
            this.name = name;
        }

        /// <summary>
        /// Gets or sets the Name.
        /// </summary>
        /// <value>The name.</value>
        public string Name
        {
            get
            {
                return this.name;
            }

            set
            {
                this.name = value;
            }
        }

        /// <summary>
        /// Gets or sets the display name.
        /// </summary>
        /// <value>The display name.</value>
        [System.Xml.Serialization.XmlIgnore]
        public string DisplayName
        {
            // DisplayName and Description are XmlIgnore, so XmlSerializer never writes them and a
            // loaded entry keeps string.Empty for both.
            get
            {
                return this.displayName;
            }

            set
            {
                this.displayName = value;
            }
        }

        /// <summary>
        /// Gets or sets the description.
        /// </summary>
        /// <value>The description.</value>
        [System.Xml.Serialization.XmlIgnore]
        public string Description
        {
            get
            {
                return this.description;
            }

            set
            {
                this.description = value;
            }
        }

        /// <summary>
        /// Gets or sets the data.
        /// </summary>
        /// <value>The data.</value>
        public object Data
        {
            get
            {
                return this.data;
            }

            set
            {
                this.data = value;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether this <see cref="Entry"/> is encrypt.
        /// </summary>
        /// <value><c>true</c> if encrypt; otherwise, <c>false</c>.</value>
        public bool Encrypt
        {
            get
            {
                return this.encrypt;
            }

            set
            {
                this.encrypt = value;
            }
        }

        /// <summary>
        /// Indicated whether the current object is equal to another object of the same type.
        /// </summary>
        /// <param name="other">An object to compare with this object.</param>
        /// <returns>
        /// true if the current object is equal to the <paramref name="other"/> parameter; otherwise, false.
        /// </returns>
        public bool Equals(Entry other)
        {
            // All five fields are compared, including the XML-ignored ones, so an entry saved with
            // a display name does not equal the same entry loaded back from XML. Data is compared
            // with object.Equals: two nulls are equal, and other objects use their own Equals.
            return
                this.encrypt == other.encrypt &&
                object.Equals(this.data, other.data) &&
                this.description == other.description &&
                this.displayName == other.displayName &&
                this.name == other.name;
        }
    }
}
