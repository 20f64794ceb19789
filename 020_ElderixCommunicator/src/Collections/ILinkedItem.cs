/*
 * Exposes the object an item wraps, typed only as object.
 */
namespace Elderix.Communicator.Collections
{
    public interface ILinkedItem
    {
        object UnderlyingObject { get; }
    }
}
