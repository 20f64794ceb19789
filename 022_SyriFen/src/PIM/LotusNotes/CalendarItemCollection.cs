/*
 * Runs a Notes formula search over the database and yields one non-deleted CalendarItem per
 * matching document. The search runs lazily when enumeration begins, and again on each new
 * enumeration.
 */
using System.Collections;
using System.Collections.Generic;
using Domino;
using Common.Logging;
using Elderix.Communicator.Models;

namespace SyriFen.PIM.LotusNotes
{
	public class CalendarItemCollection : IEnumerable<IItem>
	{
		/// <summary>
		/// Selects documents whose Form is Appointment and whose AppointmentType is "3", "2" or
		/// "0". It excludes NoticeType "C" or "R" and requires Repeats to be empty or "1".
		/// </summary>
		const string query = "Form = \"Appointment\" & AppointmentType = \"3\":\"2\":\"0\" & !(NoticeType = \"C\":\"R\") & ((Repeats = \"\":\"1\" & (@IsAvailable($REF)  | (AppointmentType = \"3\":\"2\":\"0\" ))))";

		private readonly ILog logger;
		private readonly IFolder parent;
		private readonly IDatabase database;

		public CalendarItemCollection(IFolder p, IDatabase db)
		{
			logger = LogManager.GetLogger<CalendarItemCollection>();
			parent = p;
			database = db;
		}

		public IEnumerator<IItem> GetEnumerator()
		{
			if (database != null)
			{
				NotesDocumentCollection todaysEvents = database.Search(query, null, 0);

				if (todaysEvents != null)
				{
					int count = todaysEvents.Count;
					logger.ErrorFormat("Query found {0} events for today.", count);

					if (count != 0)
					{
						var evnt = todaysEvents.GetFirstDocument();
						while (evnt != null)
						{
							yield return new CalendarItem(evnt, parent, false);
							evnt = todaysEvents.GetNextDocument(evnt);
						}
					}
				}
			}
		}

		IEnumerator IEnumerable.GetEnumerator()
		{
			return GetEnumerator();
		}
	}
}
