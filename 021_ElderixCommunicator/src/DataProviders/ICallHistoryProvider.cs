using Elderix.Communicator.Collections;
using Elderix.Communicator.Models;
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace Elderix.Communicator.DataProviders
{
    /// <summary>
    /// Interface to use of Call History provider component.
    /// </summary>
    public interface ICallHistoryProvider : INotifyPropertyChanged
    {
        /// <summary>
        /// Gets and sets the collection of call log entries
        /// </summary>
        ThreadSafeObservableCollection<ICallLogEntry> CallHistory
        {
            get;
        }

        /// <summary>
        /// Gets or sets a value indicating whether the initial call log sync is complete.
        /// </summary>
        bool InitialCallHistorySyncComplete
        {
            get;
            set;
        }

        /// <summary>
        /// Gets the number of missed calls
        /// </summary>
        int NumberOfMissedCalls
        {
            // Read-only here; only CallHistoryProvider can set the count.
            get;
        }
    }
}
