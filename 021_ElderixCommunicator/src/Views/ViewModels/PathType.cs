/*
 * Same two members and values as PathObjectType, yet a distinct type.
 */
namespace Elderix.Communicator.Views.ViewModels
{
    public enum PathType
    {
        Outlook = 0,
        Folder = 1
    }
}
