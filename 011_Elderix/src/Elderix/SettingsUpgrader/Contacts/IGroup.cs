/*
 * Contact group with a name, a numeric ID, an account ID and an explicitly numbered group type.
 */
namespace Elderix.SettingsUpgrader.Contacts
{
    public enum GroupType
	{
		Unspecified = 0,
		Personal = 1,
		Corporate = 2,
		Roamable = 3
	}

	public interface IGroup 
	{
		string Name { get; set; }
		GroupType GroupType { get; set; }
		int ID { get; set; }
		int AccountId { get; set; }
	}
}
