/*
 * Four line states; Idle is zero, so it is the default value.
 */
namespace Elderix.Communicator.Models
{
    public enum DestinationLineState
    {
        Idle,
        ExtensionInUse,
        OffHook,
        OutOfService,
    }
}
