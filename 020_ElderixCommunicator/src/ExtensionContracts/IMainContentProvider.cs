namespace Elderix.Communicator.ExtensionContracts
{
    using System;

    /// <summary>
    /// A panel of content shown in the main window (and in a tear-off window, as a clone).
    /// </summary>
    public interface IMainContentProvider : ICloneable
    {
        /// <summary>
        /// Gets the id under which the panel's tear-off window is stored.
        /// </summary>
        string ID { get; }
    }
}
