using System;

namespace Elderix.SettingsUpgrader
{
    /// <summary>
    /// Landing type for the legacy user status (Elderix.Communicator.Models.UserStatus) held by
    /// stored contacts. Nothing of it is migrated, so it holds no members.
    /// </summary>
    [Serializable]
    internal class UserStatus
    {
    }
}
