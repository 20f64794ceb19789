using Elderix.Communicator.Collections;
using Elderix.Communicator.Models;
using System.Runtime.CompilerServices;

namespace Elderix.Communicator.DataProviders
{
    /// <summary>
    /// Interface to use of LaunchPad provider component.
    /// </summary>
    public interface ILaunchPadProvider
    {
        /// <summary>
        /// Gets the collection of launchpad items in the current account.
        /// </summary>
        ThreadSafeObservableCollection<ILaunchPadMember> LaunchPadItems
        {
            // Does not extend INotifyPropertyChanged; changes arrive only through the collection's
            // own events.
            get;
        }
    }
}
