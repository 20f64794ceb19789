namespace Elderix.Communicator.Models
{
/// <summary>
    /// The constants class just defines constants we might need to easily reference in more than one place.
    /// </summary>
    public sealed class Constants
    {
        /// <summary>
        /// Defines something is invalid - usually adjacent to an enumeration or item with an 
        /// accompanying ID field.
        /// </summary>
        public const int InvalidID = -1; 
    }
}
