using Elderix.Communicator.Collections;
using Elderix.Communicator.Models;
using System.Runtime.CompilerServices;

namespace Elderix.Communicator.DataProviders
{
    /// <summary>
    /// Interface to use of QuickTransfer provider component.
    /// </summary>
    public interface IQuickTransferProvider
    {
        /// <summary>
        /// Gets the collection of quick transfer items in the current account.
        /// </summary>
        ThreadSafeObservableCollection<IQuickTransferMember> QuickTransferItems
        {
            // This interface does not extend INotifyPropertyChanged, and the implementation raises
            // no notice for its two settable properties.
            get;
        }

        /// <summary>
        /// Gets or sets the default transfer method for blind transfer from server.
        /// </summary>
        ButtonItems DefaultTransferType { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether contact resolution is complete.
        /// </summary>
        bool IsContactResolutionComplete { get; set; }
    }
}
