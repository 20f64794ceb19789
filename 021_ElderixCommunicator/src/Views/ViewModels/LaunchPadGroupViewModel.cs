/*
 * Wraps a LaunchPadGroup model for display and keeps a sorted view of child view models built from
 * the group's Items. It listens to the model through a weak PropertyChanged subscription: a change
 * to Items rebuilds the child view, and a change to Name or to either expansion flag sends a
 * SaveLaunchPadItemsMessage. Drag and drop can bring in contacts, launch pad items and other
 * groups. A group dropped on the detail area becomes a child of this group, and one dropped on the
 * header becomes a sibling inserted at this group's Order. Each accepted drop that changes the
 * tree also sends the save message. Expansion state is stored separately for tear-off windows and
 * for the main window.
 */
namespace Elderix.Communicator.Views.ViewModels
{
    using System;
    using System.Linq;
    using System.Windows;
    using System.Windows.Data;
    using Common.Logging;
    using ExtensionMethods;
    using GalaSoft.MvvmLight;
    using GalaSoft.MvvmLight.Messaging;
    using GalaSoft.MvvmLight.Threading;
    using Elderix.Communicator.Collections;
    using Elderix.Communicator.DataProviders;
    using Elderix.Communicator.Messaging;
    using Elderix.Communicator.Models;
    using Elderix.Windows.Behaviors;
    using SyriFen.Library;

    public class LaunchPadGroupViewModel : ViewModelBase, ILaunchPadMemberViewModel, ILinkedItem, System.ComponentModel.IDataErrorInfo, IWeakEventListener
    {
        /// <summary>
        /// Passed on to every child view model created by the factory in
        /// RelinkLaunchPadItemsCollection.
        /// </summary>
        private readonly IContactsProvider contactsProvider;
        private readonly ILaunchPadProvider launchPadProvider;
        private readonly ILog logger = LogManager.GetLogger<LaunchPadGroupViewModel>();
        /// <summary>
        /// The wrapped model; it is also the event source checked in ReceiveWeakEvent.
        /// </summary>
        private LaunchPadGroup group;
        private bool isInEditMode;
        /// <summary>
        /// Rebuilt on each relink; Cleanup and FindGroupViewModel read whichever instance is
        /// current.
        /// </summary>
        private ReadOnlyLinkedCollection<ILaunchPadMember, ILaunchPadMemberViewModel> launchPadItemsCollection;
        private ListCollectionView launchPadItemsView;
        private bool isExpanded;

        /// <summary>
        /// Subscribes to the model first, then wires drag/drop, then builds the child view.
        /// IsExpanded is set last, after the child view exists.
        /// </summary>
        public LaunchPadGroupViewModel(IContactsProvider contactsProvider, ILaunchPadProvider launchPadProvider, LaunchPadGroup group, bool isTearOffWindow)
        {
            this.contactsProvider = contactsProvider;
            this.launchPadProvider = launchPadProvider;
            this.group = group;
            this.IsTearOffWindow = isTearOffWindow;

            // An empty property name subscribes to every property change, and the weak manager
            // keeps the model from holding this view model alive.
            System.ComponentModel.PropertyChangedEventManager.AddListener(this.group, this, string.Empty);

            this.ContentProviderDragSource = new DragSource<LaunchPadGroupViewModel>(this.GetContentProviderSupportedDragEffects, this.GetContentProviderData, this.GiveContentProviderFeedback, this.QueryContentProviderContinueDrag, this.ContentProviderDropCompleted);

            // Detail drops nest things inside this group: contacts become new items, items and
            // groups are moved in.
            var detailDropTarget = new MultiDropTarget();
            detailDropTarget.AddDropTarget(new DropTarget<IContactGroupMemberViewModel>(this.GetContactGroupMemberDropEffects, this.DropContactGroupMember));
            detailDropTarget.AddDropTarget(new DropTarget<ILaunchPadItemViewModel>(this.GetLaunchPadItemDropEffects, this.DropLaunchPadItem));
            detailDropTarget.AddDropTarget(new DropTarget<LaunchPadGroupViewModel>(this.GetLaunchPadGroupDetailDropEffects, this.DropLaunchPadGroupOnDetail));
            this.ContentProviderDetailDropTarget = detailDropTarget;

            // Header drops treat contacts and items like detail drops, but a group dropped here is
            // placed next to this group rather than inside it.
            var headerDropTarget = new MultiDropTarget();
            headerDropTarget.AddDropTarget(new DropTarget<IContactGroupMemberViewModel>(this.GetContactGroupMemberDropEffects, this.DropContactGroupMember));
            headerDropTarget.AddDropTarget(new DropTarget<ILaunchPadItemViewModel>(this.GetLaunchPadItemDropEffects, this.DropLaunchPadItem));
            headerDropTarget.AddDropTarget(new DropTarget<LaunchPadGroupViewModel>(this.GetLaunchPadGroupHeaderDropEffects, this.DropLaunchPadGroupOnHeader));
            this.ContentProviderHeaderDropTarget = headerDropTarget;

            this.RelinkLaunchPadItemsCollection();

            // Reads the flag that matches the window kind; with no Group the value is false, so
            // the setter does not run.
            this.IsExpanded = (this.Group != null) && (this.IsTearOffWindow ? this.Group.IsExpandedTearOffWindow : this.Group.IsExpanded);
        }

        public IDragSource ContentProviderDragSource { get; private set; }

        public IDropTarget ContentProviderDetailDropTarget { get; private set; }

        public IDropTarget ContentProviderHeaderDropTarget { get; private set; }

        /// <summary>
        /// Object-level validation always reports no error; per-field checks are in the indexer.
        /// </summary>
        public string Error
        {
            get { return null; }
        }

        public LaunchPadGroup Group
        {
            get
            {
                return this.group;
            }

            private set
            {
                if (this.group != value)
                {
                    this.group = value;
                    this.RaisePropertyChanged("Group");
                }
            }
        }

        public bool IsInEditMode
        {
            get
            {
                return this.isInEditMode;
            }

            set
            {
                if (this.isInEditMode != value)
                {
                    this.isInEditMode = value;
                    this.RaisePropertyChanged("IsInEditMode");
                }
            }
        }

        public bool IsExpanded
        {
            get
            {
                return this.isExpanded;
            }

            // The value is written back to the model flag for the current window kind. The model's
            // change notification then reaches HandleLaunchPadGroupPropertyChanged, which sends
            // the save message.
            set
            {
                if (this.isExpanded != value)
                {
                    this.isExpanded = value;
                    if (this.IsTearOffWindow)
                    {
                        this.Group.IsExpandedTearOffWindow = this.isExpanded;
                    }
                    else
                    {
                        this.Group.IsExpanded = this.isExpanded;
                    }

                    this.RaisePropertyChanged("IsExpanded");
                }
            }
        }

        /// <summary>
        /// A new view object is returned after every relink, so bindings depend on the
        /// "LaunchPadItems" change notification to pick it up.
        /// </summary>
        public System.ComponentModel.ICollectionView LaunchPadItems
        {
            get { return this.launchPadItemsView; }
        }

        public object UnderlyingObject
        {
            get { return this.Group; }
        }

        /// <summary>
        /// Chooses which model flag IsExpanded reads and writes, and is passed to child view
        /// models.
        /// </summary>
        protected bool IsTearOffWindow { get; set; }

        /// <summary>
        /// Only "Group.Name" is validated: a missing group or an empty name returns the localized
        /// message. Every other name yields null, meaning valid.
        /// </summary>
        public string this[string name]
        {
            get
            {
                string message = null;
                switch (name)
                {
                    case "Group.Name":
                        if ((this.Group == null) || string.IsNullOrEmpty(this.Group.Name))
                        {
                            message = LocalizationHelper.FindString("LaunchPadGroupValidationName");
                        }

                        break;
                }

                return message;
            }
        }

        /// <summary>
        /// Detaches from the model and cascades Cleanup only to nested group view models; item view
        /// models are left untouched.
        /// </summary>
        public override void Cleanup()
        {
            System.ComponentModel.PropertyChangedEventManager.RemoveListener(this.group, this, string.Empty);

            var viewModels = this.launchPadItemsCollection.OfType<LaunchPadGroupViewModel>();
            foreach (var viewModel in viewModels)
            {
                if (viewModel != null)
                {
                    viewModel.Cleanup();
                }
            }
        }

        /// <summary>
        /// Searches direct children only, by reference on UnderlyingObject, and returns null if no
        /// child wraps the given object.
        /// </summary>
        public ILaunchPadMemberViewModel FindGroupViewModel(LaunchPadGroup group)
        {
            return this.launchPadItemsCollection.FirstOrDefault(vm => vm.UnderlyingObject == group);
        }

        /// <summary>
        /// Handles only PropertyChanged from the wrapped group; any other source is logged and
        /// reported as unhandled with false.
        /// </summary>
        public virtual bool ReceiveWeakEvent(Type managerType, object sender, EventArgs e)
        {
            if (managerType == typeof(System.ComponentModel.PropertyChangedEventManager) && sender == this.group)
            {
                this.HandleLaunchPadGroupPropertyChanged(sender, (System.ComponentModel.PropertyChangedEventArgs)e);
                return true;
            }
            else
            {
                this.logger.ErrorFormat("Crashing in LaunchPadGroupViewModel.ReceiveWeakEvent ({0},{1})", managerType.Name, sender.GetType().Name);
                return false;
            }
        }

        /// <summary>
        /// Nothing to do after a drag of this group finishes; the drop handlers already changed the
        /// model.
        /// </summary>
        private void ContentProviderDropCompleted(LaunchPadGroupViewModel contentProvider)
        {
        }

        /// <summary>
        /// Only ContactViewModel instances that carry a Contact are accepted. The contact becomes a
        /// new LaunchPadItem holding its display name and default phone number, or an empty string
        /// if it has none.
        /// </summary>
        private void DropContactGroupMember(IContactGroupMemberViewModel contentProvider, DragEventArgs e)
        {
            if (contentProvider is ContactViewModel)
            {
                var contactViewModel = contentProvider as ContactViewModel;
                if ((contactViewModel != null) && (contactViewModel.Contact != null))
                {
                    // Duplicate guard by contact reference; dropping a contact already in this
                    // group changes nothing.
                    var launchPadItem = this.Group.Items.FirstOrDefault(m => (m is LaunchPadItem) && ((LaunchPadItem)m).Contact == contentProvider.UnderlyingObject);
                    if (launchPadItem == null)
                    {
                        launchPadItem = new LaunchPadItem(this.launchPadProvider)
                                            {
                                                Name = ContactViewModelBase.GetDisplayName(contactViewModel.Contact),
                                                Details = contactViewModel.Contact.DefaultPhone != null ? contactViewModel.Contact.DefaultPhone.Number : string.Empty,
                                                Type = LaunchPadItemType.Contact,
                                                Contact = contactViewModel.Contact,
                                                Parent = this.Group
                                            };
                        this.Group.Items.Add(launchPadItem);

                        // Save all changes to the launch pad provider
                        Messenger.Default.ThreadSafeSend(new SaveLaunchPadItemsMessage());
                    }
                }
            }
        }

        private void DropLaunchPadGroupOnDetail(LaunchPadGroupViewModel contentProvider, DragEventArgs e)
        {
            // Skips groups that are already direct children, and skips this group and its
            // ancestors so the tree cannot contain a cycle.
            if ((contentProvider != null) && (contentProvider.Group != null) && !this.Group.Items.Contains(contentProvider.Group) && !this.IsGroupOrAncestorOf(contentProvider.Group))
            {
                var launchPadGroup = contentProvider.Group;
                // Detaches from the current container before Parent is overwritten, because Parent
                // is what identifies that container (null means the provider's root list).
                if (launchPadGroup.Parent == null)
                {
                    this.launchPadProvider.LaunchPadItems.Remove(launchPadGroup);
                }
                else
                {
                    ((LaunchPadGroup)launchPadGroup.Parent).Items.Remove(launchPadGroup);
                }

                launchPadGroup.Parent = this.Group;
                this.Group.Items.Add(launchPadGroup);
                Messenger.Default.ThreadSafeSend(new SaveLaunchPadItemsMessage());
            }
        }

        private void DropLaunchPadGroupOnHeader(LaunchPadGroupViewModel contentProvider, DragEventArgs e)
        {
            // Refuses a drop of this group onto itself and a drop of any ancestor, which would put
            // a group beside its own descendant.
            if ((contentProvider != null) && (contentProvider.Group != null) && (this.Group != null) && (this.Group != contentProvider.Group) && !this.IsGroupOrAncestorOf(contentProvider.Group))
            {
                var launchPadGroup = contentProvider.Group;
                // The list that holds this group: the provider's root list when it has no parent,
                // otherwise the parent group's Items.
                var launchPadItems = this.Group.Parent == null ? this.launchPadProvider.LaunchPadItems : ((LaunchPadGroup)this.Group.Parent).Items;
                if (launchPadGroup.Parent == null)
                {
                    this.launchPadProvider.LaunchPadItems.Remove(launchPadGroup);
                }
                else
                {
                    ((LaunchPadGroup)launchPadGroup.Parent).Items.Remove(launchPadGroup);
                }

                launchPadGroup.Parent = this.Group.Parent;
                // Insertion at this group's Order puts the dropped group in front of it; for
                // example, with this group at Order 2, the dropped group goes in at index 2.
                launchPadItems.Insert(this.Group.Order, launchPadGroup);
                Messenger.Default.ThreadSafeSend(new SaveLaunchPadItemsMessage());
            }
        }

        private void DropLaunchPadItem(ILaunchPadItemViewModel contentProvider, DragEventArgs e)
        {
            // An item already directly in this group is ignored, which matches
            // GetLaunchPadItemDropEffects returning None.
            if ((contentProvider != null) && (contentProvider.Item != null) && !this.Group.Items.Contains(contentProvider.UnderlyingObject))
            {
                var launchPadItem = contentProvider.Item;
                // Same detach-then-reparent order as the group drops: Parent chooses the list to
                // remove from.
                if (launchPadItem.Parent == null)
                {
                    this.launchPadProvider.LaunchPadItems.Remove(launchPadItem);
                }
                else
                {
                    ((LaunchPadGroup)launchPadItem.Parent).Items.Remove(launchPadItem);
                }

                launchPadItem.Parent = this.Group;
                this.Group.Items.Add(launchPadItem);
                Messenger.Default.ThreadSafeSend(new SaveLaunchPadItemsMessage());
            }
        }

        /// <summary>
        /// Copy for a contact not yet in this group; None for null input or an already present
        /// contact, using the same reference test as DropContactGroupMember.
        /// </summary>
        private DragDropEffects GetContactGroupMemberDropEffects(IContactGroupMemberViewModel contentProvider)
        {
            if ((contentProvider != null) && (contentProvider.UnderlyingObject != null))
            {
                var launchPadItem = this.Group.Items.FirstOrDefault(m => (m is LaunchPadItem) && ((LaunchPadItem)m).Contact == contentProvider.UnderlyingObject);
                if (launchPadItem != null)
                {
                    return DragDropEffects.None;
                }

                return DragDropEffects.Copy;
            }

            return DragDropEffects.None;
        }

        private DragDropEffects GetContentProviderSupportedDragEffects(LaunchPadGroupViewModel contentProvider)
        {
            // Any effect is allowed; the drop target's effects callback decides what is shown.
            return DragDropEffects.All;
        }

        private object GetContentProviderData(LaunchPadGroupViewModel contentProvider)
        {
            // The drag payload is the view model itself, which the
            // DropTarget<LaunchPadGroupViewModel> handlers receive.
            return contentProvider;
        }

        private DragDropEffects GetLaunchPadGroupDetailDropEffects(LaunchPadGroupViewModel contentProvider)
        {
            // Move unless the group is already a direct child; the ancestor check is made in
            // DropLaunchPadGroupOnDetail.
            if ((contentProvider != null) && (contentProvider.Group != null) && !this.Group.Items.Contains(contentProvider.Group))
            {
                return DragDropEffects.Move;
            }

            return DragDropEffects.None;
        }

        private DragDropEffects GetLaunchPadGroupHeaderDropEffects(LaunchPadGroupViewModel contentProvider)
        {
            // Move for any group other than this one; the ancestor check is made in
            // DropLaunchPadGroupOnHeader.
            if ((contentProvider != null) && (contentProvider.Group != null) && (this.Group != contentProvider.Group))
            {
                return DragDropEffects.Move;
            }

            return DragDropEffects.None;
        }

        private DragDropEffects GetLaunchPadItemDropEffects(ILaunchPadItemViewModel contentProvider)
        {
            if ((contentProvider != null) && (contentProvider.Item != null) && !this.Group.Items.Contains(contentProvider.UnderlyingObject))
            {
                return DragDropEffects.Move;
            }

            return DragDropEffects.None;
        }

        private void GiveContentProviderFeedback(LaunchPadGroupViewModel contentProvider, GiveFeedbackEventArgs e)
        {
        }

        /// <summary>
        /// An empty property name means all properties changed, so both the relink and the save run
        /// in that case.
        /// </summary>
        private void HandleLaunchPadGroupPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (string.IsNullOrEmpty(e.PropertyName) || e.PropertyName == "Items")
            {
                this.RelinkLaunchPadItemsCollection();
            }

            if (string.IsNullOrEmpty(e.PropertyName) ||
                e.PropertyName == "Name" || 
                e.PropertyName == "IsExpanded" ||
                e.PropertyName == "IsExpandedTearOffWindow")
            {
                // Save any change to the launch pad group to the launch pad provider
                Messenger.Default.ThreadSafeSend(new SaveLaunchPadItemsMessage());
            }
        }

        /// <summary>
        /// Walks up from this group through Parent while it is a LaunchPadGroup. For example, if A
        /// contains B and B contains this group, A returns true; a group outside that chain returns
        /// false.
        /// </summary>
        private bool IsGroupOrAncestorOf(LaunchPadGroup candidate)
        {
            var current = this.Group;
            while (current != null)
            {
                if (object.ReferenceEquals(current, candidate))
                {
                    return true;
                }

                current = current.Parent as LaunchPadGroup;
            }

            return false;
        }

        /// <summary>
        /// A group being dragged leaves edit mode on each continue-drag query.
        /// </summary>
        private void QueryContentProviderContinueDrag(LaunchPadGroupViewModel contentProvider, QueryContinueDragEventArgs e)
        {
            if (contentProvider.IsInEditMode)
            {
                contentProvider.IsInEditMode = false;
            }
        }

        private void RelinkLaunchPadItemsCollection()
        {
            // Runs synchronously on the UI dispatcher because the ListCollectionView has thread
            // affinity, while the model change that triggers a relink may be raised on another
            // thread.
            DispatcherHelper.UIDispatcher.Invoke(() =>
                {
                    // The factory wraps each model member in the view model matching its kind and
                    // passes on this window's tear-off setting.
                    this.launchPadItemsCollection = new ReadOnlyLinkedCollection<ILaunchPadMember, ILaunchPadMemberViewModel>(
                        this.group.Items,
                        (launchPadItem) => LaunchPadMemberViewModelFactory.CreateViewModel(this.contactsProvider, this.launchPadProvider, (ILaunchPadMember)launchPadItem, this.IsTearOffWindow));

                    this.launchPadItemsView = new ListCollectionView(this.launchPadItemsCollection);
                    // CustomSort sets the order of the view; the underlying collection keeps the
                    // model's order.
                    this.launchPadItemsView.CustomSort = new LaunchPadMemberViewModelComparer();
                    this.RaisePropertyChanged("LaunchPadItems");
                });
        }
    }
}
