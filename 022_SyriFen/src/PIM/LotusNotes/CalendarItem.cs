/*
 * Wraps one Notes calendar document as a calendar item. The constructor reads the start and end
 * times and the repeat dates once, and adjusts the times for all-day events. Subject, body,
 * location, organizer, recipients and the $REF value are read from the document again on every
 * access, through stored delegates. Start, End, IsRecurring, RecurrencePattern and
 * IsRecurringOnDate use only the cached values, so a document missing its start or end time leaves
 * part of that state unset.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using Domino;
using Common.Logging;
using Elderix.Communicator.Models;
using SyriFen.PIM.BaseClasses;

namespace SyriFen.PIM.LotusNotes
{
	public class CalendarItem : BaseCalendarItem
	{
		private readonly ILog logger;
		private readonly IFolder parent;
		private readonly bool deleted;
		private readonly NotesDocument document;
		private DateTime startTime;
		private DateTime endTime;
		private readonly TimeSpan duration;
		private readonly IList<DateTime> recurrences;
		private readonly bool isRepeat;
		/// <summary>
		/// Each delegate captures the document and reads one item when invoked, so these values
		/// reflect the document at access time rather than at construction.
		/// </summary>
		private readonly Func<string> subjectFunc;
		private readonly Func<string> locationFunc;
		private readonly Func<IEmail> organizerFunc;
		private readonly Func<string> contentFunc;
		private readonly Func<IEmail[]> recipientsFunc;
		private readonly Func<string> identifierFunc;

		public CalendarItem(NotesDocument doc, IFolder parent, bool deleted)
		{
			logger = LogManager.GetLogger<CalendarItem>();

			document = doc;
			this.deleted = deleted;
			this.parent = parent;

			contentFunc = () => Tools.GetItemValue<string>(doc, Constants.Body);
			subjectFunc = () => Tools.GetItemValue<string>(doc, Constants.Subject);
			locationFunc = () => Tools.GetItemValue<string>(doc, Constants.Location);
			organizerFunc = () => Tools.CreateEmail(Tools.GetItemValue<string>(doc, Constants.Chair));
			recipientsFunc = () => Tools.GetRecipients(doc, Constants.RequiredAttendees);
			identifierFunc = () => Tools.GetItemValue<string>(doc, "$REF");

			// The ID is built before the time checks, so it is set even when construction stops
			// early.
			ID = PIMID.BuildID(Constants.SourceName, Constants.CalendarEntryForm + Tools.GetID(doc));

			this.startTime = Tools.GetItemValue<DateTime>(doc, Constants.STARTDATETIME);
			// A missing start or end time ends construction early.
			if (this.startTime == DateTime.MinValue) return;

			this.endTime = Tools.GetItemValue<DateTime>(doc, Constants.ENDDATETIME);
			// Returning early leaves duration at zero, isRepeat false and recurrences null, so
			// IsRecurringOnDate falls back to comparing with today.
			if (endTime == DateTime.MinValue) return;

			string type = Tools.GetItemValue<string>(doc, Constants.APPOINTMENTTYPE);
			// Only an all-day event whose stored times are exactly 4 AM and 8 PM of the same
			// date is widened to run from midnight of that date to the next midnight.
			if (type == Constants.APPOINTMENTTYPE_ALL_DAY_EVENT)
			{ // Some Notes 8 All Day events are 4 AM - 8 PM instead of being hard-flagged as All Day
				if (this.startTime.Equals(this.startTime.Date.AddHours(4)) &&
					this.endTime.Equals(this.startTime.Date.AddHours(20)))
				{
					// Example: a start of 04:00 and an end of 20:00 on the same day become 00:00
					// that day and 00:00 the next, because endTime is computed from the already
					// reset startTime.
					startTime = startTime.Date;
					endTime = startTime.AddDays(1);
				}
			}

			// Only the time-of-day parts are subtracted, so 09:00 to 10:30 gives 1:30. A widened
			// all-day event, whose start and end both fall at midnight, gives zero.
			duration = endTime.TimeOfDay - startTime.TimeOfDay;

			isRepeat = Tools.GetRepeat(doc);
			recurrences = isRepeat ? Tools.GetRepeatDates(doc) : new List<DateTime>(0);
		}

		private string Identifier
		{
			get
			{
				return identifierFunc();
			}
		}

		public override EmailCollection Recipients
		{
			get
			{
				return new EmailCollection(recipientsFunc());
			}
		}

		public override IEmail Organizer
		{
			get
			{
				return organizerFunc();
			}
		}

		public override string Subject
		{
			get
			{
				return subjectFunc();
			}
		}

		public override string Content
		{
			get
			{
				return contentFunc();
			}
		}

		public override string Location
		{
			get
			{
				return locationFunc();
			}
		}

		private static void LogInfo(string msg)
		{
			LogManager.GetCurrentClassLogger().Info(msg);
		}

		/// <summary>
		/// Logs the subject, times, $REF and, for repeating items, each repeat date. Any exception
		/// while reading the document ends the dump with one failure line instead of propagating.
		/// </summary>
		public override void Dump()
		{
			try
			{
				LogInfo("Subject: " + Subject);
				LogInfo("\tStart: " + Start);
				LogInfo("\tEnd:   " + End);
				LogInfo("\t$REF:  " + Identifier);

				if (!this.isRepeat)
				{
					LogInfo("\tThis appointment does not recur.");
					return;
				}

				// Repeat dates are read from the document again here rather than taken from the
				// cached recurrences list.
				IList<DateTime> dates = Tools.GetRepeatDates(this.document);
				foreach (DateTime date in dates)
				{
					LogInfo("\tDate:  " + date);
				}
			}
			catch (Exception)
			{
				LogInfo("Unable to dump CalendarItem data.");
			}
		}

		public override bool IsRecurring
		{
			get
			{
				return this.isRepeat;
			}
		}

		public override string RecurrencePattern
		{
			get
			{
				string output = string.Empty;
				bool first = true;
				foreach (DateTime date in recurrences)
				{
					// The first date gets no indent and each later date is prefixed with 76
					// spaces. Every date uses a 12-hour clock and ends with a newline, so three
					// dates yield three lines.
					string indentation = first ? string.Empty : new string(' ', 76);
					output += indentation + date.ToString("MM/dd/yyyy hh:mm tt") + "\n";
					first = false;
				}
				return output;
			}
		}

		public override BusyStatus BusyStatus
		{
			get
			{
				return BusyStatus.Busy;
			}
		}

		public override bool IsRecurringOnDate(DateTime date)
		{
			// A repeating item checks its recurrence dates; otherwise compares against today's date.
			if (isRepeat) return recurrences.Any(r => r.Date == date.Date);
			return (date.Date == DateTime.Now.Date);
		}

		public override bool Display()
		{
			if (document != null)
			{
				// Passes the document's Notes URL through rundll32 to the url.dll protocol
				// handler, which opens it in the registered application; true means only that the
				// process was started.
				Process.Start(@"rundll32.exe", @"url.dll,FileProtocolHandler " + document.NotesURL);
				return true;
			}
			return false;
		}

		public override bool Deleted
		{
			get
			{
				return this.deleted;
			}
		}

		public override IFolder Folder
		{
			get
			{
				return this.parent;
			}
		}

		public override bool Exists
		{
			get
			{
				return !deleted;
			}
		}

		public override DateTime End
		{
			get
			{
				return this.endTime;
			}
		}

		public override DateTime Start
		{
			get
			{
				return this.startTime;
			}
		}
	}
}
