using Elderix.Communicator.Collections;
using Elderix.Communicator.Models;

namespace Elderix.Communicator.Views.ViewModels
{
    /// <summary>
    /// Represents a party in a call.
    /// </summary>
    public interface IDeviceCallPartyViewModel : ILinkedItem
    {
        /// <summary>
        /// Gets the contact of the party (if any).
        /// </summary>
        IContact Contact { get; }

        /// <summary>
        /// Gets the number of the party (if no contact exists)
        /// </summary>
        string Number { get; }
    }
}
