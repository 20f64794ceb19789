/*
 * Holds one user's calendar-integration settings and compares them with another instance. The two
 * feature flags are stored raw but read through getters that gate them: status also needs a
 * calendar type other than None, and advisories also need status enabled. The copy constructor,
 * Equals and the two HasXChanged methods all read the gated getters, so they work on effective
 * values rather than on what was last assigned. A caller can keep a copy, apply new settings, then
 * use HasStatusSettingsChanged and HasFeaturesChanged to tell which group of values differs.
 */
namespace Elderix.Communicator.Models
{
    using System;

    public class CalendarSettings : IEquatable<CalendarSettings>
    {
        #region PRIVATE FIELDS

        /// <summary>
        /// Backing field for CalendarType, which the IsCalStatusEnabled getter reads to gate the
        /// status flag.
        /// </summary>
        private CalendarIntegrationType calendarIntegrationType;

        /// <summary>
        /// Raw advisory flag as last assigned; IsAdvisoryEnabled combines it with the effective
        /// status flag.
        /// </summary>
        private bool isAdvisoryEnabled;

        /// <summary>
        /// Raw status flag as last assigned; IsCalStatusEnabled also requires a calendar type.
        /// </summary>
        private bool isCalStatusEnabled;

        #endregion

        public CalendarSettings()
        { }

        /// <summary>
        /// Copies through the public getters, so the new object's raw flags take the source's
        /// effective values. For example, a source whose status flag was set true but whose
        /// CalendarType is None gives a copy with the status field stored false, and it stays false
        /// even if the copy's CalendarType is changed later. A null argument throws
        /// NullReferenceException on the first read.
        /// </summary>
        public CalendarSettings(CalendarSettings calendarSettings)
        {
            this.CalendarType = calendarSettings.CalendarType;
            this.AfterBusyStatusId = calendarSettings.AfterBusyStatusId;
            this.AfterOutOfOfficeStatusId = calendarSettings.AfterOutOfOfficeStatusId;
            this.BusyStatusId = calendarSettings.BusyStatusId;
            this.IsAdvisoryEnabled = calendarSettings.IsAdvisoryEnabled;
            this.IsCalStatusEnabled = calendarSettings.IsCalStatusEnabled;
            this.IsCredentialsValid = calendarSettings.IsCredentialsValid;
            this.IsImpersonated = calendarSettings.IsImpersonated;

            this.IsServerCalendarAvailable = calendarSettings.IsServerCalendarAvailable;
            this.IsGoogleAvailable = calendarSettings.IsGoogleAvailable;
            this.GoogleCalendarId = calendarSettings.GoogleCalendarId;

            this.OutOfOfficeStatusId = calendarSettings.OutOfOfficeStatusId;
            this.PrimaryEmailAddress = calendarSettings.PrimaryEmailAddress;
            this.IsUserActive = calendarSettings.IsUserActive;
            this.InactiveReason = calendarSettings.InactiveReason;
            this.Username = calendarSettings.Username;
        }

        #region PROPERTIES

        public CalendarIntegrationType CalendarType
        {
            get { return this.calendarIntegrationType; }

            set { this.calendarIntegrationType = value; }
        }

        /// <summary>
        /// indicates whether or not the calendar integration has been set up through impersonation
        /// </summary>
        public bool IsImpersonated { get; set; }

        /// <summary>
        /// Returns true if calendar status is enabled and a calendar type is set, false otherwise.
        /// </summary>
        public bool IsCalStatusEnabled
        {
            get
            {
                // Example: a stored true with CalendarType None reads false; the same stored true
                // with any other type reads true.
                return this.isCalStatusEnabled && this.CalendarType != CalendarIntegrationType.None;
            }

            set
            {
                this.isCalStatusEnabled = value;
            }
        }

        /// <summary>
        /// Returns true if Advisories are allowed, false otherwise.
        /// </summary>
        public bool IsAdvisoryEnabled
        {
            get
            {
                // Chains through IsCalStatusEnabled, so advisories also read false whenever the
                // calendar type is None, whatever was stored here.
                return this.isAdvisoryEnabled && this.IsCalStatusEnabled;
            }

            set
            {
                this.isAdvisoryEnabled = value;
            }
        }

        /// <summary>
        /// indicates whether the calendar credentials are valid
        /// </summary>
        public bool IsCredentialsValid { get; set; }

        public long BusyStatusId { get; set; }

        public long AfterBusyStatusId { get; set; }

        public long OutOfOfficeStatusId { get; set; }

        public long AfterOutOfOfficeStatusId { get; set; }

        public string PrimaryEmailAddress { get; set; }

        /// <summary>
        /// returns the username typically with the users domain prefixing it
        /// </summary>
        public string Username { get; set; }

        /// <summary>
        /// Indicates if this user has a calendar object in their profile.
        /// </summary>
        public bool IsServerCalendarAvailable { get; set; }

        /// <summary>
        /// indicates if the 'IsActive' field for the calendar object in the user's profile.
        /// </summary>
        public bool IsUserActive { get; set; }


        public string InactiveReason { get; set; }

        public bool IsGoogleAvailable { get; set; }

        public string GoogleCalendarId { get; set; }


        public override string ToString()
        {
            // Status Enabled shows the gated value while Advisory Enabled shows the raw field, so
            // with status off the text can still read Advisory Enabled: True.
            string settings = string.Concat(
                                "\n          Primary Email: ",
                                this.PrimaryEmailAddress,
                                "\n                 User Name: ",
                                this.Username,
                                "\n             Calendar Type: ",
                                this.calendarIntegrationType,
                                "\n            Status Enabled: ",
                                this.IsCalStatusEnabled,
                                "\n          Advisory Enabled: ",
                                this.isAdvisoryEnabled,
                                "\n         Credentials Valid: ",
                                this.IsCredentialsValid,
                                "\n              Impersonated: ",
                                this.IsImpersonated,
                                "\n Server Calendar Available: ",
                                this.IsServerCalendarAvailable,
                                "\n Google Calendar Available: ",
                                this.IsGoogleAvailable,
                                "\n        Google Calendar Id: ",
                                this.GoogleCalendarId,
                                "\n            Is User Active: ",
                                this.IsUserActive,
                                "\n           Inactive Reason: ",
                                this.InactiveReason,
                                "\n            Busy Status ID: ",
                                this.BusyStatusId,
                                "\n             After Busy ID: ",
                                this.AfterBusyStatusId,
                                "\n             OoO Status ID: ",
                                this.OutOfOfficeStatusId,
                                "\n              After OoO ID: ",
                                this.AfterOutOfOfficeStatusId);

            return settings;
        }

        #endregion

        #region IEquatable<CalendarSettings> Members

        public bool Equals(CalendarSettings other)
        {
            // A null argument yields false rather than an exception.
            if (other == null)
            {
                return false;
            }
            // Every property takes part; the flags are compared by their gated values and strings
            // by value through ==, so two nulls match.
            return (this.AfterBusyStatusId == other.AfterBusyStatusId)
                   && (this.AfterOutOfOfficeStatusId == other.AfterOutOfOfficeStatusId)
                   && (this.BusyStatusId == other.BusyStatusId)
                   && (this.CalendarType == other.CalendarType)
                   && (this.IsAdvisoryEnabled == other.IsAdvisoryEnabled)
                   && (this.IsCalStatusEnabled == other.IsCalStatusEnabled)
                   && (this.IsCredentialsValid == other.IsCredentialsValid)
                   && (this.IsImpersonated == other.IsImpersonated)
                   && (this.IsServerCalendarAvailable == other.IsServerCalendarAvailable)
                   && (this.IsGoogleAvailable == other.IsGoogleAvailable)
                   && (this.GoogleCalendarId == other.GoogleCalendarId)
                   && (this.OutOfOfficeStatusId == other.OutOfOfficeStatusId)
                   && (this.PrimaryEmailAddress == other.PrimaryEmailAddress)
                   && (this.Username == other.Username)
                   && (this.IsUserActive == other.IsUserActive)
                   && (this.InactiveReason == other.InactiveReason);
        }

        #endregion

        /// <summary>
        /// True as soon as any of the four status IDs differs; the other properties are ignored. A
        /// null argument throws NullReferenceException.
        /// </summary>
        public bool HasStatusSettingsChanged(CalendarSettings other)
        {
            return (this.AfterBusyStatusId != other.AfterBusyStatusId)
                   || (this.AfterOutOfOfficeStatusId != other.AfterOutOfOfficeStatusId)
                   || (this.BusyStatusId != other.BusyStatusId)
                   || (this.OutOfOfficeStatusId != other.OutOfOfficeStatusId);
        }

        /// <summary>
        /// Uses the gated getters, so changing the raw advisory flag while status is off reads as
        /// no change, since both sides report false.
        /// </summary>
        public bool HasFeaturesChanged(CalendarSettings other)
        {
            return (this.IsCalStatusEnabled != other.IsCalStatusEnabled)
                   || (this.IsAdvisoryEnabled != other.IsAdvisoryEnabled)
                   || (this.CalendarType != other.CalendarType);
        }
    }
}
