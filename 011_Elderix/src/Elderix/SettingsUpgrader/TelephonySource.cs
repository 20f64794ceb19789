/*
 * Telephony source selector where Local is 0 and Remote is 1.
 */
namespace Elderix.SettingsUpgrader
{
    public enum TelephonySource
    {
        Local = 0, Remote
    }
}
