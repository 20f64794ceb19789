using System.Runtime.CompilerServices;

namespace Elderix.Communicator.DataProviders
{
    /// <summary>
    /// Interface to use the IndexingState provider component
    /// </summary>
    public interface IIndexingStateProvider
    {
        /// <summary>
        /// Gets or sets a value indicating whether the indexing of contacts is happening or not
        /// </summary>
        bool IsIndexing
        {
            // Change notices reach only code that subscribes through the concrete type.
            get;
            set;
        }
    }
}
