using System.Collections.Generic;

namespace Elderix.Communicator.Models
{
    /// <summary>
    /// When comparing the DeviceCallParties we only compare the Numbers
    /// </summary>
    public class DeviceCallPartyNumberComparer : IEqualityComparer<IDeviceCallParty>
    {
        public bool Equals(IDeviceCallParty x, IDeviceCallParty y)
        {
            if (object.ReferenceEquals(x, y))
            {
                return true;
            }

            if (object.ReferenceEquals(x, null) || object.ReferenceEquals(y, null))
            {
                return false;
            }

            // The trunk number is ignored here, unlike DeviceCallParty.Equals, so two trunk
            // parties with null numbers compare equal.
            return x.Number == y.Number;
        }

        /// <summary>
        /// Null parties and parties with a null or empty number all hash to 0. Equals still tells
        /// them apart by number.
        /// </summary>
        public int GetHashCode(IDeviceCallParty obj)
        {
            if (object.ReferenceEquals(obj, null))
                return 0;

            //Get hash code for the Number field if it is not null. 
            if (!string.IsNullOrEmpty(obj.Number)) return obj.Number.GetHashCode();

            return 0;
        }
    }
}
