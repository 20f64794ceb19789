namespace Elderix.Communicator.DataProviders
{
    using Elderix.Communicator.Collections;
    using Elderix.Communicator.Models;

    /// <summary>
    /// Implementation of the Call History provider component.
    /// </summary>
    public class CallHistoryProvider : DataProviderBase, ICallHistoryProvider
    {
        /// <summary>
        /// Tracks if call history sync is complete
        /// This is used for pop up if the user tries to use voice message via
        /// phone access when call log sync is still busy. Once the call log isn't
        /// busy with syncing this will get set to true.
        /// </summary>
        private bool initialCallHistorySyncComplete;

        /// <summary>
        /// Number off missed calls
        /// </summary>
        private int numberOfMissedCalls;

        /// <summary>
        /// Instance of  <see cref="ThreadSafeObservableCollection{ICallLogEntry}"/> representing the call history for this account, both missed and answered.
        /// </summary>
        private ThreadSafeObservableCollection<ICallLogEntry> callHistory = new ThreadSafeObservableCollection<ICallLogEntry>();

        /// <summary>
        /// Initializes a new instance of the <see cref="CallHistoryProvider"/> class.
        /// </summary>
        public CallHistoryProvider()
        {
        }

        /// <summary>
        /// Gets and sets the collection of call log entries
        /// </summary>
        public ThreadSafeObservableCollection<ICallLogEntry> CallHistory
        {
            get
            {
                // The same list serves for the life of the provider and holds both missed and
                // answered entries. NumberOfMissedCalls is a separate counter, not computed from
                // this list, so whoever changes the list must keep the count in step.
                return this.callHistory;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the call log has synced from server
        /// the first time
        /// </summary>
        public bool InitialCallHistorySyncComplete
        {
            get
            {
                return this.initialCallHistorySyncComplete;
            }

            set
            {
                // Raises a notice only on change, so setting true twice raises one notice. Any
                // holder of the interface may set it.
                if (this.initialCallHistorySyncComplete != value)
                {
                    this.initialCallHistorySyncComplete = value;
                    this.RaisePropertyChanged("InitialCallHistorySyncComplete");
                }
            }
        }

        /// <summary>
        /// Gets and sets the number of missed calls
        /// </summary>
        public int NumberOfMissedCalls
        {
            get
            {
                return this.numberOfMissedCalls;
            }

            set
            {
                // Only the concrete class can set the count; ICallHistoryProvider exposes it
                // read-only.
                if (this.numberOfMissedCalls != value)
                {
                    this.numberOfMissedCalls = value;
                    this.RaisePropertyChanged("NumberOfMissedCalls");
                }
            }
        }
    }
}
