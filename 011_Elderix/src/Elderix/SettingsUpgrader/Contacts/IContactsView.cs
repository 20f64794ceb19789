/*
 * Contact view that gives all contacts as an array, as a cursor, or as a count.
 */
namespace Elderix.SettingsUpgrader.Contacts
{
    public interface IContactsView
	{
		IContact[] GetContacts();
		IContactsCursor GetCursor();
		long GetLength();
	}
}
