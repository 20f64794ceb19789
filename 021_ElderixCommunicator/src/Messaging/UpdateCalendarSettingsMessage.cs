namespace Elderix.Communicator.Messaging
{
    /// <summary>
    /// UpdateCalendarSettingsMessage Class
    /// </summary>
    public class UpdateCalendarSettingsMessage
    {
        /// <summary>
        /// Initializes a new instance of the UpdateCalendarSettingsMessage class.
        /// </summary>
        public UpdateCalendarSettingsMessage()
        {
        }
    }
}
