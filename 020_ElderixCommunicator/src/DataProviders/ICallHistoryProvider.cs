/*
 * Change-notifying contract for the call log: one shared observable entry collection, an
 * initial-sync-complete flag and a settable missed-call count.
 */
using Elderix.Communicator.Collections;
using Elderix.Communicator.Models;
using System.ComponentModel;

namespace Elderix.Communicator.DataProviders
{
    public interface ICallHistoryProvider : INotifyPropertyChanged
    {
        ThreadSafeObservableCollection<ICallLogEntry> CallHistory { get; }
        bool InitialCallHistorySyncComplete { get; set; }
        int NumberOfMissedCalls { get; set; }
    }
}
