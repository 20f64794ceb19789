/*
 * Lower-case states numbered 0 to 6 by position, idle first.
 */
namespace Elderix.Communicator.Models
{
    public enum ServerTelephonyStatus
    {
        idle,
        offline,
        offHook,
        ringing,
        in_a_call,
        dnd,
        unknown,
    }
}
