/*
 * Handles drops onto one quick transfer item by inserting the dropped entry just before it, in the
 * list that holds the item. The base class gets two typed handlers: one moves an existing quick
 * transfer item out of its current list, and one turns a dragged contact into a new item. Both
 * handlers find the target list through Siblings, and both send a save message once the list has
 * changed.
 */
namespace Elderix.Communicator.Views.ViewModels
{
    using System.Linq;
    using System.Windows;

    using GalaSoft.MvvmLight.Messaging;

    using Elderix.Communicator.Collections;
    using Elderix.Communicator.DataProviders;
    using Elderix.Communicator.ExtensionMethods;
    using Elderix.Communicator.Messaging;
    using Elderix.Communicator.Models;
    using Elderix.Windows.Behaviors;

    /// <summary>
    /// Drop target of a quick transfer item: a dropped quick transfer item is moved in front of
    /// it, a dropped contact becomes a new item in front of it, both in the item's own list.
    /// </summary>
    public class QuickTransferItemDropTarget : MultiDropTarget
    {
        private readonly IQuickTransferProvider quickTransferProvider;
        private readonly QuickTransferItem item;

        public QuickTransferItemDropTarget(IQuickTransferProvider quickTransferProvider, QuickTransferItem item)
        {
            this.quickTransferProvider = quickTransferProvider;
            this.item = item;
            this.AddDropTarget(new DropTarget<IQuickTransferItemViewModel>(this.GetQuickTransferItemDropEffects, this.DropQuickTransferItem));
            this.AddDropTarget(new DropTarget<IContactGroupMemberViewModel>(this.GetContactDropEffects, this.DropContact));
        }

        /// <summary>
        /// The list that holds the target item is the provider's top-level list when the item has
        /// no parent; otherwise it is the items of its parent, which is cast to QuickTransferGroup.
        /// </summary>
        private ThreadSafeObservableCollection<IQuickTransferMember> Siblings
        {
            get { return this.item.Parent == null ? this.quickTransferProvider.QuickTransferItems : ((QuickTransferGroup)this.item.Parent).Items; }
        }

        private DragDropEffects GetQuickTransferItemDropEffects(IQuickTransferItemViewModel contentProvider)
        {
            // Dropping an item onto itself is refused because the drop handler removes the item
            // first. IndexOf would then return -1, and Insert would throw.
            return contentProvider.Item != null && contentProvider.Item != this.item ? DragDropEffects.Move : DragDropEffects.None;
        }

        private void DropQuickTransferItem(IQuickTransferItemViewModel contentProvider, DragEventArgs e)
        {
            var dropped = contentProvider.Item;
            var oldList = dropped.Parent == null ? this.quickTransferProvider.QuickTransferItems : ((QuickTransferGroup)dropped.Parent).Items;
            oldList.Remove(dropped);

            // The dropped item is removed before the target's index is read, so the index counts
            // the shortened list. With [A, B, C], dropping C on A removes C, finds A at 0 and
            // gives [C, A, B]. Dropping A on C gives [B, A, C].
            var siblings = this.Siblings;
            dropped.Parent = this.item.Parent;
            siblings.Insert(siblings.IndexOf(this.item), dropped);
            Messenger.Default.ThreadSafeSend(new SaveQuickTransferItemsMessage());
        }

        private DragDropEffects GetContactDropEffects(IContactGroupMemberViewModel contentProvider)
        {
            var contact = contentProvider.UnderlyingObject as IContact;
            // The drop is refused when the dragged object is not an IContact, or when a sibling
            // item already refers to that same contact object. Copy shows that the contact stays
            // where it came from.
            if (contact == null || this.Siblings.Any(m => m is QuickTransferItem && ((QuickTransferItem)m).Contact == contact))
            {
                return DragDropEffects.None;
            }

            return DragDropEffects.Copy;
        }

        private void DropContact(IContactGroupMemberViewModel contentProvider, DragEventArgs e)
        {
            // The cast assumes the dragged object is an IContact, as GetContactDropEffects
            // requires before it allows the drop.
            var contact = (IContact)contentProvider.UnderlyingObject;
            var newItem = new QuickTransferItem(this.quickTransferProvider)
                {
                    Name = ContactViewModelBase.GetDisplayName(contact),
                    Details = contact.DefaultPhone != null ? contact.DefaultPhone.Number : string.Empty,
                    Type = QuickTransferItemType.Contact,
                    TransferType = this.quickTransferProvider.DefaultTransferType,
                    Parent = this.item.Parent
                };
            // A contact of a known type is linked by reference and UUID. Any other contact leaves
            // the new item with just the copied name and number.
            if (contact.ContactType != ContactType.Unknown)
            {
                newItem.Contact = contact;
                newItem.ContactUUID = contact.UUID;
            }

            var siblings = this.Siblings;
            siblings.Insert(siblings.IndexOf(this.item), newItem);
            Messenger.Default.ThreadSafeSend(new SaveQuickTransferItemsMessage());
        }
    }
}
