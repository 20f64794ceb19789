namespace SyriFen.PIM.Act
{
    /// <summary>
    /// Everything the Act! source needs from the Act! framework. Frameworks, contacts, companies
    /// and activities travel as plain objects, so only the implementation knows the Act! types;
    /// TestFacility.CreateSource takes another implementation.
    /// </summary>
    public interface IActServiceProvider
    {
        /// <summary>The installed Act! version, or an empty string when Act! is not installed.</summary>
        string GetActVersion();

        bool IsLicensed();

        /// <summary>A new framework for the database with the given name.</summary>
        object CreateFramework(string name);

        bool IsLoggedOn(object framework);

        /// <summary>Logs on to a database file of this machine.</summary>
        void LogOn(object framework, string fileName, string userName, string password);

        /// <summary>Logs on to a database file of a host.</summary>
        void LogOn(object framework, string userName, string password, string fileName, string hostName);

        void LogOff(object framework);

        object[] GetContacts(object framework);

        object[] GetCompanies(object framework);

        /// <summary>The activities of the logged-on user.</summary>
        object[] GetActivities(object framework);

        /// <summary>True if the company has contacts of its own.</summary>
        bool HasContacts(object company);

        bool IsScheduleItem(object activity);

        /// <summary>True if the activity does not belong in a schedule folder (isSchedule) or in a calendar folder.</summary>
        bool Filter(object activity, bool isSchedule);

        /// <summary>The contact or company with this id in any of the databases, as an address book item; null if none.</summary>
        object GetObject(string id, DatabaseCollection databases);

        IAddressBookItem CreateAddressBookItem(IFolder parent, object contact, object framework);

        ICalendarItem CreateCalendarItem(IFolder parent, object activity);

        IScheduleItem CreateScheduleItem(IFolder parent, object activity);
    }
}
