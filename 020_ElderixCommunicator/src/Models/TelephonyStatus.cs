/*
 * Numbered 0 to 7 by position; inserting a member shifts later values.
 */
namespace Elderix.Communicator.Models
{
    public enum TelephonyStatus
    {
        OnHook,
        OffHook,
        Dnd,
        Offline,
        Unknown,
        Forwarded,
        Ringing,
        AutoAnswer
    }
}
