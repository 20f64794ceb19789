namespace Elderix.Communicator.DataProviders
{
    using Elderix.Communicator.Collections;
    using Elderix.Communicator.Models;

    /// <summary>
    /// Implementation of the QuickTransfer provider component.
    /// </summary>
    public class QuickTransferProvider : DataProviderBase, IQuickTransferProvider
    {
        /// <summary>
        /// Collection of quickTransfer related items.
        /// </summary>
        private ThreadSafeObservableCollection<IQuickTransferMember> quickTransferItems = new ThreadSafeObservableCollection<IQuickTransferMember>();

        /// <summary>
        /// Initializes a new instance of the <see cref="QuickTransferProvider"/> class.
        /// </summary>
        public QuickTransferProvider()
        {
        }

        /// <summary>
        /// Gets the collection of quick transfer items in the current account.
        /// </summary>
        public ThreadSafeObservableCollection<IQuickTransferMember> QuickTransferItems
        {
            get
            {
                // The collection is created once and never replaced. DefaultTransferType and
                // IsContactResolutionComplete are plain auto-properties that raise no change
                // notice, so bound views will not refresh when they change.
                return this.quickTransferItems;
            }
        }

        /// <summary>
        /// Gets or sets the default transfer method for blind transfer from server.
        /// </summary>
        public ButtonItems DefaultTransferType { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether contact resolution is complete.
        /// </summary>
        public bool IsContactResolutionComplete { get; set; }
    }
}
