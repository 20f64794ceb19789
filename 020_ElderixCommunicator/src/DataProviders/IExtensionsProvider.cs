/*
 * Holds the observable collection of main content providers plus a separately settable default
 * provider.
 */
using Elderix.Communicator.Collections;
using Elderix.Communicator.ExtensionContracts;

namespace Elderix.Communicator.DataProviders
{
    public interface IExtensionsProvider
    {
        IMainContentProvider DefaultContentProvider { get; set; }
        ThreadSafeObservableCollection<IMainContentProvider> ContentProviders { get; }
    }
}
