namespace Elderix.Communicator.Settings
{
    /// <summary>
    /// NotSpecified is 0, the default value of the enum; the other members follow as 1 to 6 in
    /// declaration order.
    /// </summary>
    public enum WellKnownObject
    {
        NotSpecified = 0,
        ViewSource,
        UnderlyingSource,
        NativeObject,
        RootFolder,
        PrimaryFolder,
        DefaultFolder,
        /// <summary>The contacts of dropped data: the dropped objects themselves.</summary>
        Contacts = NativeObject,
    };
}
