namespace Elderix.Communicator.Models
{
    /// <summary>
    /// Defines contact destination.
    /// </summary>
    public interface IContactDestination
    {
        /// <summary>
        /// Gets or sets the id.
        /// </summary>
        /// <value>
        /// Contact destination id.
        /// </value>
        int ID { get; set; }

        /// <summary>
        /// Gets or sets the type of the contact.
        /// </summary>
        /// <value>
        /// Contact destination type.
        /// </value>
        ContactType ContactType { get; set; }

        /// <summary>
        /// Gets or sets whether the number used for contact destination is default.
        /// </summary>
        /// <value>
        /// True or false.
        /// </value>
        bool IsDefault { get; set; }
    }
}
