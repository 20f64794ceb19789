namespace Elderix.Communicator.Views
{
    using System.Windows;
    using Elderix.Communicator.Views.Interfaces;
    using Elderix.Communicator.Views.ViewModels;

    /// <summary>
    /// The contacts panel: the contact groups and their contacts (ContactsViewViewModel).
    /// </summary>
    public partial class ContactsView : ContentBase
    {
        public ContactsView()
        {
            this.InitializeComponent();
        }

        public override ContentBase CreateView(IViewModelFactory viewModelFactory)
        {
            base.CreateView(viewModelFactory);
            return new ContactsView { DataContext = viewModelFactory.CreateContactsViewViewModel(true) };
        }

        /// <summary>
        /// TreeView.SelectedItem cannot be bound, so the choice is handed to the view model here.
        /// </summary>
        private void HandleSelectedItemChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            var viewModel = this.DataContext as ContactsViewViewModel;
            if (viewModel != null)
            {
                viewModel.SelectedItem = e.NewValue as IContactGroupMemberViewModel;
            }
        }
    }
}
