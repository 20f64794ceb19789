/*
 * Holds one button's label and its HID usage page and usage id, with value equality over all three
 * so buttons can serve as keys. The hash uses only page and id, so a renamed button still hashes
 * the same.
 */
using System;

namespace SyriFen.HidService
{
    /// <summary>
    /// A device button: its label and its HID usage page and usage id.
    /// </summary>
    [Serializable]
    public class HidButtonControl : IHidButtonControl
    {
        private string name;
        private ushort hidUsagePage;
        private ushort hidUsageId;

        public HidButtonControl(string name, ushort hidUsagePage, ushort hidUsageId)
        {
            this.name = name;
            this.hidUsagePage = hidUsagePage;
            this.hidUsageId = hidUsageId;
        }

        public string Name
        {
            get { return name; }
            set { name = value; }
        }

        public ushort HidUsagePage { get { return hidUsagePage; } }

        public ushort HidUsageId { get { return hidUsageId; } }

        public override bool Equals(object obj)
        {
            IHidButtonControl other = obj as IHidButtonControl;
            // Any IHidButtonControl can compare equal, not only this class. The name comparison is
            // ordinal and case-sensitive, and two null names match.
            return other != null && other.HidUsagePage == hidUsagePage && other.HidUsageId == hidUsageId
                && string.Equals(other.Name, name);
        }

        public override int GetHashCode()
        {
            // The page goes in the high 16 bits and the id in the low 16: page 0x0001 with id
            // 0x0002 gives 0x00010002.
            return hidUsagePage << 16 | hidUsageId;
        }
    }
}
