using System;
using System.Collections.Generic;

namespace Elderix.SettingsUpgrader
{
    /// <summary>
    /// The legacy status usage counters, keyed by status id. Nothing of it is migrated.
    /// </summary>
    [Serializable]
    public class StatusUsageTrackerTable
    {
        private readonly Dictionary<long, StatusUsageTracker> table = new Dictionary<long, StatusUsageTracker>();
    }
}
