using System;

namespace SyriFen.HidService
{
    /// <summary>
    /// Hid Button Press Event Args
    /// </summary>
    [Serializable]
    public class HidButtonPressEventArgs: IEquatable<HidButtonPressEventArgs>
    {
        /// <summary>
        /// The usage page
        /// </summary>
        public ushort UsagePage;
        /// <summary>
        /// The usage identifier
        /// </summary>
        public ushort UsageId;

        /// <summary>
        /// Initializes a new instance of the HidButtonPressEventArgs class.
        /// </summary>
        /// <param name="usagePage">The usage page.</param>
        /// <param name="usageId">The usage identifier.</param>
        public HidButtonPressEventArgs(ushort usagePage, ushort usageId)
        {
            UsagePage = usagePage;
            UsageId = usageId;
        }

        /// <summary>
        /// Determines whether the specified <see cref="System.Object" />, is equal to this instance.
        /// </summary>
        /// <param name="other">The <see cref="System.Object" /> to compare with this instance.</param>
        /// <returns>
        ///   <c>true</c> if the specified <see cref="System.Object" /> is equal to this instance; otherwise, <c>false</c>.
        /// </returns>
        public override bool Equals(object other)
        {
            // The type test is false for null and for other types, so the typed overload is only
            // reached with a real instance.
            if (!(other is HidButtonPressEventArgs))
            {
                return false;
            }
            return this.Equals((HidButtonPressEventArgs) other);
        }

        /// <summary>
        /// Equalses the specified other.
        /// </summary>
        /// <param name="other">The other.</param>
        /// <returns></returns>
        public bool Equals(HidButtonPressEventArgs other)
        {
            // Equality uses only usage page and usage id. LINQ Except in HidController relies on
            // this to match presses across reports.
            return (UsagePage == other.UsagePage && UsageId == other.UsageId);
        }

        /// <summary>
        /// Returns a hash code for this instance.
        /// </summary>
        /// <returns>
        /// A hash code for this instance, suitable for use in hashing algorithms and data structures like a hash table.
        /// </returns>
        public override int GetHashCode()
        {
            // Must agree with Equals for Except. Example: page 0x0B, id 0x20 gives 11 * 31 + 32 =
            // 373. The arithmetic is done in int and cannot overflow.
            return ((UsagePage * 31) + UsageId);
        }
    }
}
