/*
 * Forward-only cursor: MoveBeforeFirst resets it, then MoveNext yields contacts until it returns
 * false.
 */
namespace Elderix.SettingsUpgrader.Contacts
{
	public interface IContactsCursor
	{
		void MoveBeforeFirst();
		bool MoveNext(out IContact contact);
	}
}
