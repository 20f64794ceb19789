using System;
using System.Collections.ObjectModel;
using System.Runtime.Serialization;

namespace Elderix.Communicator.Settings
{
    /// <summary>
    /// Used to store the contact import locations.
    /// </summary>
    [Serializable]
    public class ContactImportSettings : ObservableCollection<ContactLocationData>, ISerializable
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ContactImportSettings"/> class.
        /// </summary>
        public ContactImportSettings() : base()
        {

        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ContactImportSettings"/> class.
        /// </summary>
        /// <param name="info"></param>
        /// <param name="context"></param>
        public ContactImportSettings(SerializationInfo info, StreamingContext context) : base()
        {
            // A missing "list" value makes GetValue throw a SerializationException. A stored null
            // makes the foreach throw a NullReferenceException.
            var list = (System.Collections.Generic.ICollection<ContactLocationData>)info.GetValue("list", typeof(System.Collections.Generic.ICollection<ContactLocationData>));
            foreach (var item in list)
            {
                // Items are copied one by one into this instance through Add, so the deserialized
                // collection object itself is never reused.
                this.Add(item);
            }
        }

        /// <summary>
        /// Populates a <see cref="T:System.Runtime.Serialization.SerializationInfo"/> with the data needed to serialize the target object.
        /// </summary>
        /// <param name="info">The <see cref="T:System.Runtime.Serialization.SerializationInfo"/> to populate with data.</param>
        /// <param name="context">The destination (see <see cref="T:System.Runtime.Serialization.StreamingContext"/>) for this serialization.</param>
        /// <exception cref="T:System.Security.SecurityException">The caller does not have the required permission. </exception>
        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
        }
    }
}
