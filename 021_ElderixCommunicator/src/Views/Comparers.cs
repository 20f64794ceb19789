/*
 * Sorts and builds the view models for quick-transfer members. The comparer puts group view models
 * before item view models and otherwise orders by the Order of the underlying QuickTransferMember.
 * The factory picks a view model class from the model's runtime type and, for items, from its Type
 * value. It returns null when nothing matches.
 */
using Elderix.Communicator.DataProviders;
using Elderix.Communicator.Models;
using Elderix.Communicator.Views.ViewModels;
using System.Collections;

namespace Elderix.Communicator.Views
{
    public class QuickTransferMemberViewModelComparer : IComparer
    {
        public int Compare(object x, object y)
        {
            // The as casts give null for objects that don't implement the interface, so both
            // results are checked before the Order branch uses them.
            IQuickTransferMemberViewModel XQuickTransferMemberVM = x as IQuickTransferMemberViewModel;
            IQuickTransferMemberViewModel YQuickTransferMemberVM = y as IQuickTransferMemberViewModel;

            // A null argument compares equal to anything, so the sort leaves its position
            // undecided.
            if (x == null || y == null)
            {
                return 0;
            }

            // A group always sorts ahead of an item, whatever their Order values are.
            if (x is QuickTransferGroupViewModel && y is IQuickTransferItemViewModel)
            {
                return -1;
            }
            else if (x is IQuickTransferItemViewModel && y is QuickTransferGroupViewModel)
            {
                return 1;
            }
            else if (XQuickTransferMemberVM != null && YQuickTransferMemberVM != null &&
                    XQuickTransferMemberVM.UnderlyingObject != null && YQuickTransferMemberVM.UnderlyingObject != null)
            {
                // UnderlyingObject must be a QuickTransferMember here, because the direct cast
                // throws on any other type.
                int xOrder = ((QuickTransferMember)XQuickTransferMemberVM.UnderlyingObject).Order;
                int yOrder = ((QuickTransferMember)YQuickTransferMemberVM.UnderlyingObject).Order;

                // For example, Orders 2 and 5 give -1, so x comes first. Equal Orders give 0,
                // which leaves their relative position to the sort.
                if (xOrder == yOrder)
                {
                    return 0;
                }
                else if (xOrder < yOrder)
                {
                    return -1;
                }
                else
                {
                    return 1;
                }
            }
            else
            {
                // Covers pairs where either side lacks the interface or an underlying object, and
                // pairs of two groups or two items whose view models fail the checks above. All of
                // these compare as equal.
                return 0;
            }
        }
    }


    public class QuickTransferMemberViewModelFactory
    {
        public static IQuickTransferMemberViewModel CreateViewModel(IAccountProvider accountProvider,
                                                                    IContactsProvider contactsProvider,
                                                                    IQuickTransferProvider quickTransferProvider,
                                                                    IQuickTransferMember item,
                                                                    bool isTearOffWindow)
        {
            // This stays null if item is neither a QuickTransferGroup nor a QuickTransferItem.
            IQuickTransferMemberViewModel QTMVM = null;

            if (item is QuickTransferGroup)
            {
                // Only the group view model receives the contacts provider and the tear-off flag.
                QTMVM = new QuickTransferGroupViewModel(accountProvider,
                                                        contactsProvider,
                                                        quickTransferProvider,
                                                        item as QuickTransferGroup,
                                                        isTearOffWindow);
            }
            else if (item is QuickTransferItem)
            {
                var itemQTM = item as QuickTransferItem;
                // A Type other than Contact or FeatureCode matches no case, so the method returns
                // null.
                switch (itemQTM.Type)
                {
                    case QuickTransferItemType.Contact:
                        {
                            QTMVM = new QuickTransferItemViewModelContact(accountProvider,
                                                                          quickTransferProvider,
                                                                          itemQTM);
                            break;
                        }
                    case QuickTransferItemType.FeatureCode:
                        {
                            QTMVM = new QuickTransferItemViewModelFeatureCode(quickTransferProvider,
                                                                              itemQTM);
                            break;
                        }
                }
            }

            return QTMVM;
        }
    }
}
