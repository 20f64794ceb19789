/*
 * Lookup helpers over an observable collection of destinations. They find one destination by id,
 * test whether any destination has a program index from one to eight, and choose a default id. The
 * default prefers a user destination, then an external one, then the first entry.
 */
using System.Collections.ObjectModel;
using System.Linq;
using Elderix.Communicator.Models;

namespace Elderix.Communicator.ExtensionMethods
{
    public static class DestinationsExtensionMethods
    {
        public static Destination GetByID(this ObservableCollection<Destination> destinations, long id)
        {
            // Returns null when no destination has the id; if several share it, the first in
            // collection order wins.
            return destinations.FirstOrDefault(d => d.Id == id);
        }

        public static bool HasPrgDestination(this ObservableCollection<Destination> destinations)
        {
            // Both bounds are inclusive, so PrgIndex 1 and 8 count while 0 and 9 do not.
            return destinations.FirstOrDefault(d => d.PrgIndex >= 1 && d.PrgIndex <= 8) != null;
        }

        public static long GetDefaultDestID(this ObservableCollection<Destination> destinations)
        {
            // A null or empty collection yields -1, so callers must treat -1 as meaning no
            // destination.
            if (destinations == null || destinations.Count <= 0)
            {
                return -1;
            }

            Destination dest = destinations.FirstOrDefault(d => d.DestType == DestinationType.USER_DEST);
            if (dest != null)
            {
                return dest.Id;
            }

            dest = destinations.FirstOrDefault(d => d.DestType == DestinationType.EXTERNAL_DEST);
            if (dest != null)
            {
                return dest.Id;
            }

            return destinations[0].Id;
        }
    }
}
