/*
 * Message filter states; All is zero and therefore the default value.
 */
namespace Elderix.Communicator.Views.ViewModels
{
    public enum MessagesFilterState
    {
        All = 0,
        Unread = 1,
        Read = 2
    }
}
