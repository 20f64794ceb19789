/*
 * A folder collection that can hold child folders, and the three kinds of folder it can be.
 */
namespace Elderix.Communicator.Views.ViewModels
{
    using System.Collections.ObjectModel;

    internal class ContactFolder : ObservableCollection<ContactFolder>
    {
        internal enum ContactFolderTypes
        {
            Personal = 0,
            Corporate = 1,
            Favorite = 2
        }
    }
}
