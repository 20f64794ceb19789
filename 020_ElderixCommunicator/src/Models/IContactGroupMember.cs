using System.ComponentModel;

namespace Elderix.Communicator.Models
{
    /// <summary>
    /// Represents a contact group member.
    /// </summary>
    public interface IContactGroupMember : 
                                    System.ICloneable, 
                                    INotifyPropertyChanged
    {
        /// <summary>
        /// Gets or sets the ID.
        /// </summary>
        /// <value>
        /// The ID.
        /// </value>
        string ID { get; set; }
    }
}
