/*
 * A single read-write flag telling whether indexing is in progress.
 */
namespace Elderix.Communicator.DataProviders
{
    public interface IIndexingStateProvider
    {
        bool IsIndexing { get; set; }
    }
}
