namespace SyriFen.PIM.OutlookEx
{
    using Elderix.OutlookContracts;
    using IItem = SyriFen.PIM.IItem;

    /// <summary>
    /// A factory class for constructing IItem instances, given an OutlookItem object.
    /// </summary>
    internal static class ItemFactory
    {
        /// <summary>
        /// Create an appropriate item object.
        /// </summary>
        /// <param name="outlookItem">
        /// The PIM item.
        /// </param>
        /// <param name="container">
        /// The folder that contains this item.
        /// </param>
        /// <returns>The newly creaed item.</returns>
        public static IItem CreateItem(OutlookItem outlookItem, IFolder container)
        {
            // The type checks run in order, and any type not matched falls through to MailboxItem.
            if (outlookItem is OutlookAddressBookItem)
            {
                return new AddressBookItem(container, outlookItem);
            }

            if (outlookItem is OutlookJournalItem)
            {
                return new JournalItem(container, outlookItem);
            }

            if (outlookItem is OutlookCalendarItem)
            {
                return new CalendarItem(container, outlookItem);
            }

            if (outlookItem is OutlookNotepadItem)
            {
                return new NoteItem(container, outlookItem);
            }

            if (outlookItem is OutlookScheduleItem)
            {
                return new ScheduleItem(container, outlookItem);
            }

            // This is the fallback for every unrecognized item type, including plain OutlookItem.
            return new MailboxItem(container, outlookItem);
        }
    }
}
