namespace Elderix.Communicator.DataProviders
{
    /// <summary>
    /// Provider component for the IndexingState
    /// </summary>
    public class IndexingStateProvider : DataProviderBase, IIndexingStateProvider
    {
        /// <summary>
        /// Reference to flag that represent if indexing of Contacts is occurring or not
        /// </summary>
        private bool isIndexing;

        /// <summary>
        /// Initializes a new instance of the <see cref="IndexingStateProvider"/> class.
        /// </summary>
        public IndexingStateProvider()
        {
        }

        /// <summary>
        /// Gets or sets a value indicating whether the indexing of contacts is happening or not
        /// </summary>
        public bool IsIndexing
        {
            get
            {
                return this.isIndexing;
            }

            set
            {
                // Raises a notice only on a real change. IIndexingStateProvider does not extend
                // INotifyPropertyChanged, so subscribing needs the concrete type.
                if (this.isIndexing != value)
                {
                    this.isIndexing = value;
                    this.RaisePropertyChanged("IsIndexing");
                }
            }
        }
    }
}
