/*
 * Button results from custom message boxes; None is zero and therefore the default value.
 */
namespace Elderix.Communicator.Views
{
    public enum ElderixMessageBoxResult
    {
        None = 0,
        Yes = 1,
        No = 2,
        Review = 3,
        Apply = 4,
        Discard = 5,
        Retry = 6,
        Later = 7
    }
}
