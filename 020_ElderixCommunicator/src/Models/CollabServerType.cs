namespace Elderix.Communicator.Models
{
    /// <summary>
    /// Different types of collaboration servers.
    /// </summary>
    public enum CollabServerType
    {
        /// <summary>
        /// Collaboration is not enabled.
        /// </summary>
        None,

        /// <summary>
        /// The valrovan server instance.
        /// </summary>
        ValroVan,

        /// <summary>
        /// The accession web collab server instance.
        /// </summary>
        AWC,

        /// <summary>
        /// The vidyo server instance.
        /// </summary>
        VIDYO
    }
}
