using System.ComponentModel;

namespace Elderix.Communicator.Models
{
    /// <summary>
    /// Represents a device call party.
    /// </summary>
    public interface IDeviceCallParty : IResolvedContactItem, INotifyPropertyChanged
    {
        /// <summary>
        /// Gets or sets the name.
        /// </summary>
        /// <value>
        /// The name.
        /// </value>
        string Name { get; set; }

        /// <summary>
        /// Gets or sets the status.
        /// </summary>
        /// <value>
        /// The status.
        /// </value>
        DeviceCallStatus Status { get; set; }

        /// <summary>
        /// Gets or sets the status info.
        /// </summary>
        /// <value>
        /// The status info.
        /// </value>
        string StatusInfo { get; set; }

        /// <summary>
        /// Gets or sets the trunk number.
        /// </summary>
        /// <value>
        /// The trunk number.
        /// </value>
        string TrunkNumber { get; set; }

        /// <summary>
        /// Copies the properties from.
        /// </summary>
        /// <param name="source">The source.</param>
        void CopyPropertiesFrom(IDeviceCallParty source);
    }
}
