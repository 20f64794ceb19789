/*
 * Internal advisory kinds: none, calendar based, or text based.
 */
namespace Elderix.SettingsUpgrader
{
	internal enum AdvisoryType
	{
		NoAdvisory,
		Calendar,
		TextBased,
	}
}
