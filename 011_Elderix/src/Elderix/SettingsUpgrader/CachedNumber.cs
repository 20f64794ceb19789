using System;

namespace Elderix.SettingsUpgrader
{
    /// <summary>
    /// The legacy dial service's remembered translation of a stored number into the digits to dial.
    /// </summary>
    [Serializable]
    public class CachedNumber
    {
        public string NumberToDial;
        public bool Confirmed;
    }
}
