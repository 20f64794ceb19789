namespace Elderix.Communicator.Models
{
    /// <summary>
    /// Represents dial type.
    /// </summary>
    public enum DialType
    {
        /// <summary>
        /// Phone dial type.
        /// </summary>
        Phone,

        /// <summary>
        /// SIP dial type.
        /// </summary>
        SIP,

        // Names the other parts use.
        Number = Phone,
        Extension = SIP + 1,
    }
}
