using System;
using Elderix.Communicator.Models;

namespace Elderix.SettingsUpgrader
{
    /// <summary>
    /// The legacy client's application settings (SyriFen.YA3.AppSettingsService+Settings), stored
    /// field by field, so the field names are the stored names.
    /// </summary>
    [Serializable]
    public class AppSettingsServiceSettings
    {
        public bool showContactsDisplayPicture;
        public NameDisplayFormat DefaultNameFormat;
        public ScreenPopInfoTable ScreenPopTable;
        public bool DisplayOnlyMainExtensionsMissedCalls;
        public bool idleEnabled;
        public int minutesToIdle;
        public bool PopupChatWindow;
        public bool RecordChatHistory;
        public string receivedFilesDirectory;
        public string webURL;
        public bool webShowWebWindow;
        public bool UseCalendarAdvisory;
        public bool UseCalendarStatus;
        public bool CalendarMapStatusBusyEnabled;
        public long CalendarMapStatusBusy;
        public bool CalendarMapStatusBusyExitEnabled;
        public long CalendarMapStatusBusyExit;
        public bool CalendarMapStatusOOOEnabled;
        public long CalendarMapStatusOOO;
        public bool CalendarMapStatusOOOExitEnabled;
        public long CalendarMapStatusOOOExit;
        public CalendarIntegrationType calendarIntegrationType;
        public string audioInputDevice;
        public string audioOutputDevice;
        public string audioAlertDevice;
    }
}
