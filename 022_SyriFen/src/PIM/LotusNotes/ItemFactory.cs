/*
 * Builds the matching item wrapper for a Domino document, either from the document's form field or
 * from a type string that starts with the lotusnotes ID prefix. Every item it creates has no
 * parent folder and is not marked deleted.
 */
using Domino;
using SyriFen.PIM.BaseClasses;

namespace SyriFen.PIM.LotusNotes
{
    /// <summary>
    /// An item factory that creates Items
    /// </summary>
    internal class ItemFactory
    {
        public static IItem Create(NotesDocument doc)
        {
            if (doc == null)
                return null;

            string formType = Tools.GetItemValue<string>(doc, "form");

            // A null or unlisted form falls back to MailboxItem. For example, a form of Task gives
            // a ScheduleItem, while any other unknown form gives a MailboxItem.
            switch (formType)
            {
                case "Memo": return new MailboxItem(doc, null, false);
                case "Appointment": return new CalendarItem(doc, null, false);
                case "Person": return new AddressBookItem(doc, null, false);
                case "Task": return new ScheduleItem(doc, null, false);
                case "JournalEntry": return new JournalItem(doc, null, false);
                default:
                    return new MailboxItem(doc, null, false);
            }
        }

        public static IItem Create(NotesDocument doc, string type)
        {
            if (doc == null)
                return null;

            string prefix = PIMID.BuildID("lotusnotes", string.Empty);
            // type must begin with the prefix and be at least as long, or Substring throws. The
            // remainder must match a case exactly: prefix + "CalendarEntry/" gives a CalendarItem,
            // and anything else falls through to the form-based overload.
            type = type.Substring(prefix.Length);

            switch (type)
            {
                case "JournalEntry/":
                    return new JournalItem(doc, null, false);
                case "ScheduleEntry/":
                    return new ScheduleItem(doc, null, false);
                case "AddressBookEntry/":
                    return new AddressBookItem(doc, null, false);
                case "CalendarEntry/":
                    return new CalendarItem(doc, null, false);
                case "EmailEntry/":
                    return new MailboxItem(doc, null, false);
                case "AddressBooks/":
                    return null;
                default:
                    // Consider this case the same as if it were an Item
                    return Create(doc);
            }
        }
    }
}
