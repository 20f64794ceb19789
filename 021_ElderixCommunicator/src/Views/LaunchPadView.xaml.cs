namespace Elderix.Communicator.Views
{
    using Elderix.Communicator.Views.Interfaces;

    /// <summary>
    /// The launch pad panel: groups of applications, folders, web addresses and contacts to start
    /// with one click (LaunchPadViewModel); items and groups can be dragged to reorder them.
    /// </summary>
    public partial class LaunchPadView : ContentBase
    {
        public LaunchPadView()
        {
            this.InitializeComponent();
        }

        public override ContentBase CreateView(IViewModelFactory viewModelFactory)
        {
            base.CreateView(viewModelFactory);
            return new LaunchPadView { DataContext = viewModelFactory.CreateLaunchPadViewModel(true) };
        }
    }
}
