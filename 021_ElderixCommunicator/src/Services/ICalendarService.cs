/*
 * Contract for calendar integration. Its optional parameters are defaults compiled into each call
 * site, so changing them here affects only recompiled callers.
 */
namespace Elderix.Communicator.Services
{
    using Elderix.Communicator.Models;
    using SyriFen.Library.Advisory;

    /// <summary>
    /// Calendar integration settings, credentials and advisory messages (implemented by
    /// CalendarService).
    /// </summary>
    public interface ICalendarService
    {
        CalendarSettings CalendarSettings { get; }

        Status Status { get; set; }

        IEncryptionService EncryptionService { get; }

        void SetCalendarIntegrationSettings(CalendarSettings calSettings, bool isUpdatingFromOutlook = false);

        void EnterCredentials(bool isUpdating, CalendarSettings settings, bool disableOnCancel = true);

        string GetActiveMessage();

        /// <summary>
        /// Returns the parsed text and writes the category back through the ref argument, so the
        /// caller keeps both.
        /// </summary>
        string ParseMessage(string message, ref AdvisoryCategory type);

        void ShowCalendarWarning(string messageName, string details = "");

        void GetCalendarSettings();
    }
}
