/*
 * Two path object kinds; the first member is zero and so the default.
 */
namespace Elderix.Communicator.Views.ViewModels
{
    public enum PathObjectType
    {
        Outlook = 0,
        Folder = 1
    }
}
