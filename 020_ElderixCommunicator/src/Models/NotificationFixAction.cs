/*
 * Three choices by position: Fix is 0, Selection 1, None 2.
 */
namespace Elderix.Communicator.Models
{
    public enum NotificationFixAction
    {
        Fix,
        Selection,
        None
    }
}
