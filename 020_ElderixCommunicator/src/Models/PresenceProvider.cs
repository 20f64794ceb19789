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

        // Names the other parts use.
        Communicator = ElderixRAD,
        COMMUNICATOR = ElderixRAD,
        ElderixMcd = ElderixRAD,
        MiCollab = ElderixRAD,
        Messenger = MSN,
        MicrosoftLCS = LCS,
        MicrosoftOCS = LCS,
        None = Unknown,
        NONE = Unknown,
        INVALID = Unknown,
        CommunicatorAdvanced = 6,
        ECC = 7,
        GTalk = 8,
        Jabber = 9,
        Lync = 10,
        Other = 11,
        Skype = 12,
        UC = 13,
        VOXOX = 14,
        ST4B = 15,
        MicrosoftLync = Lync,
    }
}
