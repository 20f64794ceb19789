namespace Elderix.Communicator.Models
{
    /// <summary>
    /// Represents change type.
    /// </summary>
    public enum ChangeType
    {
        /// <summary>
        /// Removed type.
        /// </summary>
        Remove,

        /// <summary>
        /// Added type.
        /// </summary>
        Added,

        // Names the other parts use.
        DeviceRemoved = Remove,
        DeviceAdded = Added,
    }
}
