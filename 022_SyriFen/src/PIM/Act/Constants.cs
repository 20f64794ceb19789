/*
 * Holds the fixed strings and lookup tables shared by the Act source. These include the source
 * name used in IDs, folder name suffixes, exception messages, registry and executable names, entry
 * form prefixes and field keys. The static constructor fills two Hashtables that map import labels
 * to contact and company column names. It runs before either table is first used.
 */
using System.Collections;

namespace SyriFen.PIM.Act
{
    internal static class Constants
    {
        #region Nested types
        public enum ActivityType
        {
            CALL, MEETING, TODO, PERSONAL = 5, VACATION = 7, MARKETINGCALL = 1000
        };
        #endregion

        #region Constants
        /// <summary>
        /// Every item and folder here passes this to PIMID.BuildID, so changing it changes every ID
        /// the source hands out.
        /// </summary>
        public const string SourceName = "act";

        public const string COMPANYNAME = "TBL_CONTACT.COMPANYNAME";

        public const string EMAIL = "TBL_CONTACT.BUSINESS_EMAIL";

        public const string PERSONALEMAIL = "TBL_CONTACT.PERSONAL_EMAIL";

        public const string INSTANTMSGID = "TBL_CONTACT.INSTANTMSGID";

        public const string AddressBook = "AddressBook";

        /// <summary>
        /// Appended to a database name for each leaf folder ("Sales Calendar") and pluralized with
        /// an "s" for the root folder ("Calendars").
        /// </summary>
        public const string Calendar = "Calendar";

        /// <summary>
        /// Used the same way as Calendar: "Sales Schedule" for a leaf folder and "Schedules" for
        /// the root.
        /// </summary>
        public const string Schedule = "Schedule";

        public const string ExceptionMessage = "Act! is not installed.";

        public const string id = "id";

        public const string ExceptionMessage2 = "Configuration cannot be applied while open.";

        public const string value = "value";

        public const string ActRegKey = @"SOFTWARE\ACT\Install";

        public const string ActRegKeyInstallPathName = @"InstallPath";

        public const string ActRegKeyProdIdName = @"ProductID";

        public const string Act7 = @"Act7.exe";

        public const string Act8 = @"Act8.exe";

        public const string Act9 = @"ActSage.exe";

        /// <summary>
        /// Act9 and Act10 map to the same executable name.
        /// </summary>
        public const string Act10 = @"ActSage.exe";

        public const string update = "update";

        public const string InboundChannelName = "AA465D73-32A9-4af8-BF99-D4EE42F1E60A";

        public const string OutboundChannelName = "7596EBDF-4C59-4e37-8387-6862A16D0B31";

        /// <summary>
        /// The entry form strings below all begin with this prefix followed by a type segment.
        /// </summary>
        public const string IDPrefix = "pim:\\act\\";

        public const string JournalEntryForm = "pim:\\act\\JournalEntry\\";

        public const string ScheduleEntryForm = "pim:\\act\\ScheduleEntry\\";

        public const string PersonEntryForm = "pim:\\act\\AddressBookEntry\\";

        public const string CalendarEntryForm = "pim:\\act\\CalendarEntry\\";

        public const string EmailEntryForm = "pim:\\act\\EmailEntry\\";

        public const string CompanyEntryForm = "pim:\\act\\CompanyEntry\\";

        public const string PIM = "PIM";

        public const string InvalidPasswordMessage = "Invalid password for database";

        /// <summary>
        /// Format string whose {0} receives the database file path when AddDatabase finds no file
        /// there.
        /// </summary>
        public const string FileDoesNotExistExceptionMessage = "Act! database file {0} does not exist.";

        public const string InvalidConfiguration = "Configuration object cannot be null";

        public const string lastmodified = "lastmodified";

        public const string firstname = "firstname";

        public const string lastname = "lastname";

        public const string middlename = "middlename";

        public const string email = "email";

        public const string phone = "phone";

        public const string phone1 = "phone1";

        public const string phone2 = "phone2";

        public const string businessphone = "businessphone";

        public const string businessfax = "businessfax";

        public const string mobilephone = "mobilephone";

        public const string fax = "fax";

        public const string tollfreephone = "tollfreephone";

        public const string companyname = "companyname";

        public const string persemail = "persemail";

        public static readonly string FolderName = "Act";

        /// <summary>
        /// A Hashtable indexer returns null for a label not listed rather than throwing, so callers
        /// get null for unknown labels.
        /// </summary>
        public static Hashtable ContactFieldTable = new Hashtable();

        public static Hashtable CompanyFieldTable = new Hashtable();

        #endregion //Constants

        static Constants()
        {
            ContactFieldTable["ImportLabelBusinessPhone"] = "TBL_CONTACT.BUSINESS_PHONE";
            ContactFieldTable["ImportLabelBusinessFax"] = "TBL_CONTACT.FAX_PHONE";
            ContactFieldTable["ImportLabelMobilePhone"] = "TBL_CONTACT.MOBILE_PHONE";
            ContactFieldTable["ImportLabelPager"] = "TBL_CONTACT.PAGER_PHONE";
            ContactFieldTable["ImportLabelOtherPhone"] = "TBL_CONTACT.ALTERNATE_PHONE";
            ContactFieldTable["ImportLabelHomePhone"] = "TBL_CONTACT.HOME_PHONE";
            // Both this label and ImportLabelOtherPhone map to ALTERNATE_PHONE, so a column does
            // not identify a single label.
            ContactFieldTable["ImportLabelAltHomePhone"] = "TBL_CONTACT.ALTERNATE_PHONE";

            CompanyFieldTable["ImportLabelTollFreePhone"] = "TBL_COMPANY.TOLL-FREE_PHONE";
            CompanyFieldTable["ImportLabelBusinessFax"] = "TBL_COMPANY.FAX_PHONE";
            CompanyFieldTable["ImportLabelBusinessPhone"] = "TBL_COMPANY.BUSINESS_PHONE";
        }

    }//class
}
