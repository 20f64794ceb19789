using System.Collections.Generic;
using System.Threading;
using Redemption;

namespace Elderix.OutlookServices
{
    /// <summary>
    /// The session's end, the calendar folder and the folder item events that reach the client
    /// through ICallbacks.
    /// </summary>
    public sealed partial class OutlookService
    {
        /// <summary>
        /// The item collections whose events are subscribed; held for the service's life, or
        /// their events stop.
        /// </summary>
        private readonly List<RDOItems> subscribedItems = new List<RDOItems>();

        public void CloseSession()
        {
            logger.Info("Client closed the session.");
            // From here on every public call returns null or false; then the sessions are released.
            Thread.VolatileWrite(ref exitLock, 1);
            Dispose();
        }

        /// <summary>
        /// The default store's calendar, whose items give today's calendar and the calendar
        /// events. A failure is logged and leaves the calendar unset.
        /// </summary>
        private void CreateCalendarFolder()
        {
            try
            {
                calendarFolder = (RDOFolder2)defaultStore.GetDefaultFolder(rdoDefaultFolders.olFolderCalendar);
                calendarItems = SubscribeToFolderItems(calendarFolder);
            }
            catch (System.Exception exc)
            {
                logger.Error(exc);
            }
        }

        /// <summary>
        /// Calendar folders report added, changed and removed items as calendar changes; any
        /// other folder reports them as contact updates and removals.
        /// </summary>
        private RDOItems SubscribeToFolderItems(RDOFolder folder)
        {
            RDOItems items = folder.Items;
            subscribedItems.Add(items);

            if (folder.DefaultItemType == (int)rdoItemType.olAppointmentItem)
            {
                items.ItemAdd += OnCalendarChanged;
                items.ItemChange += OnCalendarChanged;
                items.ItemRemove += OnCalendarItemRemoved;
            }
            else
            {
                items.ItemAdd += OnContactChanged;
                items.ItemChange += OnContactChanged;
                items.ItemRemove += OnContactRemoved;
            }

            return items;
        }
    }
}
