/*
 * Drives the contacts panel. It wraps the provider's contact hierarchy in a collection of row view
 * models, sorts it with a member comparer and filters it by search text. Changing FilterText
 * refreshes the view, which calls ApplyFilter for each top-level row. Groups receive the text and
 * filter their own children, and a group stays only while something in it matches. A
 * RefreshContactsViewMessage triggers the same refresh on the UI thread. CollapseAll closes the
 * visible top-level groups and broadcasts a collapse message.
 */
namespace Elderix.Communicator.Views.ViewModels
{
    using System;
    using System.Linq;
    using System.Windows.Data;
    using System.Windows.Input;

    using GalaSoft.MvvmLight.Command;
    using GalaSoft.MvvmLight.Messaging;
    using GalaSoft.MvvmLight.Threading;

    using Elderix.Communicator.Collections;
    using Elderix.Communicator.DataProviders;
    using Elderix.Communicator.ExtensionMethods;
    using Elderix.Communicator.Messaging;
    using Elderix.Communicator.Models;
    using Elderix.Communicator.Settings;
    using Elderix.Communicator.Views.Messaging;
    using Elderix.Communicator.WebServices;
    using SyriFen.DesktopAssistant.PIM;

    /// <summary>
    /// The contacts panel: the contact groups (personal, corporate, address books) and their
    /// contacts as a tree, filtered by the search text.
    /// </summary>
    public class ContactsViewViewModel : WindowViewModel
    {
        private readonly IApplicationSettings applicationSettings;
        private readonly IContactsProvider contactsProvider;
        private readonly IPIMService pimService;
        private readonly IWebServicesService webServicesService;
        private readonly ListCollectionView groupsView;
        private string filterText;
        private IContactGroupMemberViewModel selectedItem;
        private ICommand collapseAllCommand;
        private ICommand clearFilterCommand;

        public ContactsViewViewModel(IApplicationSettings applicationSettings, IContactsProvider contactsProvider, IPIMService pimService, IWebServicesService webServicesService, IContactActions contactActions, bool isTearOffWindow)
        {
            this.applicationSettings = applicationSettings;
            this.contactsProvider = contactsProvider;
            this.pimService = pimService;
            this.webServicesService = webServicesService;
            this.ContactActions = contactActions;
            this.IsTearOffWindow = isTearOffWindow;

            // Each member of the provider's hierarchy becomes a row through the group factory;
            // top-level rows are created with a null parent, so they are roots.
            this.groupsView = new ListCollectionView(new ReadOnlyLinkedCollection<IContactGroupMember, IContactGroupMemberViewModel>(
                this.contactsProvider.ContactHierarchy,
                member => ContactGroupViewModel.CreateContactGroupMemberViewModel(this.applicationSettings, this.contactsProvider, this.pimService, this.webServicesService, null, member, isTearOffWindow, true)));
            // Sort and filter are set on the view itself; the wrapped collection keeps the
            // provider's order.
            this.groupsView.CustomSort = new ContactGroupMemberViewModelComparer();
            this.groupsView.Filter = this.ApplyFilter;

            // CheckBeginInvokeOnUI runs the refresh at once on the UI thread and queues it there
            // otherwise, because the collection view belongs to the UI thread.
            Messenger.Default.ThreadSafeRegister<RefreshContactsViewMessage>(this, m => DispatcherHelper.CheckBeginInvokeOnUI(this.groupsView.Refresh));
        }

        public bool IsTearOffWindow { get; private set; }

        public IContactActions ContactActions { get; private set; }

        /// <summary>
        /// Gets the top level of the contact tree.
        /// </summary>
        public ListCollectionView ContactGroups
        {
            get { return this.groupsView; }
        }

        public IContactGroupMemberViewModel SelectedItem
        {
            get { return this.selectedItem; }
            set { this.Set(() => this.SelectedItem, ref this.selectedItem, value); }
        }

        /// <summary>
        /// Gets the contact of the selected row, if a contact row is selected.
        /// </summary>
        public IContact SelectedContact
        {
            // Null when nothing is selected or the selected row is a group, since a group's
            // UnderlyingObject is not an IContact.
            get { return this.selectedItem != null ? this.selectedItem.UnderlyingObject as IContact : null; }
        }

        public string FilterText
        {
            get
            {
                return this.filterText;
            }

            set
            {
                // The change check avoids refreshing the whole tree when the same text is set
                // again.
                if (this.filterText != value)
                {
                    this.filterText = value;
                    this.RaisePropertyChanged("FilterText");
                    // Refresh runs ApplyFilter again for every top-level item.
                    this.groupsView.Refresh();
                }
            }
        }

        public ICommand CollapseAllCommand
        {
            get { return this.collapseAllCommand ?? (this.collapseAllCommand = new RelayCommand(this.CollapseAll)); }
        }

        public ICommand ClearFilterCommand
        {
            // Built once. It can run only while there is filter text, so the clear button is
            // disabled when the box is empty.
            get { return this.clearFilterCommand ?? (this.clearFilterCommand = new RelayCommand(() => this.FilterText = string.Empty, () => !string.IsNullOrEmpty(this.FilterText))); }
        }

        /// <summary>
        /// Passes the filter to each group, which filters its own rows; a group stays when it has
        /// a match or the filter is empty.
        /// </summary>
        private bool ApplyFilter(object item)
        {
            var group = item as ContactGroupViewModel;
            if (group != null)
            {
                // The text is pushed in before Children is tested, so the group has already
                // filtered its rows by the new text.
                group.FilterText = this.filterText;
                // With filter "lee", a group stays if at least one of its rows matches. With an
                // empty filter, every group stays, even an empty one.
                return string.IsNullOrEmpty(this.filterText) || (group.Children != null && !group.Children.IsEmpty);
            }

            var contact = item as ContactViewModel;
            // A contact at top level is matched directly; an item that is neither a group nor a
            // contact is always hidden.
            return contact != null && (string.IsNullOrEmpty(this.filterText) || contact.Matches(this.filterText));
        }

        private void CollapseAll()
        {
            // Enumerating the view yields only rows that pass the current filter, so hidden groups
            // keep their expansion state.
            foreach (var group in this.groupsView.OfType<ContactGroupViewModel>())
            {
                group.IsExpanded = false;
            }

            Messenger.Default.ThreadSafeSend(new CollapseContactGroupMessage());
        }
    }
}
