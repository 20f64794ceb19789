/*
 * Internal enum of three index choices, visible only within its assembly.
 */
namespace Elderix.Communicator.Views.ViewModels
{
    internal enum IndexChoice
    {
        IndexOutlook = 0,
        IndexFiles = 1,
        IndexAll = 2
    }
}
