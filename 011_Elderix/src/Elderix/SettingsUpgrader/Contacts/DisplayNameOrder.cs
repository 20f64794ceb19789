/*
 * Four explicitly numbered orders for building a contact's display name.
 */
namespace Elderix.SettingsUpgrader.Contacts
{
	public enum DisplayNameOrder
	{
		FirstMiddleLast = 0,
		LastFirstMiddle = 1,
		FirstLast = 2,
		LastFirst = 3
	}
}
