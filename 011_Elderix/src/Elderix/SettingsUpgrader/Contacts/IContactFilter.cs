/*
 * Filter that pairs a contact and a group with a sort direction and precedence rules.
 */
namespace Elderix.SettingsUpgrader.Contacts
{
	public interface IContactFilter
	{
		IContact Contact { get; set; }
		IGroup Group { get; set; }
		bool Ascending { get; set; }
		SortingPrecedence[] PrecedenceRules { get; set; }
	}
}
