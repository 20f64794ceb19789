/*
 * Available aliases Idle (1); NotAvailable, EnabledDND and DisabledNoContact are Busy + 1..3,
 * giving 3 to 5.
 */
namespace Elderix.Communicator.Models
{
    public enum VideoStatuses
    {
        Unknown = 0,
        Idle,
        Busy,

        // Names the other parts use.
        Available = Idle,
        NotAvailable = Busy + 1,
        EnabledDND = Busy + 2,
        DisabledNoContact = Busy + 3,
    }
}
