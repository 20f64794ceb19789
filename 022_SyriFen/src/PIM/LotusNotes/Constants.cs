/*
 * Holds the Notes item, view, form and registry names used by the integration, the user-facing
 * error texts, and static state taken from the running Notes session. SetVersion reads the
 * session's version string and reduces it to a major-version tag. It then fills the default label
 * dictionary, rebuilds the label-to-field table for that version and picks the contacts view name.
 * Until SetVersion succeeds, these keep their initial, mostly empty values.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using Domino;
using Microsoft.Win32;
using BaseClasses = SyriFen.PIM.BaseClasses;

namespace SyriFen.PIM.LotusNotes
{
	public class Constants
	{
		/// <summary>
		/// Body, Subject, STARTDATETIME, EndDateTime and Location are item names that CalendarItem
		/// reads from each calendar document.
		/// </summary>
		public const string Body = "Body";
		public const string Subject = "Subject";
		public const string STARTDATETIME = "STARTDATETIME";
		public const string ENDDATETIME = "EndDateTime";
		public const string Location = "Location";

		public const string ScheduleViewKey = "($ToDo)";
		public const string AssignedTo = "AssignedTo";
		public const string Schedules = "Schedules";

		/// <summary>
		/// Appointment Type {Normal | Invitation | Unread Invitation | Uninvited Invitation | 
		/// All Day Event | Anniversary | Reminder | Rendezvous}.
		/// </summary>
		public const string APPOINTMENTTYPE = "AppointmentType";

		/// <summary>
		/// All day event is number 2.
		/// </summary>
		public const string APPOINTMENTTYPE_ALL_DAY_EVENT = "2";

		//Data Fields
		public const string FirstName = "FirstName";
		public const string LastName = "LastName";
		public const string MiddleInitial = "MiddleInitial";
		public const string CompanyName = "CompanyName";
		public const string MailAddress = "MailAddress";
		public const string Mail8Address = "InternetAddress";
		public const string Email = "Email";

		//Database names
		public const string AddressBooks = "AddressBooks";
		public const string Domino_Directory = "Domino Directory";
		public const string Personal = "Personal";
		public const string PersonalDirectory = "Personal Directory";
		public const string PeopleViewType = "$People";

		//Special mailing addresses
		public const string DefaultEmail = "PrimaryPick";
		public const string DefaultPhone = "primaryPhoneNumber";

		// Journal
		public const string JournalFile = "journal.nsf";
		public const string All_Documents = "All Documents";
		public const string DiaryDate = "DiaryDate";
		public const string Categories = "Categories";
		public const string Journal = "Journal";
		public const string From = "From";
		public const string SendTo = "SendTo";

		// Mail
		public const string Mailboxes = "Mailboxes";
		public const string Mailbox = "Mailbox";
		public const string DeliveredDate = "DeliveredDate";
		public const string DisplayStatus = "DisplayStatus";

		public const string CalendarDateTime = "CalendarDateTime";
		public const string CalendarViewKey = "($Meetings)";
		public const string Calendars = "Calendars";
		public const string Calendar = "Calendar";
		/// <summary>
		/// RequiredAttendees and Chair are the items CalendarItem reads for its recipients and its
		/// organizer.
		/// </summary>
		public const string RequiredAttendees = "RequiredAttendees";
		public const string Chair = "Chair";

		public const string LogContext = "SyriFen.PIM.LotusNotes";

		public const string NotesAppPathRegKey = @"Software\Microsoft\Windows\CurrentVersion\App Paths\notes.exe";
		public const string NotesSettingsRegKey = @"Software\Lotus\Notes";
		/// <summary>
		/// Used as the first part of the PIMID built for the calendar root folder and for each
		/// calendar item.
		/// </summary>
		public const string SourceName = "lotusnotes";

		public const string FormType = "Form";
		public const string PersonType = "Person";

		public const string names_nsf = "names.nsf";
		public const string Locations = "Locations";
		public const string converter_log_level = "converter_log_level";

		public const string ConverterLogLevelValue = "10";

		/// <summary>
		/// key for the notes install path in the registry
		/// </summary>
		public const string PathKeyName = "Path";
		public const string Name = "Name";
		public const string Names = "NAMES";

		// PIM Data stuff
		public const string Group = "ContactGroup";
		public const string MailServer = "MailServer";
		public const string MailFile = "MailFile";
		public const string MailType = "MailType";

		public const string JournalEntryForm = "JournalEntry/";
		public const string ScheduleEntryForm = "ScheduleEntry/";
		public const string PersonEntryForm = "AddressBookEntry/";
		/// <summary>
		/// The entry-form prefixes end in a slash; CalendarItem puts CalendarEntryForm in front of
		/// the document id when building its ID.
		/// </summary>
		public const string CalendarEntryForm = "CalendarEntry/";
		public const string EmailEntryForm = "EmailEntry/";
		public const string AddressBookForm = "AddressBooks/";

		// Errors
		public const string Could_not_initialize_Notes = "Could not initialize Notes.";
		public const string Unsupported_Notes_Version = "This is an unsupported version of Notes.";
		public const string Unable_to_copy_file = "Unable to copy file";
		public const string This_method_is_not_implemented_for_Lotus_Notes = "This method is not implemented for Lotus Notes.";
		public const string A_general_error_occurred_or_the_password_was_incorrect = "A general error occurred or the password was incorrect.";
		public const string nlsxbe_dll_error = "nlsxbe.dll not available or not registered.";
		public const string NotesNotInstalledError = "Lotus Notes is not installed!";
		public const string RegistrySecurityError = "Current user does not have read access to the Local Machine registry hive.";
		public const string PIM = "PIM";
		public const string CantFindNotes = "Unable to find Notes application.";
		public const string RegistrationError = "Problem creating a new notes session. Possibly the nlsxbe.dll is not registered. Registering dll.";
		public const string CantDragGroups = "Dragging groups is not supported.";
		/// <summary>
		/// Format string that takes the rejected first header column as {0}; DataParser logs it
		/// when drag data does not start with a Name header.
		/// </summary>
		public const string CantDragThis = "Cannot drag {0} items in Notes 6.";
		public const string AttachmentError = "Cannot initialize Attachment object because parameter 'item' is null.";
		public const string NotesSessionPopulateError = "A problem has occurred in Lotus Notes Integration period. Information from Lotus Notes may not be available.";
		public const string MailslotName = @"SyriFen.Mailslot.LotusNotesSync";

		/// <summary>
		/// Shared, mutable table mapping label item names to field names. SetVersion clears and
		/// refills it for the detected version, so its contents depend on the last successful call.
		/// </summary>
		public static Hashtable LabelsToFieldsTable = new Hashtable();

		/// <summary>
		/// Stays empty until SetVersion succeeds, after which it holds one of the first three
		/// entries of SupportedVersionSubstrings.
		/// </summary>
		public static string NotesVersionMajor
		{
			get { return notesVersionMajor; }
		} static string notesVersionMajor = string.Empty;
		/// <summary>
		/// Starts as "Unknown Version" and keeps that value if the session's version cannot be
		/// read.
		/// </summary>
		public static string NotesVersion
		{
			get { return notesVersion; }
		} static string notesVersion = "Unknown Version";

		public static readonly string FolderName = "Lotus Notes";

		public static void SetVersion(NotesSession session)
		{
			// A null session, or a failure reading its version, returns early and leaves the major
			// version, both label tables and ContactViewType as they were.
			if (null == session) return;

			try
			{
				notesVersion = session.NotesVersion;
			}
			catch (Exception ex)
			{
				Common.Logging.LogManager.GetCurrentClassLogger().Error(ex);
				return;
			}

			// Example: a version string containing "Release 7" maps to "7", and one containing
			// "8.0" or "8.5" maps to "8". Any other string maps to "9", so "Unsupported" is never
			// picked here.
			if (-1 != notesVersion.IndexOf("Release 7"))
			{
				notesVersionMajor = SupportedVersionSubstrings[0];
			}
			else if (-1 != notesVersion.IndexOf("8.0") || -1 != notesVersion.IndexOf("8.5"))
			{
				notesVersionMajor = SupportedVersionSubstrings[1];
			}
			else
			{
				notesVersionMajor = SupportedVersionSubstrings[2];
			}

			Common.Logging.LogManager.GetCurrentClassLogger().InfoFormat("Version {0}", notesVersionMajor);

			// These defaults are written on every call, whatever the version. Indexer assignment
			// replaces an existing key instead of throwing, so repeated keys and repeated calls
			// just overwrite.
			DefaultNotes8Labels["PhLabel_5"] = PimResources.FindString("ImportLabelHomePhone");
			DefaultNotes8Labels["PhLabel_4"] = PimResources.FindString("ImportLabelPager");
			DefaultNotes8Labels["ELabel4"] = PimResources.FindString("ImportLabelAltEmail");
			DefaultNotes8Labels["PHLabel_2"] = PimResources.FindString("ImportLabelBusinessFax");
			DefaultNotes8Labels["PHLabel_1"] = PimResources.FindString("ImportLabelBusinessPhone");
			DefaultNotes8Labels["ELabel2"] = PimResources.FindString("ImportLabelPersonalEmail");
			DefaultNotes8Labels["ELabel3"] = PimResources.FindString("ImportLabelAssistant");
			DefaultNotes8Labels["PhoneLabel_5"] = PimResources.FindString("ImportLabelMobilePhone");
			DefaultNotes8Labels["ELabel1"] = PimResources.FindString("ImportLabelBusinessPhone");
			DefaultNotes8Labels["ELabel2"] = PimResources.FindString("ImportLabelPersonalEmail");
			DefaultNotes8Labels["PhLabel_6a"] = PimResources.FindString("ImportLabelHomeFax");
			DefaultNotes8Labels["PhLabel_3"] = PimResources.FindString("ImportLabelMobilePhone");
			DefaultNotes8Labels["Elabel5"] = PimResources.FindString("ImportLabelPersonalEmail");

			// Version "8" gets the ELabel/PhLabel item names. Versions "7" and "9" share the
			// MiscLabel/PhoneLabel names, where the "Internet Address" label maps to the
			// InternetAddress item.
			if (notesVersionMajor.Equals(SupportedVersionSubstrings[1]))
			{
				// Clearing first keeps keys from the other layout from surviving a later call that
				// detects a different version.
				LabelsToFieldsTable.Clear();
				LabelsToFieldsTable["ELabel1"] = "email_1";
				LabelsToFieldsTable["ELabel2"] = "MiscPhone1";
				LabelsToFieldsTable["ELabel3"] = "MiscPhone2";
				LabelsToFieldsTable["ELabel4"] = "MiscPhone3";
				LabelsToFieldsTable["Elabel5"] = "email_5";
				LabelsToFieldsTable["PHLabel_1"] = "OfficePhoneNumber";
				LabelsToFieldsTable["PHLabel_2"] = "OfficeFAXPhoneNumber";
				LabelsToFieldsTable["PhLabel_3"] = "CellPhoneNumber";
				LabelsToFieldsTable["PhLabel_4"] = "PhoneNumber_6";
				LabelsToFieldsTable["PhLabel_5"] = "PhoneNumber";
				LabelsToFieldsTable["PhLabel_6a"] = "HomeFAXPhoneNumber";
				LabelsToFieldsTable["PhLabel_7"] = "PersPager";
				LabelsToFieldsTable["PhLabel_8"] = "PhoneNumber_8";
				LabelsToFieldsTable["PhLabel_9"] = "PhoneNumber_9";
				LabelsToFieldsTable["PhLabel_10"] = "PhoneNumber_10";
			}
			else
			{
				LabelsToFieldsTable.Clear();
				LabelsToFieldsTable["MiscLabel1"] = "MiscPhone1";
				LabelsToFieldsTable["MiscLabel2"] = "MiscPhone2";
				LabelsToFieldsTable["MiscLabel3"] = "MiscPhone3";
				LabelsToFieldsTable["PhoneLabel_1"] = "OfficePhoneNumber";
				LabelsToFieldsTable["PhoneLabel_2"] = "PhoneNumber";
				LabelsToFieldsTable["PhoneLabel_3"] = "OfficeFAXPhoneNumber";
				LabelsToFieldsTable["PhoneLabel_4"] = "HomeFAXPhoneNumber";
				LabelsToFieldsTable["PhoneLabel_6"] = "PhoneNumber_6";
				LabelsToFieldsTable["PhoneLabel_5"] = "CellPhoneNumber";
				LabelsToFieldsTable["PersPagerLabel"] = "PersPager";
				LabelsToFieldsTable["Internet Address"] = Mail8Address;
			}

			// Only version "7" uses the "Contacts" view; "8" and "9" use "My Contacts".
			ContactViewType = notesVersionMajor == SupportedVersionSubstrings[0]
				? "Contacts"
				: "My Contacts";
		}

		/// <summary>
		/// Static initializers run before SetVersion can execute, so this field and the ones below
		/// are ready even though they are declared after it.
		/// </summary>
		public static Dictionary<string, string> DefaultNotes8Labels = new Dictionary<string, string>();

		/// <summary>
		/// Indexes 0 to 2 are the tags that SetVersion assigns.
		/// </summary>
		public static string[] SupportedVersionSubstrings = { "7", "8", "9", "Unsupported" };

		public static string ContactViewType = string.Empty;

		/// <summary>
		/// Each of these field names also appears as a value in LabelsToFieldsTable for at least
		/// one version layout.
		/// </summary>
		public static string[] PhoneEmailFields = new string[]{
			"MiscPhone1",
			"MiscPhone2",
			"MiscPhone3",
			"OfficeFAXPhoneNumber",
			"OfficePhoneNumber",
			"PersPager",
			"CellPhoneNumber",
			"HomeFAXPhoneNumber",
			"PhoneNumber",
			"PhoneNumber_6"
		};

		public static string[] BuiltinMailboxViewNames = new string[] { 
			"($INBOX)", 
			"($DRAFTS)", 
			"($SENT)", 
			"($TRASH)", 
			"($Follow-up)" 
		};
	}
}
