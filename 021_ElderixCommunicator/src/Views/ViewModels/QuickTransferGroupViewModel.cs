namespace Elderix.Communicator.Views.ViewModels
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Linq;
    using System.Windows;
    using System.Windows.Data;

    using Common.Logging;
    using GalaSoft.MvvmLight;
    using GalaSoft.MvvmLight.Messaging;
    using GalaSoft.MvvmLight.Threading;
    using Elderix.Communicator.Collections;
    using Elderix.Communicator.DataProviders;
    using Elderix.Communicator.ExtensionMethods;
    using Elderix.Communicator.Messaging;
	using Elderix.Communicator.Models;
    using Elderix.Windows.Behaviors;
    using SyriFen.Library;

    /// <summary>
    /// Group viewmodel.
    /// </summary>
    public class QuickTransferGroupViewModel : ViewModelBase, IQuickTransferMemberViewModel, ILinkedItem, IDataErrorInfo, IWeakEventListener
    {
        /// <summary>
        /// Shared by every group view model. Any group drag that finishes sets it, and the next
        /// group drag clears it as it starts. While it is set, header drops are ignored.
        /// </summary>
        private static bool dropCompleted;

        private readonly Common.Logging.ILog logger = LogManager.GetLogger<QuickTransferGroupViewModel>();

        private readonly IAccountProvider accountProvider;

        private readonly IContactsProvider contactsProvider;

        private readonly IQuickTransferProvider quickTransferProvider;

        private QuickTransferGroup group;
        
        private bool isInEditMode;

        private ReadOnlyLinkedCollection<IQuickTransferMember, IQuickTransferMemberViewModel> quickTransferItemsCollection;

        private ListCollectionView quickTransferItemsView;

        private bool isExpanded;

        /// <summary>
        /// Initializes a new instance of the <see cref="QuickTransferGroupViewModel" /> class.
        /// </summary>
        /// <param name="accountProvider">Account provider object.</param>
        /// <param name="contactsProvider">The contacts provider object.</param>
        /// <param name="quickTransferProvider">The quick transfer items provider.</param>
        /// <param name="group">Quick transfer item group instance.</param>
        /// <param name="isTearOffWindow">Is this being used in the tear off window.</param>
        public QuickTransferGroupViewModel(IAccountProvider accountProvider, IContactsProvider contactsProvider, IQuickTransferProvider quickTransferProvider, QuickTransferGroup group, bool isTearOffWindow)
        {
            this.accountProvider = accountProvider;
            this.contactsProvider = contactsProvider;
            this.quickTransferProvider = quickTransferProvider;
            this.group = group;
            this.IsTearOffWindow = isTearOffWindow;

            // This is a weak subscription to every property of the model (empty name), so the
            // model does not keep this view model alive. Cleanup removes it.
            PropertyChangedEventManager.AddListener(this.group, this, string.Empty);
            this.ContentProviderDragSource = new DragSource<QuickTransferGroupViewModel>(
                GetContentProviderSupportedDragEffects,
                GetContentProviderData,
                GiveContentProviderFeedback,
                QueryContentProviderContinueDrag,
                ContentProviderDropCompleted);

            MultiDropTarget contentProviderDetailDropTarget = new MultiDropTarget();
            contentProviderDetailDropTarget.AddDropTarget(
                new DropTarget<IContactGroupMemberViewModel>(GetContactGroupMemberDropEffects, DropContactGroupMember));
            contentProviderDetailDropTarget.AddDropTarget(
                new DropTarget<IQuickTransferItemViewModel>(GetQuickTransferItemDropEffects, DropQuickTransferItem));
            contentProviderDetailDropTarget.AddDropTarget(
                new DropTarget<QuickTransferGroupViewModel>(GetQuickTransferGroupDetailDropEffects, DropQuickTransferGroupOnDetail));
            this.ContentProviderDetailDropTarget = contentProviderDetailDropTarget;

            MultiDropTarget contentProviderHeaderDropTarget = new MultiDropTarget();
            contentProviderHeaderDropTarget.AddDropTarget(
                new DropTarget<IContactGroupMemberViewModel>(GetContactGroupMemberDropEffects, DropContactGroupMember));
            contentProviderHeaderDropTarget.AddDropTarget(
                new DropTarget<IQuickTransferItemViewModel>(GetQuickTransferItemDropEffects, DropQuickTransferItem));
            contentProviderHeaderDropTarget.AddDropTarget(
                new DropTarget<QuickTransferGroupViewModel>(GetQuickTransferGroupHeaderDropEffects, DropQuickTransferGroupOnHeader));
            this.ContentProviderHeaderDropTarget = contentProviderHeaderDropTarget;

            this.RelinkQuickTransferItemsCollection();

            // When Group is null this assigns false, which equals the default field value. The
            // setter therefore never touches the missing model.
            this.IsExpanded = this.Group != null && (this.IsTearOffWindow ? this.Group.IsExpandedTearOffWindow : this.Group.IsExpanded);
        }

        /// <inheritdoc />
        public IDragSource ContentProviderDragSource { get; private set; }

        /// <inheritdoc />
        public IDropTarget ContentProviderDetailDropTarget { get; private set; }

        /// <inheritdoc />
        public IDropTarget ContentProviderHeaderDropTarget { get; private set; }

        /// <inheritdoc />
        public string Error
        {
            get
            {
                // Null reports no object-level error; validation is per property through the
                // indexer.
                return null;
            }
        }

        /// <summary>
        /// Gets the group.
        /// </summary>
        public QuickTransferGroup Group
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

        /// <summary>
        /// Gets or sets a value indicating whether the system is currently in editing mode.
        /// </summary>
        /// <remarks>
        /// If this is true, drag and drop is disabled since the input has been moved to the edit box.
        /// </remarks>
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

        /// <summary>
        /// Gets or sets a value indicating whether this group is expanded.
        /// </summary>
        public bool IsExpanded
        {
            get
            {
                return this.isExpanded;
            }

            set
            {
                if (this.isExpanded != value)
                {
                    this.isExpanded = value;
                    if (this.IsTearOffWindow)
                    {
                        // The flag is stored per window type. The property-changed handler saves
                        // when the model reports IsExpanded or IsExpandedTearOffWindow.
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

        /// <inheritdoc />
        public ICollectionView QuickTransferItems
        {
            get
            {
                return this.quickTransferItemsView;
            }
        }

        /// <inheritdoc/>
        public object UnderlyingObject
        {
            get
            {
                return this.Group;
            }
        }

        /// <inheritdoc />
        protected bool IsTearOffWindow { get; set; }

        /// <inheritdoc />
        public string this[string name]
        {
            get
            {
                var result = (string)null;
                // The key matches the binding path Group.Name. Any other name returns null,
                // meaning valid.
                if (name == "Group.Name")
                {
                    if (this.Group == null || string.IsNullOrEmpty(this.Group.Name))
                    {
                        result = LocalizationHelper.FindString("QuickTransferGroupValidationName");
                    }
                }

                return result;
            }
        }

        /// <inheritdoc />
        public override void Cleanup()
        {
            PropertyChangedEventManager.RemoveListener(this.group, this, string.Empty);
            // Only nested group view models are cleaned up recursively. Item view models are left
            // as they are.
            IEnumerable<QuickTransferGroupViewModel> allGroups = this.quickTransferItemsCollection.OfType<QuickTransferGroupViewModel>();
            foreach (var group in allGroups)
            {
                if (group != null)
                {
                    group.Cleanup();
                }
            }
        }

        /// <summary>
        /// Searches the entire tree of quick transfer items to find a viewmodel with an underlying object of the passed Group
        /// </summary>
        /// <param name="group">the model of the group we're looking for</param>
        /// <returns>the viewmodel we found, otherwise null</returns>
        public IQuickTransferMemberViewModel FindGroupViewModel(QuickTransferGroup group)
        {
            // The match is by reference and covers direct members only; deeper levels are not
            // visited.
            return this.quickTransferItemsCollection.FirstOrDefault(vm => vm.UnderlyingObject == (object)group);
        }

        /// <inheritdoc />
        public virtual bool ReceiveWeakEvent(Type managerType, object sender, EventArgs e)
        {
            // Only changes from this view model's own model are handled. Anything else is logged
            // and reported as unhandled by returning false.
            if (managerType == typeof(PropertyChangedEventManager) && sender == this.group)
            {
                this.HandleQuickTransferGroupPropertyChanged(sender, (PropertyChangedEventArgs)e);
                return true;
            }

            this.logger.ErrorFormat("Crashing in QuickTransferGroupViewModel.ReceiveWeakEvent ({0},{1})", managerType.Name, sender.GetType().Name);

            return false;
        }

        /// <summary>
        /// Call back to be called when a content provider has completed a drag/drop operation.
        /// </summary>
        /// <param name="contentProvider">Completed drag/drop object.</param>
        private void ContentProviderDropCompleted(QuickTransferGroupViewModel contentProvider)
        {
            this.logger.InfoFormat("Group '{0}' drag/drop operation complete.", this.Group.Name);
            // This sets the shared static flag, which blocks header drops on every group until
            // the next group drag starts.
            dropCompleted = true;
        }

        /// <summary>
        /// Drop call back for drops on the detail.  Triggered by contact viewmodels dropping onto the group.
        /// </summary>
        /// <param name="contentProvider">Contact group member view model.</param>
        /// <param name="e">EventArgs.</param>
        private void DropContactGroupMember(IContactGroupMemberViewModel contentProvider, DragEventArgs e)
        {
            if (contentProvider is ContactViewModel)
            {
                var contactViewModel = contentProvider as ContactViewModel;

                // only create a transfer item for a contact
                if (contactViewModel != null && contactViewModel.Contact != null)
                {
                    // The duplicate test compares contact objects by reference. It matches
                    // GetContactGroupMemberDropEffects, so a contact already in the group shows no
                    // drop effect and adds nothing.
                    var existingItem = this.Group.Items.FirstOrDefault(m => m is QuickTransferItem && ((QuickTransferItem)m).Contact == contentProvider.UnderlyingObject) as QuickTransferItem;

                    if (existingItem == null)
                    {
                        // create quick transfer model entry.
                        QuickTransferItem quickTransferItem = new QuickTransferItem(this.quickTransferProvider);
                        quickTransferItem.Name = ContactViewModelBase.GetDisplayName(contactViewModel.Contact);
                        // A contact without a default phone gets empty details, not null.
                        quickTransferItem.Details = contactViewModel.Contact.DefaultPhone != null ? contactViewModel.Contact.DefaultPhone.Number : string.Empty;
                        quickTransferItem.Type = QuickTransferItemType.Contact;
                        quickTransferItem.TransferType = this.quickTransferProvider.DefaultTransferType;
                        quickTransferItem.Parent = this.Group;

                        var item = quickTransferItem;
                        // Contacts of Unknown type keep only the name and number, with no contact
                        // link. That also means no presence subscription below.
                        if (contactViewModel.Contact != null && contactViewModel.Contact.ContactType != ContactType.Unknown)
                        {
                            item.Contact = contactViewModel.Contact;
                            item.ContactUUID = contactViewModel.Contact.UUID;
                        }

                        // The item is added before the save message so the saved state includes
                        // it.
                        this.Group.Items.Add(item);

                        // tell the system to save these changes.
                        Messenger.Default.ThreadSafeSend(new SaveQuickTransferItemsMessage());

                        // Presence is requested only for entries linked to a contact.
                        if (item.Contact != null)
                        {
                            // Tell the system to instruct the presence service to subscribe for presence for this new contact
                            Messenger.Default.ThreadSafeSend(new SubscribeForPresenceMessage("QuickTransferGroupViewModel.DropContactGroupMember", item.Contact));                            
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Drop call back for drops on the detail.  Triggered by group viewmodels dropping onto the group.
        /// </summary>
        /// <param name="contentProvider">Group member view model.</param>
        /// <param name="e">EventArgs.</param>
        private void DropQuickTransferGroupOnDetail(QuickTransferGroupViewModel contentProvider, DragEventArgs e)
        {
            // This rejects a group that is already a direct child, the group itself, and any
            // ancestor. For example, if A contains B, dropping A onto B fails because IsInGroup
            // walks from B's parent, which is A.
            if (contentProvider != null && contentProvider.Group != null && this.Group != null
                && !this.Group.Items.Contains(contentProvider.Group)
                && this.Group != contentProvider.Group && !this.IsInGroup(contentProvider.Group))
            {
                var movedGroup = contentProvider.Group;

                // Remove the items from the previous collection
                if (movedGroup.Parent == null)
                {
                    // The group is removed from its old container before it is reparented and
                    // added. Otherwise it would sit in two lists at once. Root-level entries are
                    // held by the provider, not by a group.
                    this.quickTransferProvider.QuickTransferItems.Remove(movedGroup);
                }
                else
                {
                    ((QuickTransferGroup)movedGroup.Parent).Items.Remove(movedGroup);
                }

                // Give the item the new parent
                movedGroup.Parent = this.Group;

                // Add the item to its new collection
                this.Group.Items.Add(movedGroup);

                // tell the system to save these changes.
                Messenger.Default.ThreadSafeSend(new SaveQuickTransferItemsMessage());
            }
        }

        /// <summary>
        /// Drop call back for drops on the header.  Triggered by group viewmodels dropping onto the group.
        /// </summary>
        /// <param name="contentProvider">Group member view model.</param>
        /// <param name="e">EventArgs.</param>
        private void DropQuickTransferGroupOnHeader(QuickTransferGroupViewModel contentProvider, DragEventArgs e)
        {
            // Header reordering is skipped while the static drop flag is set. That flag spans all
            // groups, not just this one.
            if (dropCompleted)
            {
                return;
            }

            if (contentProvider != null && contentProvider.Group != null && this.Group != null
                && this.Group != contentProvider.Group && !this.IsInGroup(contentProvider.Group))
            {
                // drag-drop in this case asks us to change the moved group's position using the Order property.
                var movedGroup = contentProvider.Group;
                // The position and the destination list are read before the moved group is
                // removed. Order is used directly as the insert index in the destination list.
                var position = this.Group.Order;
                // Top-level groups have no parent and live in the provider's root list, so that
                // list is the destination for them.
                var items = this.Group.Parent == null ? this.quickTransferProvider.QuickTransferItems : ((QuickTransferGroup)this.Group.Parent).Items;

                // Remove the items from the previous collection
                if (movedGroup.Parent == null)
                {
                    this.quickTransferProvider.QuickTransferItems.Remove(movedGroup);
                }
                else
                {
                    ((QuickTransferGroup)movedGroup.Parent).Items.Remove(movedGroup);
                }

                // Give the item the new parent
                movedGroup.Parent = this.Group.Parent;

                // Add the item to its new collection
                items.Insert(position, movedGroup);

                // tell the system to save these changes.
                Messenger.Default.ThreadSafeSend(new SaveQuickTransferItemsMessage());
            }
        }

        /// <summary>
        /// Drop call back for drops on the detail.  Triggered by quick transfer item viewmodels dropping onto the group.
        /// </summary>
        /// <param name="contentProvider">Quick transfer item member view model.</param>
        /// <param name="e">EventArgs.</param>
        private void DropQuickTransferItem(IQuickTransferItemViewModel contentProvider, DragEventArgs e)
        {
            // An item that is already a direct member is ignored. Items can come from the root
            // list or from any other group.
            if (contentProvider != null && contentProvider.Item != null && !this.Group.Items.Contains(contentProvider.UnderlyingObject))
            {
                var item = contentProvider.Item;

                // Remove the items from the previous collection
                if (item.Parent == null)
                {
                    this.quickTransferProvider.QuickTransferItems.Remove(item);
                }
                else
                {
                    ((QuickTransferGroup)item.Parent).Items.Remove(item);
                }

                // Give the item the new parent
                item.Parent = this.Group;

                // Add the item to its new collection
                this.Group.Items.Add(item);

                // tell the system to save these changes.
                Messenger.Default.ThreadSafeSend(new SaveQuickTransferItemsMessage());
            }
        }

        /// <summary>
        /// Gets the drag drop effects for move operations onto the group.
        /// </summary>
        /// <param name="contentProvider">Could be a contact group member or isn't.</param>
        /// <returns>Drag drop effects.</returns>
        private DragDropEffects GetContactGroupMemberDropEffects(IContactGroupMemberViewModel contentProvider)
        {
            if (contentProvider != null && contentProvider.UnderlyingObject != null)
            {
                var existingItem = this.Group.Items.FirstOrDefault(m => m is QuickTransferItem && ((QuickTransferItem)m).Contact == contentProvider.UnderlyingObject) as QuickTransferItem;

                if (existingItem != null)
                {
                    return DragDropEffects.None;
                }

                // Copy, not Move, because the contact stays in its source list and only a transfer
                // entry is created.
                return DragDropEffects.Copy;
            }

            return DragDropEffects.None;
        }

        /// <summary>
        /// Gets the drag drop effects for move operations.
        /// </summary>
        /// <param name="contentProvider">Could be any QuickNumber.</param>
        /// <returns>Drag and drop effects.</returns>
        private DragDropEffects GetContentProviderSupportedDragEffects(QuickTransferGroupViewModel contentProvider)
        {
            // The source offers every effect; each drop target narrows it to Move, Copy or None.
            return DragDropEffects.All;
        }

        /// <summary>
        /// Returns the data contained in the content provider.
        /// </summary>
        /// <param name="contentProvider">Content provider object being moved.</param>
        /// <returns>Underlying object to be drag and dropped.</returns>
        private object GetContentProviderData(QuickTransferGroupViewModel contentProvider)
        {
            // The view model itself is the drag data, so drop targets typed on
            // QuickTransferGroupViewModel receive it directly.
            return contentProvider;
        }

        /// <summary>
        /// Gets the drag drop effects for move operations onto the group detail area.
        /// </summary>
        /// <param name="contentProvider">Could be a group.</param>
        /// <returns>Drag drop effects.</returns>
        private DragDropEffects GetQuickTransferGroupDetailDropEffects(QuickTransferGroupViewModel contentProvider)
        {
            // These conditions mirror DropQuickTransferGroupOnDetail, so the cursor shows Move
            // only where that drop would act.
            if (contentProvider != null && contentProvider.Group != null
                && !this.Group.Items.Contains(contentProvider.Group)
                && this.Group != contentProvider.Group && !this.IsInGroup(contentProvider.Group))
            {
                return DragDropEffects.Move;
            }

            return DragDropEffects.None;
        }

        /// <summary>
        /// Gets the drag drop effects for move operations onto the group header area.
        /// </summary>
        /// <param name="contentProvider">Could be a group.</param>
        /// <returns>Drag drop effects.</returns>
        private DragDropEffects GetQuickTransferGroupHeaderDropEffects(QuickTransferGroupViewModel contentProvider)
        {
            // Unlike the detail check, this allows a direct child, because a header drop reorders
            // and does not nest.
            if (contentProvider != null && contentProvider.Group != null
                && this.Group != contentProvider.Group && !this.IsInGroup(contentProvider.Group))
            {
                return DragDropEffects.Move;
            }

            return DragDropEffects.None;
        }

        /// <summary>
        /// Helper to see if this group is contained within another group.
        /// </summary>
        /// <param name="droppedGroup">group to check.</param>
        /// <returns>Return true if this group is contained in the group.</returns>
        private bool IsInGroup(QuickTransferGroup droppedGroup)
        {
            // This walks the ancestors only. It starts at the parent, so this group itself never
            // matches; the self case is checked separately.
            for (var item = this.Group.Parent; item != null; item = item.Parent)
            {
                if (item == droppedGroup)
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Gets the drag drop effects for move operations onto the group.
        /// </summary>
        /// <param name="contentProvider">Could be a quick transfer item member or isn't.</param>
        /// <returns>Drag drop effects.</returns>
        private DragDropEffects GetQuickTransferItemDropEffects(IQuickTransferItemViewModel contentProvider)
        {
            if (contentProvider != null && contentProvider.Item != null && !this.Group.Items.Contains(contentProvider.UnderlyingObject))
            {
                return DragDropEffects.Move;
            }

            return DragDropEffects.None;
        }

        /// <summary>
        /// Gives user feed back on what the drop will do.
        /// </summary>
        /// <param name="contentProvider">Content provider object that this drop relates to.</param>
        /// <param name="e">EventArgs instance where effects are set.</param>
        private void GiveContentProviderFeedback(QuickTransferGroupViewModel contentProvider, GiveFeedbackEventArgs e)
        {
        }

        /// <summary>
        /// Reacts to some property changed events.
        /// </summary>
        /// <param name="sender">The model that raised the change event.</param>
        /// <param name="e">This sytem EventArgs instance containing the event data.</param>
        private void HandleQuickTransferGroupPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // if we don't have a property name or it's named "Items", make new viewmodels for all the items.
            if (string.IsNullOrEmpty(e.PropertyName) || e.PropertyName == "Items")
            {
                // An empty property name means all properties may have changed, so the members are
                // rebuilt.
                this.RelinkQuickTransferItemsCollection();
            }

            // persist all changes individually to the DB.
            if (string.IsNullOrEmpty(e.PropertyName) || e.PropertyName == "Name" || e.PropertyName == "IsExpanded" || e.PropertyName == "IsExpandedTearOffWindow")
            {
                // Items changes are not saved here. The drop handlers send their own save message
                // after changing the lists.
                Messenger.Default.ThreadSafeSend(new SaveQuickTransferItemsMessage());
            }
        }

        /// <summary>
        /// Event listener for a drag/drop operation can continue past a point.
        /// </summary>
        /// <param name="contentProvider">Content provider object.</param>
        /// <param name="e">EventArgs object to be used to control the cancellation of a drag/drop operation.</param>
        private void QueryContentProviderContinueDrag(QuickTransferGroupViewModel contentProvider, QueryContinueDragEventArgs e)
        {
            // if we're in editing mode, stop editing mode when we drag/drop.
            if (contentProvider.IsInEditMode)
            {
                // Starting a drag ends edit mode.
                contentProvider.IsInEditMode = false;
                this.logger.InfoFormat("Group '{0}' initializing drag/drop operation.", this.Group.Name);
            }

            // Every drag clears the shared drop flag, in edit mode or not.
            dropCompleted = false;
        }

        /// <summary>
        /// Relink the QuickTransferItemView collection.
        /// </summary>
        private void RelinkQuickTransferItemsCollection()
        {
            // ListCollectionView belongs to the thread that creates it, and model changes may
            // arrive on another thread. Invoke is synchronous, so the notification below fires
            // after the new view exists.
            DispatcherHelper.UIDispatcher.Invoke(() =>
            {
                // Every relink builds a new collection and new member view models. Old ones are
                // replaced, not reused.
                this.quickTransferItemsCollection = new ReadOnlyLinkedCollection<IQuickTransferMember, IQuickTransferMemberViewModel>(
                                                                        this.group.Items,
                                                                        QuickTransferItem => QuickTransferMemberViewModelFactory.CreateViewModel(this.accountProvider, this.contactsProvider, this.quickTransferProvider, QuickTransferItem, this.IsTearOffWindow));
                this.quickTransferItemsView = new ListCollectionView(this.quickTransferItemsCollection);
                // Sorting is applied to the view only; the underlying Items order is unchanged.
                this.quickTransferItemsView.CustomSort = new QuickTransferMemberViewModelComparer();
                // This leaves no current item, so nothing starts out selected.
                this.quickTransferItemsView.MoveCurrentTo(null);
            });

            this.RaisePropertyChanged("QuickTransferItems");
        }
    }
}
