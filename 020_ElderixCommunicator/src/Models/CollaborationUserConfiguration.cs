namespace Elderix.Communicator.Models
{
    /// <summary>
    /// The user's collaboration (conferencing) configuration as the server returns it.
    /// </summary>
    public class CollaborationUserConfiguration
    {
        /// <summary>
        /// Gets or sets the user's personal conference id.
        /// </summary>
        public string PersonalID { get; set; }
    }
}
