/*
 * Shared contact view model members: the contact, its image and display name, an image display
 * flag, and text matching.
 */
using Elderix.Communicator.Models;
using System.Windows.Media.Imaging;

namespace Elderix.Communicator.Views.ViewModels
{
    public interface IContactViewModelBase
    {
        IContact Contact { get; }
        BitmapImage ContactImage { get; }
        string DisplayName { get; }
        bool ShowContactImages { get; }
        bool Matches(string searchText);
    }
}
