/*
 * Carries no data; its type alone signals a calendar update.
 */
namespace Elderix.Communicator.Messaging
{
    public class CalendarUpdatedMessage
    {
        public CalendarUpdatedMessage()
        {
        }
    }
}
