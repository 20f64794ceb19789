/*
 * A labelled account code number, held in IPhone.AccountCodes.
 */
namespace Elderix.SettingsUpgrader.Contacts
{
	public interface IAccountCode
	{
		string Label { get; set; }
		string Number { get; set; }
	}
}
