namespace Elderix.Communicator.Models
{
    /// <summary>
    /// Enum notifies what kind of IM Provider has send the status
    /// </summary>
    public enum PresenceProvider
    {
        /// <summary>
        /// Unknown is -1, so MSN starts at 0 and lines up with IMAddressType.MSN = 1 offset by one.
        /// </summary>
        Unknown = -1,
        MSN,
        LCS,
        ElderixRAD,
        Collaboration,
        SIP,
        FederatedContact,
    }
}
