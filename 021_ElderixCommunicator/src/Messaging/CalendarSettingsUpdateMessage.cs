using GalaSoft.MvvmLight.Messaging;
using Elderix.Communicator.Models;

namespace Elderix.Communicator.Messaging
{
    /// <summary>
    /// Signals that the calendar integration settings changed (CalendarSettings holds the new ones).
    /// </summary>
    public class CalendarSettingsUpdateMessage : MessageBase
    {
        public CalendarSettingsUpdateMessage(CalendarSettings calendarSettings)
        {
            this.CalendarSettings = calendarSettings;
        }

        public CalendarSettings CalendarSettings { get; private set; }
    }
}
