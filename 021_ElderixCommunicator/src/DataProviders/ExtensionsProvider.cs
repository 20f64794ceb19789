namespace Elderix.Communicator.DataProviders
{
    using Elderix.Communicator.Collections;
    using Elderix.Communicator.ExtensionContracts;

    /// <summary>
    /// Implementation of the ExtensionsProvider component
    /// </summary>
    public class ExtensionsProvider : DataProviderBase, IExtensionsProvider
    {
        /// <summary>
        /// Represents the default extension content provider
        /// </summary>
        private IMainContentProvider defaultContentProvider;

        /// <summary>
        /// Collection of loaded content provider extensions
        /// </summary>
        private ThreadSafeObservableCollection<IMainContentProvider> contentProviders = new ThreadSafeObservableCollection<IMainContentProvider>();

        /// <summary>
        /// Initializes a new instance of the <see cref="ExtensionsProvider"/> class.
        /// </summary>
        public ExtensionsProvider()
        {
        }

        /// <summary>
        /// Gets a collection of <see cref="IMainContentProvider"/> representing a collection of
        /// all content provider extensions that were loaded
        /// </summary>
        public ThreadSafeObservableCollection<IMainContentProvider> ContentProviders
        {
            get
            {
                // Holds every loaded content provider extension. Nothing here requires
                // DefaultContentProvider to be one of its members.
                return this.contentProviders;
            }
        }

        /// <summary>
        /// Gets or sets the default extension to be used for content provider.
        /// </summary>
        public IMainContentProvider DefaultContentProvider
        {
            get
            {
                return this.defaultContentProvider;
            }

            set
            {
                // Compares references: assigning the same instance raises nothing, while assigning
                // null is announced as a change.
                if (value != this.defaultContentProvider)
                {
                    this.defaultContentProvider = value;
                    this.RaisePropertyChanged("DefaultContentProvider");
                }
            }
        }
    }
}
