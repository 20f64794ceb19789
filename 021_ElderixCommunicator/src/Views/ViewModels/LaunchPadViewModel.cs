/*
 * Presents the launch pad's top-level members through a sorted view that wraps each model in a
 * view model, and turns commands into changes to the underlying lists. Launch calls a contact or
 * hands the item's details to the shell. Adding and editing go through the launch pad item details
 * dialog, and its values are copied back with CopyDetails only when it returns true. Each add,
 * edit and delete is followed by a SaveLaunchPadItemsMessage.
 */
namespace Elderix.Communicator.Views.ViewModels
{
    using System;
    using System.Diagnostics;
    using System.Linq;
    using System.Windows.Data;
    using System.Windows.Input;

    using Common.Logging;
    using GalaSoft.MvvmLight.Command;
    using GalaSoft.MvvmLight.Messaging;

    using Elderix.Communicator.Collections;
    using Elderix.Communicator.DataProviders;
    using Elderix.Communicator.ExtensionMethods;
    using Elderix.Communicator.Messaging;
    using Elderix.Communicator.Models;
    using SyriFen.Library;

    /// <summary>
    /// The launch pad panel: groups and items (applications, folders, web pages, contacts) that
    /// the user starts with one click. Items are added and edited in the launch pad item window.
    /// </summary>
    public class LaunchPadViewModel : WindowViewModel
    {
        private readonly ILog logger = LogManager.GetLogger<LaunchPadViewModel>();
        private readonly IContactsProvider contactsProvider;
        private readonly ILaunchPadProvider launchPadProvider;
        private readonly IContactActions contactActions;
        private readonly IDialogFactory dialogFactory;
        private readonly IViewModelFactory viewModelFactory;
        private readonly ListCollectionView itemsView;
        private ICommand launchCommand;
        private ICommand addGroupCommand;
        private ICommand addItemCommand;
        private ICommand editItemCommand;
        private ICommand deleteCommand;

        public LaunchPadViewModel(IContactsProvider contactsProvider, ILaunchPadProvider launchPadProvider, IContactActions contactActions, IDialogFactory dialogFactory, IViewModelFactory viewModelFactory, bool isTearOffWindow)
        {
            this.contactsProvider = contactsProvider;
            this.launchPadProvider = launchPadProvider;
            this.contactActions = contactActions;
            this.dialogFactory = dialogFactory;
            this.viewModelFactory = viewModelFactory;
            this.IsTearOffWindow = isTearOffWindow;

            // Wraps the provider's LaunchPadItems and creates each member's view model through the
            // factory, passing along the tear-off flag.
            this.itemsView = new ListCollectionView(new ReadOnlyLinkedCollection<ILaunchPadMember, ILaunchPadMemberViewModel>(
                this.launchPadProvider.LaunchPadItems,
                member => LaunchPadMemberViewModelFactory.CreateViewModel(this.contactsProvider, this.launchPadProvider, (ILaunchPadMember)member, isTearOffWindow)));
            // Display order comes from the comparer, not from the order of the underlying list.
            this.itemsView.CustomSort = new LaunchPadMemberViewModelComparer();
        }

        public bool IsTearOffWindow { get; private set; }

        public ListCollectionView LaunchPadItems
        {
            get { return this.itemsView; }
        }

        /// <summary>
        /// Gets the command that starts an item: runs the program, opens the folder or page, or
        /// calls the contact.
        /// </summary>
        public ICommand LaunchCommand
        {
            // Launch and edit need a view model that has an item; a null parameter disables them.
            get { return this.launchCommand ?? (this.launchCommand = new RelayCommand<ILaunchPadItemViewModel>(this.Launch, vm => vm != null && vm.Item != null)); }
        }

        public ICommand AddGroupCommand
        {
            get { return this.addGroupCommand ?? (this.addGroupCommand = new RelayCommand(this.AddGroup)); }
        }

        public ICommand AddItemCommand
        {
            get { return this.addItemCommand ?? (this.addItemCommand = new RelayCommand<LaunchPadGroupViewModel>(this.AddItem)); }
        }

        public ICommand EditItemCommand
        {
            get { return this.editItemCommand ?? (this.editItemCommand = new RelayCommand<ILaunchPadItemViewModel>(this.EditItem, vm => vm != null && vm.Item != null)); }
        }

        public ICommand DeleteCommand
        {
            get { return this.deleteCommand ?? (this.deleteCommand = new RelayCommand<ILaunchPadMemberViewModel>(this.Delete, vm => vm != null)); }
        }

        private void Launch(ILaunchPadItemViewModel viewModel)
        {
            var item = viewModel.Item;
            try
            {
                if (item.Type == LaunchPadItemType.Contact)
                {
                    // A contact item first tries to call the contact on its default phone. If that
                    // is not possible it dials the Details text, and with neither available
                    // nothing happens.
                    if (item.Contact != null && this.contactActions.CanCall(item.Contact))
                    {
                        this.contactActions.Call(item.Contact, item.Contact.DefaultPhone, false);
                    }
                    else if (!string.IsNullOrEmpty(item.Details))
                    {
                        this.contactActions.Call(item.Details);
                    }
                }
                else if (!string.IsNullOrEmpty(item.Details))
                {
                    // Process.Start hands the text to the shell, so a program path, a folder or a
                    // web address each opens with its default handler.
                    Process.Start(item.Details);
                }
            }
            catch (Exception ex)
            {
                // Failures are only logged; the user sees no message.
                this.logger.Error("Starting the launch pad item " + item.Name + " failed.", ex);
            }
        }

        private void AddGroup()
        {
            // Each group gets a new GUID string and a localized default name, and is appended at
            // the top level.
            var group = new LaunchPadGroup(this.launchPadProvider, Guid.NewGuid().ToString(), LocalizationHelper.FindString("LaunchPadNewGroupName"));
            this.launchPadProvider.LaunchPadItems.Add(group);
            Messenger.Default.ThreadSafeSend(new SaveLaunchPadItemsMessage());
        }

        private void AddItem(LaunchPadGroupViewModel groupViewModel)
        {
            var details = this.viewModelFactory.CreateViewModel<LaunchPadItemDetailsViewModel>();
            details.IsExistingItem = false;
            // New items start with the contact type preselected.
            details.ItemType = LaunchPadItemType.Contact;
            // ShowDialog returns a nullable result. Anything other than true, including null,
            // counts as cancel.
            if (this.dialogFactory.ShowDialog("LaunchPadItemDetails", details) != true)
            {
                return;
            }

            // Without a group view model the item goes to the top level. Parent is set before the
            // item enters a list.
            var group = groupViewModel != null ? groupViewModel.Group : null;
            var item = new LaunchPadItem(this.launchPadProvider) { Parent = group };
            CopyDetails(details, item);
            if (group != null)
            {
                group.Items.Add(item);
            }
            else
            {
                this.launchPadProvider.LaunchPadItems.Add(item);
            }

            Messenger.Default.ThreadSafeSend(new SaveLaunchPadItemsMessage());
        }

        private void EditItem(ILaunchPadItemViewModel viewModel)
        {
            var item = viewModel.Item;
            var details = this.viewModelFactory.CreateViewModel<LaunchPadItemDetailsViewModel>();
            details.IsExistingItem = true;
            details.ItemType = item.Type;
            // A null name is replaced with empty text, because CopyDetails trims the name.
            details.Name = item.Name ?? string.Empty;
            details.Details = item.Details;
            details.SelectedContact = item.Contact;
            // The item is changed only on true, so a cancelled edit leaves it untouched.
            if (this.dialogFactory.ShowDialog("LaunchPadItemDetails", details) == true)
            {
                CopyDetails(details, item);
                Messenger.Default.ThreadSafeSend(new SaveLaunchPadItemsMessage());
            }
        }

        private void Delete(ILaunchPadMemberViewModel viewModel)
        {
            // Anything whose underlying object is not a LaunchPadMember is ignored.
            var member = viewModel.UnderlyingObject as LaunchPadMember;
            if (member == null)
            {
                return;
            }

            // A member is removed from its group when it has one, otherwise from the top-level
            // list.
            if (member.Parent is LaunchPadGroup)
            {
                ((LaunchPadGroup)member.Parent).Items.Remove(member);
            }
            else
            {
                this.launchPadProvider.LaunchPadItems.Remove(member);
            }

            Messenger.Default.ThreadSafeSend(new SaveLaunchPadItemsMessage());
        }

        private static void CopyDetails(LaunchPadItemDetailsViewModel details, LaunchPadItem item)
        {
            item.Type = details.ItemType;
            item.Name = details.Name.Trim();
            item.Details = details.Details;
            // The contact is cleared for non-contact types, so an item switched to another type
            // keeps no contact.
            item.Contact = details.ItemType == LaunchPadItemType.Contact ? details.SelectedContact : null;
        }
    }
}
