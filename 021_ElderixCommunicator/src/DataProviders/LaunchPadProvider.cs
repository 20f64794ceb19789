namespace Elderix.Communicator.DataProviders
{
    using Elderix.Communicator.Collections;
    using Elderix.Communicator.Models;

    /// <summary>
    /// Implementation of the LaunchPad provider component.
    /// </summary>
    public class LaunchPadProvider : DataProviderBase, ILaunchPadProvider
    {
        /// <summary>
        /// Collection of launchpad related items.
        /// </summary>
        private ThreadSafeObservableCollection<ILaunchPadMember> launchPadItems = new ThreadSafeObservableCollection<ILaunchPadMember>();

        /// <summary>
        /// Initializes a new instance of the <see cref="LaunchPadProvider"/> class.
        /// </summary>
        public LaunchPadProvider()
        {
        }

        /// <summary>
        /// Gets the collection of launchpad items in the current account.
        /// </summary>
        public ThreadSafeObservableCollection<ILaunchPadMember> LaunchPadItems
        {
            get
            {
                // The collection is created once and never replaced, so one subscription sees
                // every later change.
                return this.launchPadItems;
            }
        }
    }
}
