using System;
using System.Collections.Generic;

namespace Elderix.SettingsUpgrader
{
    /// <summary>
    /// The legacy pop-up choices for calls to one extension.
    /// </summary>
    [Serializable]
    public class ScreenPopInfo
    {
        public string Extension;
        public bool ComWindowOnIncomingCall;
        public bool ComWindowOnOutgoingCall;
        public bool IncomingCallPopup;
        public bool KnowledgeManagementPopup;
    }

    /// <summary>
    /// The legacy ScreenPopInfo entries, keyed by extension.
    /// </summary>
    [Serializable]
    public class ScreenPopInfoTable
    {
        private readonly Dictionary<string, ScreenPopInfo> table = new Dictionary<string, ScreenPopInfo>();

        public IEnumerable<ScreenPopInfo> GetAll()
        {
            return this.table.Values;
        }
    }
}
