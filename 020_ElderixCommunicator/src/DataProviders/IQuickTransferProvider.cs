/*
 * Exposes quick-transfer entries in one observable collection, plus a settable default transfer
 * type and IsContactResolutionComplete flag.
 */
using Elderix.Communicator.Collections;
using Elderix.Communicator.Models;

namespace Elderix.Communicator.DataProviders
{
    public interface IQuickTransferProvider
    {
        ThreadSafeObservableCollection<IQuickTransferMember> QuickTransferItems { get; }
        ButtonItems DefaultTransferType { get; set; }
        bool IsContactResolutionComplete { get; set; }
    }
}
