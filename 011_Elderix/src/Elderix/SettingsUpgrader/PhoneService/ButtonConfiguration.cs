using System;

namespace Elderix.SettingsUpgrader.PhoneService
{
    /// <summary>
    /// One programmable key of a legacy desk phone configuration, by its position on the phone.
    /// </summary>
    [Serializable]
    public class ButtonConfiguration
    {
        public int Index { get; set; }
    }
}
