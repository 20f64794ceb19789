/*
 * Three explicitly numbered peering kinds for a contact, starting with Native at 0.
 */
namespace Elderix.SettingsUpgrader.Contacts
{
    public enum PeeringType
    {
		Native = 0,
		UCS = 1,
		External = 2
	}
}
