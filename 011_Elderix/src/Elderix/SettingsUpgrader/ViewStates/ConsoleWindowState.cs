using System;

namespace Elderix.SettingsUpgrader.ViewStates
{
    /// <summary>
    /// Landing type for the legacy attendant console window state and its button enum
    /// (ConsoleWindowViewModel+ButtonItems). Nothing of it is migrated.
    /// </summary>
    [Serializable]
    internal class ConsoleWindowState
    {
        internal enum ButtonItems
        {
        }
    }
}
