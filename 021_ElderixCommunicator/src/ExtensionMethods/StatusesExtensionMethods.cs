/*
 * Linear lookups of a status by id or by exact, case-sensitive name. They return null when nothing
 * matches and the first match when several do.
 */
using System.Collections.ObjectModel;
using System.Linq;
using Elderix.Communicator.Models;

namespace Elderix.Communicator.ExtensionMethods
{
    public static class StatusesExtensionMethods
    {
        public static Status GetByID(this ObservableCollection<Status> statuses, long id)
        {
            return statuses.FirstOrDefault(s => s.Id == id);
        }

        public static Status GetByName(this ObservableCollection<Status> statuses, string name)
        {
            return statuses.FirstOrDefault(s => s.Name == name);
        }
    }
}
