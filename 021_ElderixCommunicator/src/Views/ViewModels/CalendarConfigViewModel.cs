namespace Elderix.Communicator.Views.ViewModels
{
    using Elderix.Communicator.DataProviders;
    using Elderix.Communicator.Models;
    using Elderix.Communicator.Services;
    using Elderix.Communicator.Settings;
    using SyriFen.Library;

    /// <summary>
    /// Settings page for the statuses the calendar sets (CalendarConfig, shown with StatusSelector
    /// as its data context). The choices go to a copy of the calendar settings, which the calendar
    /// service saves to the server.
    /// </summary>
    public class CalendarConfigViewModel : ConfigurationItemBaseViewModel
    {
        private readonly ICalendarService calendarService;
        private readonly CalendarSettings calendarSettings;

        public CalendarConfigViewModel(IAccountProvider accountProvider, ICalendarService calendarService)
        {
            this.calendarService = calendarService;
            this.calendarSettings = calendarService.CalendarSettings != null ? new CalendarSettings(calendarService.CalendarSettings) : new CalendarSettings();
            this.StatusSelector = new CalendarStatusSelectorViewModel(accountProvider.Statuses, this.calendarSettings);
            this.StatusSelector.PropertyChanged += (sender, e) => this.HasChanged = true;
        }

        public CalendarStatusSelectorViewModel StatusSelector { get; private set; }

        public override string DisplayName
        {
            get { return LocalizationHelper.FindString("ConfigurationCalendar"); }
        }

        internal override void SaveSettings()
        {
            this.calendarService.SetCalendarIntegrationSettings(this.calendarSettings);
            ApplicationSettings.Default.Save();
        }
    }
}
