/*
 * Enumerates the activities of one database through the service provider. It skips those the
 * provider filters out and wraps the rest as schedule or calendar items under the given parent
 * folder.
 */
using System.Collections;
using System.Collections.Generic;

namespace SyriFen.PIM.Act
{
    /// <summary>
    /// The logged-on user's activities of one database, as schedule items (isSchedule) or as
    /// calendar items. The activities are read again on each enumeration.
    /// </summary>
    internal sealed class ActivityItemCollection : IEnumerable<IItem>
    {
        private readonly IFolder parent;
        private readonly object framework;
        private readonly bool isSchedule;
        private readonly IActServiceProvider service;

        public ActivityItemCollection(IFolder parent, object framework, bool isSchedule, IActServiceProvider svc)
        {
            this.parent = parent;
            this.framework = framework;
            this.isSchedule = isSchedule;
            this.service = svc;
        }

        public IEnumerator<IItem> GetEnumerator()
        {
            // Nothing is cached: each enumeration asks the provider for the activities again, and
            // items are created only as the caller advances.
            foreach (object activity in this.service.GetActivities(this.framework))
            {
                // The activity is dropped when Filter returns true. The same isSchedule flag goes
                // to Filter and picks the wrapper below.
                if (this.service.Filter(activity, this.isSchedule))
                    continue;
                if (this.isSchedule)
                    yield return this.service.CreateScheduleItem(this.parent, activity);
                else
                    yield return this.service.CreateCalendarItem(this.parent, activity);
            }
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return this.GetEnumerator();
        }
    }
}
