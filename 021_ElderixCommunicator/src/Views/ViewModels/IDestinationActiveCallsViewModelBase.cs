using Elderix.Communicator.Models;
using System.Collections.ObjectModel;
using System.Windows.Input;

namespace Elderix.Communicator.Views.ViewModels
{
    /// <summary>
    /// Represents a set of calls on a Destination (Client SoftPhone or RBCP phone).
    /// </summary>
    public interface IDestinationActiveCallsViewModelBase
    {
        /// <summary>
        /// Gets the destination that owns this set of calls.
        /// </summary>
        Destination Destination { get; }

        /// <summary>
        /// Gets the view models for the calls on the destination.
        /// </summary>
        ObservableCollection<ActiveCallViewModel> Calls { get; }

        /// <summary>
        /// Gets the destination line that is being observed.
        /// </summary>
        IDestinationLine DestinationLine { get; }

        /// <summary>
        /// Gets a value indicating whether or not the Destination is a Client SoftPhone.
        /// </summary>
        bool IsSoftPhone { get; }

        /// <summary>
        /// Gets the command to start the SoftPhone.
        /// </summary>
        ICommand StartSoftPhoneCommand { get; }
    }
}
