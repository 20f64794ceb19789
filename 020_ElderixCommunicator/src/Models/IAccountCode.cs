namespace Elderix.Communicator.Models
{
    /// <summary>
    /// Defines account code contract.
    /// </summary>
    public interface IAccountCode
    {
        /// <summary>
        /// Gets or sets the account code label.
        /// </summary>
        /// <value>
        /// Account code label.
        /// </value>
        string Label { get; set; }

        /// <summary>
        /// Gets or sets the account code number.
        /// </summary>
        /// <value>
        /// Account code number.
        /// </value>
        string Number { get; set; }
    }
}
