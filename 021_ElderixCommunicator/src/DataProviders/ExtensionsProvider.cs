namespace Elderix.Communicator.DataProviders
{
    using GalaSoft.MvvmLight.Messaging;
    using Elderix.Communicator.Collections;
    using Elderix.Communicator.ExtensionContracts;
    using Elderix.Communicator.ExtensionMethods;
    using Elderix.Communicator.Messaging;
    using Elderix.Communicator.Views;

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

        private readonly IViewModelFactory viewModelFactory;

        /// <summary>
        /// Initializes a new instance of the <see cref="ExtensionsProvider"/> class.
        /// </summary>
        public ExtensionsProvider(IViewModelFactory viewModelFactory)
        {
            this.viewModelFactory = viewModelFactory;
            Messenger.Default.ThreadSafeRegister<CredentialsValidatedMessage>(this, this.HandleCredentialsValidated);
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

        /// <summary>
        /// The client's own panels are built once the account is known (their view models read it);
        /// then the main window restores the panels torn off at the last exit.
        /// </summary>
        private void HandleCredentialsValidated(CredentialsValidatedMessage message)
        {
            if (this.contentProviders.Count > 0)
            {
                return;
            }

            this.contentProviders.Add(new MainContentProvider("Contacts", new ContactsView { DataContext = this.viewModelFactory.CreateContactsViewViewModel(false) }, this.viewModelFactory));
            this.contentProviders.Add(new MainContentProvider("LaunchPad", new LaunchPadView { DataContext = this.viewModelFactory.CreateLaunchPadViewModel(false) }, this.viewModelFactory));
            this.contentProviders.Add(new MainContentProvider("ActiveCalls", new ActiveCallsView { DataContext = this.viewModelFactory.CreateActiveCallsViewModel(false) }, this.viewModelFactory));
            this.contentProviders.Add(new MainContentProvider("CallHistory", new CallHistoryView { DataContext = this.viewModelFactory.CreateCallHistoryViewModel(false) }, this.viewModelFactory));
            this.contentProviders.Add(new MainContentProvider("Messages", new MessagesView { DataContext = this.viewModelFactory.CreateMessagesViewModel(false) }, this.viewModelFactory));
            this.contentProviders.Add(new MainContentProvider("ACD", new ACDView { DataContext = this.viewModelFactory.CreateACDViewModel(false) }, this.viewModelFactory));
            Messenger.Default.ThreadSafeSend(new NavigationListLoadedMessage());
        }
    }
}
