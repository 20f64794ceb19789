/*
 * An email address entry with a label, a favorite flag and a contact type.
 */
using Elderix.Communicator.Models;

namespace Elderix.SettingsUpgrader.Contacts
{
	public interface IEmail
	{
		string Email { get; set; }
		string Label { get; set; }
		bool Favorite { get; set; }
        ContactType ContactType { get; set; }
	}
}
