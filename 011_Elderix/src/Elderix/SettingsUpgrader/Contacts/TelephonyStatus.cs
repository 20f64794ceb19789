/*
 * Telephony line states numbered 0 to 6, from OnHook to Ringing.
 */
namespace Elderix.SettingsUpgrader.Contacts
{
	public enum TelephonyStatus { OnHook = 0, OffHook = 1, Dnd = 2, Offline = 3, Unknown = 4, Forwarded = 5, Ringing = 6 };
}
