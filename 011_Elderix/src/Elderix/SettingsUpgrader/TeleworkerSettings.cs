using System;

namespace Elderix.SettingsUpgrader
{
    /// <summary>
    /// The legacy teleworker settings; the ports are kept as the text the user typed.
    /// </summary>
    [Serializable]
    public class TeleworkerSettings
    {
        public bool Enabled;
        public string DN;
        public string MAC;
        public string GatewayIP;
        public string YAServerPort;
        public string CollabServerPort;
        public string VmServerPort;
        public string PresenceServerPort;
    }
}
