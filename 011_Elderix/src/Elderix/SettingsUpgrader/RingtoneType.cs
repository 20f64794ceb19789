/*
 * Internal ringtone sources numbered from 0: Distributed, Custom, then Default.
 */
namespace Elderix.SettingsUpgrader
{
    internal enum RingtoneType
    {
        Distributed = 0,
        Custom,
        Default 
    }
}
