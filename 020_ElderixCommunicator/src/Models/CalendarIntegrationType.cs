namespace Elderix.Communicator.Models
{
    /// <summary>
    /// Represents calendar integration type.
    /// </summary>
    public enum CalendarIntegrationType
    {
        /// <summary>
        /// Domino calendar.
        /// </summary>
        Domino,

        /// <summary>
        /// Exchange calendar.
        /// </summary>
        Exchange,

        /// <summary>
        /// Outlook calendar.
        /// </summary>
        Outlook,

        /// <summary>
        /// Notes calendar.
        /// </summary>
        Notes,

        /// <summary>
        /// No calendar integration.
        /// </summary>
        None,

        /// <summary>
        /// Google calendar.
        /// </summary>
        Google,

        // Names the other parts use.
        Off = None,
        Exchange2010 = Exchange,
        GoogleCalendarAPIv3 = Google,
        Server = Google + 1,
    }
}
