/*
 * Two comparers sort contact-list view models, and both put group view models before contact view
 * models. Both also order pairs of contacts by DisplayName. The first orders pairs of groups by
 * Name. The second orders them by Order and pushes the recycling group to the end. Any other
 * pairing, or a group whose underlying object isn't a ContactGroup, compares as 0.
 */
using Elderix.Communicator.Models;
using Elderix.Communicator.Views.ViewModels;
using System.Collections;

namespace Elderix.Communicator.Views
{
    public class ContactGroupMemberViewModelComparer : IComparer
    {
        public int Compare(object x, object y)
        {
            if (x is ContactGroupViewModel && y is ContactViewModel)
            {
                return -1;
            }
            else if (x is ContactViewModel && y is ContactGroupViewModel)
            {
                return 1;
            }
            else if (x is ContactGroupViewModel && y is ContactGroupViewModel)
            {
                var xCgvm = ((ContactGroupViewModel)x).UnderlyingObject as ContactGroup;
                var yCgvm = ((ContactGroupViewModel)y).UnderlyingObject as ContactGroup;
                if (xCgvm != null && yCgvm != null)
                {
                    // String CompareTo uses the current culture, so the order of names can change
                    // with the user's locale.
                    return xCgvm.Name.CompareTo(yCgvm.Name);
                }
            }
            else if (x is ContactViewModel && y is ContactViewModel)
            {
                ContactViewModel xcvm = x as ContactViewModel;
                ContactViewModel ycvm = y as ContactViewModel;
                // For example, "Anna" against "Bob" gives a negative result, so Anna sorts first.
                return xcvm.DisplayName.CompareTo(ycvm.DisplayName);
            }
            // Reached for pairings the checks above don't cover, and for groups without a
            // ContactGroup underneath, which then keep no defined order.
            return 0;
        }
    }

    /// <summary>
    /// This comparer differs from the one above only in how it orders two groups.
    /// </summary>
    public class ContactGroupMemberViewModelOrderedGroupComparer : IComparer
    {
        public int Compare(object x, object y)
        {
            if (x is ContactGroupViewModel && y is ContactViewModel)
            {
                return -1;
            }
            else if (x is ContactViewModel && y is ContactGroupViewModel)
            {
                return 1;
            }
            else if (x is ContactGroupViewModel && y is ContactGroupViewModel)
            {
                var xCgvm = ((ContactGroupViewModel)x).UnderlyingObject as ContactGroup;
                var yCgvm = ((ContactGroupViewModel)y).UnderlyingObject as ContactGroup;
                if (xCgvm != null && yCgvm != null)
                {
                    // Recycling group is always placed at the end of the list, otherwise groups sorted by order of creation
                    if (xCgvm.IsRecyclingGroup)
                    {
                        // The x side is checked first, so a recycling x always sorts after y.
                        return 1;
                    }
                    else if (yCgvm.IsRecyclingGroup)
                    {
                        return -1;
                    }
                    else
                    {
                        // For example, Orders 1 and 3 give a negative result, so the group with
                        // Order 1 comes first.
                        return xCgvm.Order.CompareTo(yCgvm.Order);
                    }
                }
            }
            else if (x is ContactViewModel && y is ContactViewModel)
            {
                ContactViewModel xcvm = x as ContactViewModel;
                ContactViewModel ycvm = y as ContactViewModel;
                return xcvm.DisplayName.CompareTo(ycvm.DisplayName);
            }
            return 0;
        }
    }
}
