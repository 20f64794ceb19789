/*
 * Two name formats; LastFirstMiddle follows FirstMiddleLast, so it equals 1.
 */
namespace Elderix.SettingsUpgrader
{
    public enum NameDisplayFormat
    {
        FirstMiddleLast = 0, LastFirstMiddle
    }
}
