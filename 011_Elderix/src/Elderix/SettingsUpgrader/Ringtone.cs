using System;

namespace Elderix.SettingsUpgrader
{
    /// <summary>
    /// Landing type for the legacy ringtone (SyriFen.Framework.Ringtone). Nothing of it is
    /// migrated, so it holds no members; the stored values are read and dropped.
    /// </summary>
    [Serializable]
    internal class Ringtone
    {
    }
}
