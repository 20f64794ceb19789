namespace Elderix.Communicator.Models
{
    /// <summary>
    /// Type of Extension.
    /// </summary>
    public enum ExtensionType
    {
        /// <summary>
        /// No extension type. For example, "Invalid Extension" or "No Extension".
        /// </summary>
        None,

        /// <summary>
        /// Extension.
        /// </summary>
        Extension,

        /// <summary>
        /// ISDN.
        /// </summary>
        ISDNSubaddress
    }
}
