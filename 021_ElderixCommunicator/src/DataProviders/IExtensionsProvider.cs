namespace Elderix.Communicator.DataProviders
{
    using Elderix.Communicator.Collections;
    using Elderix.Communicator.ExtensionContracts;
    using System.Runtime.CompilerServices;

    /// <summary>
    /// Interface for extension provider
    /// </summary>
    public interface IExtensionsProvider
    {
        /// <summary>
        /// Gets a collection of <see cref="IMainContentProvider"/> representing a collection of
        /// all content provider extensions that were loaded
        /// </summary>
        ThreadSafeObservableCollection<IMainContentProvider> ContentProviders
        {
            // Does not extend INotifyPropertyChanged; DefaultContentProvider notices need the
            // concrete type.
            get;
        }

        /// <summary>
        /// Gets or sets the default extension to be used for content provider.
        /// </summary>
        IMainContentProvider DefaultContentProvider
        {
            get;
            set;
        }
    }
}
