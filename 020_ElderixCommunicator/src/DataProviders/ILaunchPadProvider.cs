/*
 * Exposes the launch pad entries as one shared, get-only thread-safe observable collection.
 */
using Elderix.Communicator.Collections;
using Elderix.Communicator.Models;

namespace Elderix.Communicator.DataProviders
{
    public interface ILaunchPadProvider
    {
        ThreadSafeObservableCollection<ILaunchPadMember> LaunchPadItems { get; }
    }
}
