namespace Elderix.Communicator.Models
{
    public enum QuickTransferItemType
    {
        /// <summary>
        /// These values are set explicitly, so stored items keep their meaning if the members are
        /// reordered.
        /// </summary>
        Contact = 0,
        FeatureCode = 1,
        Unknown = 2,

        // Names the other parts use.
        SpeedDial = Contact,
        TelephoneNumber = 3,
    }
}
