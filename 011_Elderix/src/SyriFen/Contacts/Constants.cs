/*
 * Holds InvalidID, -1, the same value Contact uses for an unassigned id.
 */
using SyriFen.Contacts;
using SyriFen.Text;

using Elderix.SettingsUpgrader.Contacts;

namespace SyriFen.Contacts
{
    public sealed class Constants
    {
        public const int InvalidID = -1;
    }
}
