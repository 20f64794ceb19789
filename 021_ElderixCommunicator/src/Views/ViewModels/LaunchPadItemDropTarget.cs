/*
 * Registers two drop handlers on one launch pad item, one for dragged launch pad items and one for
 * dragged contacts. Each handler has a check that picks the drag effect. Both handlers work on the
 * list that holds the target item, which is either the top-level launch pad list or its group's
 * items. Both insert in front of the target and then send a save message.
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
    /// Drop target of a launch pad item: a dropped launch pad item is moved in front of it, a
    /// dropped contact becomes a new item in front of it, both in the item's own list.
    /// </summary>
    public class LaunchPadItemDropTarget : MultiDropTarget
    {
        private readonly ILaunchPadProvider launchPadProvider;
        private readonly LaunchPadItem item;

        public LaunchPadItemDropTarget(ILaunchPadProvider launchPadProvider, LaunchPadItem item)
        {
            this.launchPadProvider = launchPadProvider;
            this.item = item;
            this.AddDropTarget(new DropTarget<ILaunchPadItemViewModel>(this.GetLaunchPadItemDropEffects, this.DropLaunchPadItem));
            this.AddDropTarget(new DropTarget<IContactGroupMemberViewModel>(this.GetContactDropEffects, this.DropContact));
        }

        private ThreadSafeObservableCollection<ILaunchPadMember> Siblings
        {
            // Parent is cast to LaunchPadGroup, so any non-null parent has to be a group.
            get { return this.item.Parent == null ? this.launchPadProvider.LaunchPadItems : ((LaunchPadGroup)this.item.Parent).Items; }
        }

        private DragDropEffects GetLaunchPadItemDropEffects(ILaunchPadItemViewModel contentProvider)
        {
            // Dropping an item onto itself is refused.
            return contentProvider.Item != null && contentProvider.Item != this.item ? DragDropEffects.Move : DragDropEffects.None;
        }

        private void DropLaunchPadItem(ILaunchPadItemViewModel contentProvider, DragEventArgs e)
        {
            var dropped = contentProvider.Item;
            var oldList = dropped.Parent == null ? this.launchPadProvider.LaunchPadItems : ((LaunchPadGroup)dropped.Parent).Items;
            // Removing first matters when both items share a list. In [A, B, C], dropping A onto C
            // first removes A to give [B, C]. IndexOf(C) is then 1, and inserting there gives [B,
            // A, C].
            oldList.Remove(dropped);

            var siblings = this.Siblings;
            // The moved item now belongs to the target's group, or to the top level.
            dropped.Parent = this.item.Parent;
            siblings.Insert(siblings.IndexOf(this.item), dropped);
            Messenger.Default.ThreadSafeSend(new SaveLaunchPadItemsMessage());
        }

        private DragDropEffects GetContactDropEffects(IContactGroupMemberViewModel contentProvider)
        {
            var contact = contentProvider.UnderlyingObject as IContact;
            // A contact already held by an item in this list, compared by reference, is refused so
            // it is not added twice.
            if (contact == null || this.Siblings.Any(m => m is LaunchPadItem && ((LaunchPadItem)m).Contact == contact))
            {
                return DragDropEffects.None;
            }

            return DragDropEffects.Copy;
        }

        private void DropContact(IContactGroupMemberViewModel contentProvider, DragEventArgs e)
        {
            var contact = (IContact)contentProvider.UnderlyingObject;
            // Details gets the default phone number, or empty text when the contact has none.
            var newItem = new LaunchPadItem(this.launchPadProvider)
                {
                    Name = ContactViewModelBase.GetDisplayName(contact),
                    Details = contact.DefaultPhone != null ? contact.DefaultPhone.Number : string.Empty,
                    Type = LaunchPadItemType.Contact,
                    Contact = contact,
                    Parent = this.item.Parent
                };
            var siblings = this.Siblings;
            siblings.Insert(siblings.IndexOf(this.item), newItem);
            Messenger.Default.ThreadSafeSend(new SaveLaunchPadItemsMessage());
        }
    }
}
