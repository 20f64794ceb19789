/*
 * These types order and create launch pad view models. The comparer implements the non-generic
 * IComparer, so it works on untyped objects. It places groups before items, sorts members of the
 * same kind by the Order of their underlying member, and treats anything it cannot read as equal.
 * The factory maps a launch pad member to the view model type that matches its class and, for
 * items, its item type. It returns null for anything it does not know.
 */
using System.Collections;
using Elderix.Communicator.DataProviders;
using Elderix.Communicator.Models;
using Elderix.Communicator.Views.ViewModels;

namespace Elderix.Communicator.Views
{
    /// <summary>
    /// Orders launch pad view models with groups ahead of items, then ascending by the Order of
    /// the underlying launch pad member.
    /// </summary>
    public class LaunchPadMemberViewModelComparer : IComparer
    {
        public int Compare(object x, object y)
        {
            var xMember = x as ILaunchPadMemberViewModel;
            var yMember = y as ILaunchPadMemberViewModel;
            // An object that is not a launch pad view model compares equal to everything, so it
            // gets no defined place in the sort.
            if (xMember == null || yMember == null)
            {
                return 0;
            }

            // A group always comes first, whatever the Order values are. For example, a group with
            // Order 5 sorts ahead of an item with Order 1.
            if (x is LaunchPadGroupViewModel && y is ILaunchPadItemViewModel)
            {
                return -1;
            }

            if (x is ILaunchPadItemViewModel && y is LaunchPadGroupViewModel)
            {
                return 1;
            }

            var xOrder = xMember.UnderlyingObject as ILaunchPadMember;
            var yOrder = yMember.UnderlyingObject as ILaunchPadMember;
            // Two groups or two items sort ascending by Order. For example, Orders 2 and 7 give
            // -1. An underlying object that is not an ILaunchPadMember compares equal.
            return xOrder == null || yOrder == null ? 0 : xOrder.Order.CompareTo(yOrder.Order);
        }
    }

    public class LaunchPadMemberViewModelFactory
    {
        /// <summary>
        /// Builds the view model matching the member's concrete type and item type; null for
        /// anything else.
        /// </summary>
        public static ILaunchPadMemberViewModel CreateViewModel(IContactsProvider contactsProvider, ILaunchPadProvider launchPadProvider, ILaunchPadMember member, bool isTearOffWindow)
        {
            // Groups are tested first, by their concrete class. Only a group view model receives
            // the contacts provider and the tear-off window flag.
            if (member is LaunchPadGroup)
            {
                return new LaunchPadGroupViewModel(contactsProvider, launchPadProvider, (LaunchPadGroup)member, isTearOffWindow);
            }

            var item = member as LaunchPadItem;
            if (item == null)
            {
                return null;
            }

            // An item type not listed here returns null, as a non-item member does, so callers
            // must handle a null view model.
            switch (item.Type)
            {
                case LaunchPadItemType.Application:
                    return new LaunchPadItemViewModelApplication(launchPadProvider, item);
                case LaunchPadItemType.Contact:
                    return new LaunchPadItemViewModelContact(launchPadProvider, item);
                case LaunchPadItemType.Folder:
                    return new LaunchPadItemViewModelFolder(launchPadProvider, item);
                case LaunchPadItemType.Url:
                    return new LaunchPadItemViewModelUrl(launchPadProvider, item);
                default:
                    return null;
            }
        }
    }
}
