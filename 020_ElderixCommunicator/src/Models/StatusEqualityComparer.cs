/*
 * Lets collections compare Status items with their CopyIsEqual check, taking hash codes from each
 * item's own GetHashCode.
 */
namespace Elderix.Communicator.Models
{
    using System.Collections.Generic;

    public class StatusEqualityComparer : IEqualityComparer<Status>
    {
        public bool Equals(Status x, Status y)
        {
            return x.CopyIsEqual(y);
        }

        public int GetHashCode(Status obj)
        {
            return obj.GetHashCode();
        }
    }
}
