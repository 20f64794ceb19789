namespace Elderix.Communicator.Models
{
    public enum VidyoAccountType
    {
        /// <summary>
        /// None comes first, so it is the default value.
        /// </summary>
        None,
        User,
        Room,

        // Names the other parts use.
        Service = Room + 1,
    }
}
