namespace Elderix.Communicator.Views
{
    using Elderix.Communicator.ExtensionContracts;
    using Elderix.Communicator.Views.Interfaces;

    /// <summary>
    /// One of the client's own panels of the main window: its view under an ID. A clone holds a
    /// new view of the panel (ContentBase.CreateView) for a tear-off window.
    /// </summary>
    public class MainContentProvider : IMainContentProvider
    {
        private readonly IViewModelFactory viewModelFactory;

        public MainContentProvider(string id, ContentBase view, IViewModelFactory viewModelFactory)
        {
            this.ID = id;
            this.View = view;
            this.viewModelFactory = viewModelFactory;
        }

        public string ID { get; private set; }

        public ContentBase View { get; private set; }

        public object Clone()
        {
            return new MainContentProvider(this.ID, this.View.CreateView(this.viewModelFactory), this.viewModelFactory);
        }
    }
}
