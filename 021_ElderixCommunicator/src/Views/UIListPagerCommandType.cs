/*
 * Paging command kinds with fixed values from zero to four.
 */
namespace Elderix.Communicator.Views
{
    public enum UIListPagerCommandType
    {
        FirstPage = 0,
        LastPage = 1,
        PreviousPage = 2,
        NextPage = 3,
        SpecificPage = 4
    }
}
